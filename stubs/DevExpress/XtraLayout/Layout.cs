// Stands in for the DevExpress WinForms suite (DevExpress.XtraLayout): a layout control keeps each
// item's control where the designer placed it, hides the controls of hidden items, draws the items'
// captions beside their controls, and stretches the controls on its right and bottom edges when it
// is resized.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }

    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }
        public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
    public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize }
    public enum ItemDragDropMode { Default, Allow, LockedClosed }

    public abstract class BaseLayoutItem : Component, ISupportInitialize
    {
        LayoutVisibility visibility;
        internal LayoutControlGroup ParentGroup;
        public string Name { get; set; }
        public string Text { get; set; }
        public string CustomizationFormText { get; set; }
        public bool TextVisible { get; set; } = true;
        public Size TextSize { get; set; }
        public Locations TextLocation { get; set; }
        public int TextToControlDistance { get; set; } = 5;
        public TextAlignModeItem TextAlignMode { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        public Size MaxSize { get; set; }
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Utils.Padding Padding { get; set; }
        public Utils.Padding Spacing { get; set; }
        public bool AllowHotTrack { get; set; } = true;
        public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
        public LayoutItemCustomization OptionsCustomization { get; } = new LayoutItemCustomization();
        public LayoutVisibility Visibility
        {
            get => visibility;
            set { visibility = value; Owner?.UpdateItems(); }
        }
        internal LayoutControl Owner => ParentGroup?.Owner;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        Control control;
        public Control Control { get => control; set { control = value; Owner?.UpdateItems(); } }
        public ContentAlignment ControlAlignment { get; set; }
    }

    public class EmptySpaceItem : BaseLayoutItem { }
    public class SimpleSeparator : BaseLayoutItem { }
    public class SimpleLabelItem : BaseLayoutItem { }

    public class SplitterItem : BaseLayoutItem
    {
        public DefaultBoolean IsCollapsible { get; set; }
    }

    public class LayoutItemCollection : Collection<BaseLayoutItem>
    {
        readonly LayoutControlGroup group;
        internal LayoutItemCollection(LayoutControlGroup group) { this.group = group; }
        public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
        protected override void InsertItem(int index, BaseLayoutItem item)
        {
            item.ParentGroup = group;
            base.InsertItem(index, item);
            group.Owner?.UpdateItems();
        }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        internal LayoutControl OwnerControl;
        public LayoutControlGroup() { Items = new LayoutItemCollection(this); }
        public LayoutItemCollection Items { get; }
        public bool GroupBordersVisible { get; set; } = true;
        public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        internal new LayoutControl Owner => OwnerControl ?? ParentGroup?.Owner;

        /// <summary>This group's items and those of the groups inside it.</summary>
        internal IEnumerable<BaseLayoutItem> AllItems() =>
            Items.SelectMany(i => i is LayoutControlGroup g ? new[] { (BaseLayoutItem)g }.Concat(g.AllItems()) : new[] { i });

        internal bool IsShown => Visibility != LayoutVisibility.Never && (ParentGroup?.IsShown ?? true);

        public LayoutControlGroup AddGroup(string text)
        {
            var group = new LayoutControlGroup { Text = text };
            Items.Add(group);
            return group;
        }

        public LayoutControlItem AddItem(string text, Control control)
        {
            var item = new LayoutControlItem { Text = text, Control = control };
            Items.Add(item);
            Owner?.Controls.Add(control);
            return item;
        }
    }

    public class OptionsView { public bool UseDefaultDragAndDropRendering { get; set; } }
    public class OptionsCustomizationForm { public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; } }
    public class LayoutItemCustomization { public ItemDragDropMode AllowDrag { get; set; } public ItemDragDropMode AllowDrop { get; set; } }

    public class LayoutControl : Panel, ISupportInitialize
    {
        LayoutControlGroup root;
        Size designSize;
        Dictionary<Control, Rectangle> designBounds = new Dictionary<Control, Rectangle>();
        bool initializing;

        public LayoutControl()
        {
            DoubleBuffered = true;
            Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false };
        }

        public LayoutControlGroup AddGroup(string text) => root.AddGroup(text);

        public LayoutControlGroup Root
        {
            get => root;
            set { root = value; if (value != null) value.OwnerControl = this; UpdateItems(); }
        }
        public OptionsView OptionsView { get; } = new OptionsView();
        public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();

        public void BeginInit() => initializing = true;
        public void EndInit()
        {
            initializing = false;
            designSize = Size;
            designBounds = Controls.Cast<Control>().ToDictionary(c => c, c => c.Bounds);
            UpdateItems();
        }

        IEnumerable<LayoutControlItem> ControlItems() =>
            root?.AllItems().OfType<LayoutControlItem>().Where(i => i.Control != null) ?? Enumerable.Empty<LayoutControlItem>();

        /// <summary>Shows the controls of shown items and hides the others.</summary>
        internal void UpdateItems()
        {
            if (initializing || root == null) return;
            foreach (var item in ControlItems())
                item.Control.Visible = item.Visibility != LayoutVisibility.Never && (item.ParentGroup?.IsShown ?? true);
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (!initializing && designSize.IsEmpty) { StackItems(); return; }
            if (initializing) return;
            int dx = Width - designSize.Width, dy = Height - designSize.Height;
            foreach (var pair in designBounds)
            {
                var b = pair.Value;
                bool right = b.Right >= designSize.Width - 16, bottom = b.Bottom >= designSize.Height - 16;
                if (right || bottom)
                    pair.Key.Bounds = new Rectangle(b.X, b.Y, Math.Max(10, b.Width + (right ? dx : 0)), Math.Max(10, b.Height + (bottom ? dy : 0)));
            }
            Invalidate();
        }

        /// <summary>For a layout built in code: the items one under another, full width, the
        /// last taking the remaining height; a shown group's caption above its items.</summary>
        void StackItems()
        {
            int y = 6;
            var items = ControlItems().Where(i => i.Control.Visible).ToList();
            foreach (var item in items)
            {
                var group = item.ParentGroup;
                if (group != root && group.TextVisible && group.Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control?.Visible == true) == item) y += Font.Height + 6;
                int textWidth = item.TextVisible && !string.IsNullOrEmpty(item.Text) ? TextRenderer.MeasureText(item.Text, Font).Width + item.TextToControlDistance : 0;
                int height = item == items.Last() ? Math.Max(item.Control.Height, Height - y - 6) : item.Control.Height;
                item.Control.Bounds = new Rectangle(10 + textWidth, y, Math.Max(10, Width - 20 - textWidth), height);
                y += height + 4;
            }
        }

        /// <summary>Draws each shown item's caption before (or above) its control.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var item in ControlItems().Where(i => i.Control.Visible && i.TextVisible && !string.IsNullOrEmpty(i.Text)))
            {
                var c = item.Control.Bounds;
                var font = item.AppearanceItemCaption.Options.UseFont && item.AppearanceItemCaption.Font != null ? item.AppearanceItemCaption.Font : Font;
                int width = item.TextSize.Width > 0 ? item.TextSize.Width : TextRenderer.MeasureText(item.Text, font).Width;
                var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis |
                    (item.AppearanceItemCaption.TextOptions.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
                var area = item.TextLocation == Locations.Top
                    ? new Rectangle(c.X, c.Y - font.Height - 4, Math.Max(width, c.Width), font.Height + 2)
                    : new Rectangle(c.X - width - item.TextToControlDistance, c.Y, width, c.Height);
                TextRenderer.DrawText(e.Graphics, item.Text, font, area, ForeColor, flags);
            }
            if (!designSize.IsEmpty) return;
            foreach (var group in root.AllItems().OfType<LayoutControlGroup>().Where(g => g.TextVisible && g.IsShown))
            {
                var first = group.Items.OfType<LayoutControlItem>().FirstOrDefault(i => i.Control?.Visible == true);
                if (first != null) TextRenderer.DrawText(e.Graphics, group.Text, new Font(Font, FontStyle.Bold), new Point(8, first.Control.Top - Font.Height - 4), ForeColor);
            }
        }
    }
}
