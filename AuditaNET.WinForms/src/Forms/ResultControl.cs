/*
 * Builds a top-docked control with one multiline text box in a captioned layout group, and callers
 * read the entered text through the public texto field.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class ResultControl : XtraUserControl
    {
        public TextBox texto = new TextBox();
        public ResultControl()
        {
            var layout = new LayoutControl();
            layout.Dock = DockStyle.Fill;
            texto.Multiline = true;
            var grupo = layout.AddGroup("Ingrese los correos");
            // Hiding the item label lets the text box span the group's full width.
            grupo.AddItem(string.Empty, texto).TextVisible = false;

            Controls.Add(layout);
            // Docking to the top stretches only the width, so this fixed height sets how tall the
            // control is.
            Height = 210;
            Dock = DockStyle.Top;
        }
    }
}
