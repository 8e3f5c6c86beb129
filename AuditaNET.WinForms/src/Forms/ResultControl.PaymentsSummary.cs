using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class ResultControl
    {
        /// <summary>The summary of a payments report: how many payments, how many are at the SAT and how many belong to the company.</summary>
        public ResultControl(int pagos, int existeSAT, int existeEmpresa)
        {
            var layout = new LayoutControl { Dock = DockStyle.Fill };
            var grupo = layout.AddGroup("Resultados");
            grupo.AddItem("Pagos", new Label { Text = pagos.ToString() });
            grupo.AddItem("Existen en el SAT", new Label { Text = existeSAT.ToString() });
            grupo.AddItem("Existen en la empresa", new Label { Text = existeEmpresa.ToString() });
            Controls.Add(layout);
            Height = 140;
            Dock = DockStyle.Top;
        }
    }
}
