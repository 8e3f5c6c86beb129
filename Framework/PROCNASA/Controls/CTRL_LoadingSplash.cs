using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace LORVAVEX.PROCNASA.Controls
{
    /// <summary>
    /// A "please wait" notice laid over the middle of a screen while its worker runs: a caption
    /// over a description of the running step. It starts hidden.
    /// </summary>
    public class CTRL_LoadingSplash : UserControl
    {
        public enum eLoadingType { eSimple, Default, CenterScreen, Normal, Panel2x2, Wait_Detailed }

        private readonly Label CaptionLabel = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
        private readonly Label DescriptionLabel = new Label { Dock = DockStyle.Fill };

        public CTRL_LoadingSplash(Form parent)
            : this(parent, eLoadingType.eSimple, HorzAlignment.Center)
        {
        }

        public CTRL_LoadingSplash(Form parent, eLoadingType loadingType)
            : this(parent, loadingType, HorzAlignment.Center)
        {
        }

        public CTRL_LoadingSplash(Form parent, eLoadingType loadingType, HorzAlignment alignment)
        {
            ContentAlignment align = alignment == HorzAlignment.Near ? ContentAlignment.MiddleLeft : alignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
            CaptionLabel.TextAlign = DescriptionLabel.TextAlign = align;
            Size = new Size(300, 70);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = SystemColors.Info;
            Visible = false;
            Controls.Add(DescriptionLabel);
            Controls.Add(CaptionLabel);
            parent.Controls.Add(this);
        }

        public new void Show()
        {
            if (Parent != null)
                Location = new Point((Parent.ClientSize.Width - Width) / 2, (Parent.ClientSize.Height - Height) / 2);
            Visible = true;
            BringToFront();
            Refresh();
        }

        public void Show(string caption, string description)
        {
            SetCaption(caption);
            SetDescription(description);
            Show();
        }

        public new void Hide()
        {
            Visible = false;
        }

        public void SetCaption(string caption)
        {
            CaptionLabel.Text = caption;
        }

        public void SetDescription(string description)
        {
            DescriptionLabel.Text = description;
        }
    }
}
