// Stands in for the DevExpress WinForms suite (DevExpress.XtraBars.Ribbon): the ribbon shows its
// pages as tabs, each page's groups as captioned boxes and their items as tool strip buttons.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }

    public class RibbonForm : XtraForm
    {
        public RibbonControl Ribbon { get; set; }
        public RibbonStatusBar StatusBar { get; set; }
    }

    /// <summary>A list whose changes reach the ribbon that shows it.</summary>
    public class RibbonList<T> : Collection<T>
    {
        internal Action Changed;
        public void AddRange(T[] items) { foreach (var i in items) Items.Add(i); Changed?.Invoke(); }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Changed?.Invoke(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(); }
    }

    public class RibbonPageGroup : Component
    {
        string text = "";
        bool visible = true, enabled = true;
        internal Action Changed;
        public RibbonPageGroup() { ItemLinks.Changed += (s, e) => Changed?.Invoke(); }
        public RibbonPageGroup(string text) : this() { this.text = text; }
        public string Name { get; set; }
        public string Text { get => text; set { text = value; Changed?.Invoke(); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed?.Invoke(); } }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    public class RibbonPage : Component
    {
        string text = "";
        bool visible = true;
        internal Action Changed;
        public RibbonPage()
        {
            Groups.Changed = () => { foreach (var g in Groups) g.Changed = () => Changed?.Invoke(); Changed?.Invoke(); };
        }
        public RibbonPage(string text) : this() { this.text = text; }
        public string Name { get; set; }
        public string Text { get => text; set { text = value; Changed?.Invoke(); } }
        public bool Visible { get => visible; set { visible = value; Changed?.Invoke(); } }
        public RibbonList<RibbonPageGroup> Groups { get; } = new RibbonList<RibbonPageGroup>();
    }

    public class RibbonSearchEditItem : BarItem
    {
        public int EditWidth { get; set; }
        public RibbonSearchEditItem Edit => this;
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; } = true;
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
    }

    /// <summary>The ribbon: a tab per visible page; on each, a box per visible group holding
    /// buttons for its items.</summary>
    public class RibbonControl : UserControl, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        bool initializing, dirty = true;

        public RibbonControl()
        {
            Dock = DockStyle.Top;
            Height = 120;
            Controls.Add(tabs);
            Pages.Changed = () => { foreach (var p in Pages) p.Changed = StructureChanged; StructureChanged(); };
            Items.Changed = () => { foreach (var i in Items) i.Ribbon = this; };
        }

        public RibbonList<BarItem> Items { get; } = new RibbonList<BarItem>();
        public RibbonList<RibbonPage> Pages { get; } = new RibbonList<RibbonPage>();
        public int MaxItemId { get; set; }
        public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem();
        public RibbonSearchEditItem SearchEditItem { get; } = new RibbonSearchEditItem();
        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();
        public ImageOptions ApplicationButtonImageOptions { get; } = new ImageOptions();
        public object Images { get; set; }
        public object LargeImages { get; set; }
        public RibbonStatusBar StatusBar { get; set; }

        /// <summary>The page whose tab is selected.</summary>
        public RibbonPage SelectedPage
        {
            get => tabs.SelectedTab?.Tag as RibbonPage;
            set { var tab = tabs.TabPages.Cast<TabPage>().FirstOrDefault(t => t.Tag == value); if (tab != null) tabs.SelectedTab = tab; }
        }

        /// <summary>Shows the popup menu when the control is right-clicked.</summary>
        public void SetPopupContextMenu(Control control, PopupMenu menu) => control.ContextMenuStrip = menu?.CreateMenu();

        public void BeginInit() => initializing = true;
        public void EndInit() { initializing = false; StructureChanged(); }

        void StructureChanged()
        {
            dirty = true;
            if (!initializing && IsHandleCreated) Rebuild();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (dirty) Rebuild();
        }

        void Rebuild()
        {
            dirty = false;
            int selected = tabs.SelectedIndex;
            tabs.SuspendLayout();
            foreach (TabPage old in tabs.TabPages.Cast<TabPage>().ToList()) old.Dispose();
            tabs.TabPages.Clear();
            foreach (var page in Pages.Where(p => p.Visible))
            {
                var tab = new TabPage(page.Text) { Tag = page };
                var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
                foreach (var group in page.Groups.Where(g => g.Visible))
                {
                    var box = new GroupBox { Text = group.Text, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Enabled = group.Enabled };
                    var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.None, Location = new Point(4, 16), AutoSize = true, CanOverflow = false, RenderMode = ToolStripRenderMode.System };
                    foreach (var link in group.ItemLinks)
                    {
                        if (link.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                        bool large = (link.Item.RibbonStyle & RibbonItemStyles.Large) != 0
                            && (link.Item.ImageOptions.LargeImage != null || link.Item.ImageOptions.LargeImageIndex >= 0);
                        strip.Items.Add(link.Item.CreateView(link, large));
                    }
                    box.Controls.Add(strip);
                    flow.Controls.Add(box);
                }
                tab.Controls.Add(flow);
                tabs.TabPages.Add(tab);
            }
            if (selected >= 0 && selected < tabs.TabCount) tabs.SelectedIndex = selected;
            tabs.ResumeLayout();
        }
    }

    /// <summary>The status bar at the foot of a ribbon form, showing its linked items.</summary>
    public class RibbonStatusBar : StatusStrip
    {
        public RibbonStatusBar()
        {
            ItemLinks.Changed += (s, e) => { Items.Clear(); ItemLinks.AddViews(Items, false); };
        }
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();
        public RibbonControl Ribbon { get; set; }
    }
}
