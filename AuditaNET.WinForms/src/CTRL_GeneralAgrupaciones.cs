using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms
{
    /// <summary>
    /// The monthly summary of a search: one row per grouping (its origin and kind of CFDI) with its
    /// number of CFDI in each month and in all. The focused row is the chosen grouping
    /// (AgrupacionIdList); choosing another raises FocuserRowChanged.
    /// </summary>
    public class CTRL_GeneralAgrupaciones : XtraUserControl
    {
        public delegate void FocuserRowChangedEventHandler(object sender, EventArgs e);

        public event FocuserRowChangedEventHandler FocuserRowChanged;

        private readonly LabelControl TitleLabel = new LabelControl { Dock = DockStyle.Top, Height = 20 };
        private readonly GridControl SummaryGridControl = new GridControl { Dock = DockStyle.Fill };
        private readonly GridView SummaryGridView = new GridView();
        private bool loading;

        private static readonly string[] Meses = { "Enero", "Febrero", "Marzo", "Abril", "Mayo", "Junio", "Julio", "Agosto", "Septiembre", "Octubre", "Noviembre", "Diciembre" };

        public List<int> AgrupacionIdList { get; set; }
        public List<string> EstatusList { get; set; }
        public bool FieldEstatusVisible { get; set; }
        public bool IsCancelledVisible { get; set; }
        public bool IsResumenAnual { get; set; }
        public int m_anio { get; set; }
        public string m_Mes { get; set; }

        public CTRL_GeneralAgrupaciones()
        {
            SummaryGridControl.MainView = SummaryGridView;
            SummaryGridView.OptionsBehavior.Editable = false;
            SummaryGridView.FocusedRowChanged += (s, e) => { if (!loading) FocusedCellChanged(); };
            Controls.Add(SummaryGridControl);
            Controls.Add(TitleLabel);
        }

        /// <summary>Shows the summary rows (AgrupacionId, Origen, TipoComprobante, Mes, Comprobantes) one row per grouping.</summary>
        public void LoadPivotGridData(DataTable summary)
        {
            var pivot = new DataTable("Agrupaciones");
            pivot.Columns.Add("AgrupacionId", typeof(int));
            pivot.Columns.Add("Agrupacion");
            foreach (string mes in Meses)
                pivot.Columns.Add(mes, typeof(int));
            pivot.Columns.Add("Total", typeof(int));
            foreach (var grupo in (summary ?? new DataTable()).Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["AgrupacionId"] == DBNull.Value ? 0 : r["AgrupacionId"])))
            {
                DataRow row = pivot.NewRow();
                row["AgrupacionId"] = grupo.Key;
                row["Agrupacion"] = string.Format("{0} - {1}", grupo.First()["Origen"], grupo.First()["TipoComprobante"]);
                foreach (DataRow mes in grupo)
                {
                    string columna = Meses[Convert.ToInt32(mes["Mes"]) - 1];
                    row[columna] = (row[columna] == DBNull.Value ? 0 : (int)row[columna]) + Convert.ToInt32(mes["Comprobantes"]);
                }
                row["Total"] = grupo.Sum(r => Convert.ToInt32(r["Comprobantes"]));
                pivot.Rows.Add(row);
            }
            TitleLabel.Text = string.Format("Resumen {0}", m_anio > 0 ? m_anio.ToString() : string.Empty);
            loading = true;
            SummaryGridView.Columns.Clear();
            SummaryGridControl.DataSource = pivot;
            loading = false;
        }

        /// <summary>Takes the focused row's grouping as the chosen one and raises FocuserRowChanged.</summary>
        public void FocusedCellChanged()
        {
            DataRow row = SummaryGridView.GetFocusedDataRow();
            AgrupacionIdList = row == null ? new List<int>() : new List<int> { (int)row["AgrupacionId"] };
            FocuserRowChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
