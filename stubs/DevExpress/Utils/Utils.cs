// Stands in for the DevExpress WinForms suite (DevExpress.Utils): shared enums, appearances,
// image collections and tooltips. Styling settings are plain holders of their values.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindowsLogo }

    /// <summary>A format applied to a value's display text (String.Format with FormatString).</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";

        public string GetDisplayText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            return FormatString.Contains("{") ? string.Format(FormatString, value)
                : (value as IFormattable)?.ToString(FormatString, null) ?? Convert.ToString(value);
        }
    }

    public class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
    }

    public class AppearanceObject
    {
        Color backColor, foreColor;
        Font font;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();
        public Color BackColor { get => backColor; set { backColor = value; Options.UseBackColor = true; } }
        public Color ForeColor { get => foreColor; set { foreColor = value; Options.UseForeColor = true; } }
        public Font Font { get => font; set { font = value; Options.UseFont = true; } }
        public Color BackColor2 { get; set; }

        /// <summary>Gives a control the colours and font this appearance uses.</summary>
        public void ApplyTo(System.Windows.Forms.Control control)
        {
            if (Options.UseBackColor && !backColor.IsEmpty) control.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty) control.ForeColor = foreColor;
            if (Options.UseFont && font != null) control.Font = font;
        }
    }

    /// <summary>The images of a bar item or button; the image shown is Image (or LargeImage).</summary>
    public class ImageOptions
    {
        public Image Image { get; set; }
        public Image LargeImage { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int LargeImageIndex { get; set; } = -1;
        public Svg.SvgImage SvgImage { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public Locations Location { get; set; }
    }

    public class IconOptions
    {
        public Icon Icon { get; set; }
        public Image Image { get; set; }
        public Svg.SvgImage SvgImage { get; set; }
    }

    /// <summary>Serialized images of an ImageCollection as a designer keeps them.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        public List<Image> Images { get; } = new List<Image>();
    }

    /// <summary>A keyed list of images; a key set for an index beyond the images names a blank.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public KeyedImages Images { get; } = new KeyedImages();
        public ImageCollectionStreamer ImageStream
        {
            get { var s = new ImageCollectionStreamer(); s.Images.AddRange(Images.List); return s; }
            set { Images.List.Clear(); if (value != null) Images.List.AddRange(value.Images); }
        }
        public void BeginInit() { }
        public void EndInit() { }

        public class KeyedImages
        {
            internal readonly List<Image> List = new List<Image>();
            readonly List<string> keys = new List<string>();
            public int Count => List.Count;
            public Image this[int index] => index >= 0 && index < List.Count ? List[index] : null;
            public Image this[string key] => this[keys.IndexOf(key)];
            public void Add(Image image) => List.Add(image);
            public void SetKeyName(int index, string key)
            {
                while (keys.Count <= index) keys.Add(null);
                keys[index] = key;
            }
        }
    }

    public abstract class BaseToolTipItem
    {
        public int LeftIndent { get; set; }
        public string Text { get; set; }
        public ToolTipIconType Icon { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }
    public class ToolTipTitleItem : BaseToolTipItem { }
    public class ToolTipItem : BaseToolTipItem { }
    public class ToolTipSeparatorItem : BaseToolTipItem { }

    /// <summary>A tooltip of several items; its text is the items' texts, one a line.</summary>
    public class SuperToolTip
    {
        public List<BaseToolTipItem> Items { get; } = new List<BaseToolTipItem>();
        public override string ToString() =>
            string.Join(Environment.NewLine, Items.Where(i => !(i is ToolTipSeparatorItem) && !string.IsNullOrEmpty(i.Text)).Select(i => i.Text));
    }

    /// <summary>What a saved grid layout holds besides the columns.</summary>
    public class OptionsLayoutGrid
    {
        public bool StoreAppearance { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image as the designer stores it; the stand-in keeps it and draws Image instead.</summary>
    [Serializable]
    public class SvgImage { }
}

namespace DevExpress.Utils.Behaviors
{
    /// <summary>Attaches behaviours to controls; the files attach none.</summary>
    public class BehaviorManager : Component, ISupportInitialize
    {
        public BehaviorManager() { }
        public BehaviorManager(IContainer container) { container?.Add(this); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
