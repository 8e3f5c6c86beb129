// Stands in for the DevExpress WinForms suite (DevExpress.XtraTab): a tab control.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum TabOrientation { Default, Horizontal, Vertical }

    public class XtraTabPage : TabPage
    {
        public DevExpress.Utils.ImageOptions ImageOptions { get; } = new DevExpress.Utils.ImageOptions();
        public string Tooltip { get => ToolTipText; set => ToolTipText = value; }
        public string TooltipTitle { get; set; }
        public DevExpress.Utils.ToolTipIconType TooltipIconType { get; set; }
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        TabHeaderLocation headerLocation;
        public TabHeaderLocation HeaderLocation
        {
            get => headerLocation;
            set { headerLocation = value; Alignment = value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : TabAlignment.Top; }
        }
        public TabOrientation HeaderOrientation { get; set; }

        /// <summary>False hides the tab headers, leaving the pages' content.</summary>
        public DevExpress.Utils.DefaultBoolean ShowTabHeader
        {
            get => ItemSize.Height <= 1 ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.True;
            set
            {
                bool hide = value == DevExpress.Utils.DefaultBoolean.False;
                Appearance = hide ? TabAppearance.FlatButtons : TabAppearance.Normal;
                SizeMode = hide ? TabSizeMode.Fixed : TabSizeMode.Normal;
                ItemSize = hide ? new System.Drawing.Size(0, 1) : new System.Drawing.Size(58, 18);
            }
        }
        public XtraTabPage SelectedTabPage { get => SelectedTab as XtraTabPage; set => SelectedTab = value; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
