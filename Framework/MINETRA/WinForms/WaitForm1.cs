using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;

namespace LORVAVEX.MINETRA.WinForms
{
    /// <summary>The satellites' wait form: a caption over a description of the running step.</summary>
    public class WaitForm1 : WaitForm
    {
        private readonly Label CaptionLabel = new Label { Dock = DockStyle.Top, Height = 24, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), Text = "Por favor espere", TextAlign = ContentAlignment.MiddleLeft };
        private readonly Label DescriptionLabel = new Label { Dock = DockStyle.Fill, Text = "Cargando ...", TextAlign = ContentAlignment.TopLeft };

        public WaitForm1()
        {
            ClientSize = new Size(260, 66);
            Padding = new Padding(10, 6, 10, 6);
            Controls.Add(DescriptionLabel);
            Controls.Add(CaptionLabel);
            Paint += (s, e) => ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }

        public override void SetCaption(string caption) => CaptionLabel.Text = caption;
        public override void SetDescription(string description) => DescriptionLabel.Text = description;
    }
}
