// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars): bar items shown as tool strip
// items, their links and popup menus. A click on a shown item raises the item's ItemClick.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
    public enum BarItemLinkAlignment { Default, Left, Right }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; }
        public BarItemLink Link { get; }
    }
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions : ImageOptions { }

    public class BarItemAppearances
    {
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    /// <summary>An item of a ribbon, status bar or menu. Each place it is shown gets a tool strip
    /// item that follows its caption, image, enabled state and visibility.</summary>
    public class BarItem : Component
    {
        string caption = "";
        bool enabled = true;
        BarItemVisibility visibility;
        readonly List<ToolStripItem> views = new List<ToolStripItem>();

        public BarItem() { }
        public BarItem(IContainer container) { container?.Add(this); }
        public int Id { get; set; }
        public string Name { get; set; }
        public string Caption { get => caption; set { caption = value ?? ""; UpdateViews(); } }
        public bool Enabled { get => enabled; set { enabled = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get => visibility; set { visibility = value; UpdateViews(); } }
        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();
        public RibbonItemStyles RibbonStyle { get; set; } = RibbonItemStyles.All;
        public BarItemAppearances ItemInMenuAppearance { get; } = new BarItemAppearances();
        public SuperToolTip SuperTip { get; set; }
        public BarItemLinkAlignment Alignment { get; set; }
        internal RibbonControl Ribbon { get; set; }

        public event ItemClickEventHandler ItemClick;

        public void PerformClick() => OnClick(null);

        protected virtual void OnClick(BarItemLink link)
        {
            if (enabled) ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>A new tool strip item showing this item, kept in step with it.</summary>
        internal ToolStripItem CreateView(BarItemLink link, bool large)
        {
            ToolStripItem view = CreateViewCore(link);
            if (large) { view.TextImageRelation = TextImageRelation.ImageAboveText; view.ImageScaling = ToolStripItemImageScaling.None; }
            views.Add(view);
            view.Disposed += (s, e) => views.Remove(view);
            UpdateView(view, large);
            return view;
        }

        protected virtual ToolStripItem CreateViewCore(BarItemLink link)
        {
            var button = new ToolStripButton();
            button.Click += (s, e) => OnClick(link);
            return button;
        }

        void UpdateViews() { foreach (var view in views.ToList()) UpdateView(view, view.TextImageRelation == TextImageRelation.ImageAboveText); }

        void UpdateView(ToolStripItem view, bool large)
        {
            view.Text = caption;
            view.Enabled = enabled;
            view.Visible = visibility != BarItemVisibility.Never && visibility != BarItemVisibility.OnlyInCustomizing;
            view.ToolTipText = SuperTip?.ToString() ?? caption;
            view.Alignment = Alignment == BarItemLinkAlignment.Right ? ToolStripItemAlignment.Right : ToolStripItemAlignment.Left;
            Image image = large ? ImageOptions.LargeImage ?? ImageAt(Ribbon?.LargeImages, ImageOptions.LargeImageIndex) ?? ImageOptions.Image
                                : ImageOptions.Image ?? ImageAt(Ribbon?.Images, ImageOptions.ImageIndex);
            view.Image = image;
            view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
        }

        static Image ImageAt(object images, int index) => index >= 0 && images is ImageCollection collection ? collection.Images[index] : null;
    }

    public class BarButtonItem : BarItem { }

    /// <summary>A text in a bar; it raises ItemClick when clicked, as the suite's does.</summary>
    public class BarStaticItem : BarItem
    {
        protected override ToolStripItem CreateViewCore(BarItemLink link)
        {
            var label = new ToolStripLabel();
            label.Click += (s, e) => OnClick(link);
            return label;
        }
    }

    /// <summary>A drop-down holding the items of its ItemLinks.</summary>
    public class BarSubItem : BarItem
    {
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        protected override ToolStripItem CreateViewCore(BarItemLink link)
        {
            var drop = new ToolStripDropDownButton();
            drop.DropDownOpening += (s, e) =>
            {
                drop.DropDownItems.Clear();
                foreach (var sub in ItemLinks) drop.DropDownItems.Add(sub.Item.CreateView(sub, false));
            };
            drop.DropDownItems.Add(new ToolStripMenuItem());
            drop.Click += (s, e) => OnClick(link);
            return drop;
        }
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
        public BarItem Item { get; }
        public bool BeginGroup { get; set; }
    }

    public class BarItemLinkCollection : Collection<BarItemLink>
    {
        internal event EventHandler Changed;
        public BarItemLink Add(BarItem item) => Add(item, false);
        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            var link = new BarItemLink(item, beginGroup);
            Add(link);
            return link;
        }
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BarItemLink item) { base.InsertItem(index, item); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Adds a view of every linked item to a tool strip item list.</summary>
        internal void AddViews(ToolStripItemCollection target, bool large)
        {
            foreach (var link in this)
            {
                if (link.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateView(link, large));
            }
        }
    }

    /// <summary>A context menu of bar items.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        public PopupMenu() { }
        public PopupMenu(IContainer container) { container?.Add(this); }
        public string Name { get; set; }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        internal ContextMenuStrip CreateMenu()
        {
            var menu = new ContextMenuStrip();
            menu.Opening += (s, e) => { menu.Items.Clear(); ItemLinks.AddViews(menu.Items, false); e.Cancel = menu.Items.Count == 0; };
            return menu;
        }

        public void ShowPopup(Point screenPoint) => CreateMenu().Show(screenPoint);
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public class NavigationPageBase : TabPage
    {
        public string Caption { get => Text; set => Text = value; }
    }

    public class TabNavigationPage : NavigationPageBase { }

    /// <summary>Pages shown as tabs.</summary>
    public class TabPane : TabControl, ISupportInitialize
    {
        public TabPane() { Pages = new PageCollection(this); }
        public PageCollection Pages { get; }
        public NavigationPageBase SelectedPage { get => SelectedTab as NavigationPageBase; set => SelectedTab = value; }
        public Size RegularSize { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        public class PageCollection
        {
            readonly TabPane owner;
            internal PageCollection(TabPane owner) { this.owner = owner; }
            public int Count => owner.TabPages.Count;
            public NavigationPageBase this[int index] => owner.TabPages[index] as NavigationPageBase;
            public void Add(NavigationPageBase page) { if (!owner.TabPages.Contains(page)) owner.TabPages.Add(page); }
            public void AddRange(NavigationPageBase[] pages) { foreach (var p in pages) Add(p); }
        }
    }
}
