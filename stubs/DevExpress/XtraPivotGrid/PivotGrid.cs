// Stands in for the DevExpress WinForms suite (DevExpress.XtraPivotGrid): a pivot grid shows its
// data source summarised: one line per combination of the row-area fields, one column per value of
// the column-area fields and data field, each cell the sum of that data field.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraPivotGrid
{
    public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }

    public class PivotGridField : Component
    {
        public string Name { get; set; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public PivotArea Area { get; set; }
        public int AreaIndex { get; set; }
        public int Width { get; set; }
        public int MinWidth { get; set; }
        public bool Visible { get; set; } = true;
        public override string ToString() => Caption ?? FieldName;
    }

    public class PivotGridFieldCollection : Collection<PivotGridField>
    {
        public void AddRange(PivotGridField[] fields) { foreach (var f in fields) Add(f); }
    }

    public class PivotGridOptionsDataField { public int RowHeaderWidth { get; set; } }
    public class PivotGridOptionsView { public int RowTreeOffset { get; set; } public int RowTreeWidth { get; set; } }

    public class PivotGridControl : UserControl, ISupportInitialize
    {
        readonly DataGridView table = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };
        object dataSource;

        public PivotGridControl() { Controls.Add(table); }
        public PivotGridFieldCollection Fields { get; } = new PivotGridFieldCollection();
        public PivotGridOptionsDataField OptionsDataField { get; } = new PivotGridOptionsDataField();
        public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
        public object MenuManager { get; set; }
        public object DataSource { get => dataSource; set { dataSource = value; table.DataSource = Summary(); } }
        public void BeginInit() { }
        public void EndInit() { if (dataSource != null) table.DataSource = Summary(); }

        /// <summary>The summarised table that the grid shows and exports.</summary>
        public DataTable Summary()
        {
            var rows = ListRows.Of(dataSource).Cast<object>().ToList();
            var shown = Fields.Where(f => f.Visible).OrderBy(f => f.AreaIndex).ToList();
            var rowFields = shown.Where(f => f.Area == PivotArea.RowArea).ToList();
            var columnFields = shown.Where(f => f.Area == PivotArea.ColumnArea).ToList();
            var dataFields = shown.Where(f => f.Area == PivotArea.DataArea).ToList();
            string Key(object row, System.Collections.Generic.IEnumerable<PivotGridField> fields) =>
                string.Join(" | ", fields.Select(f => Convert.ToString(ListRows.Value(row, f.FieldName))));

            var result = new DataTable();
            foreach (var f in rowFields) result.Columns.Add(f.ToString(), typeof(string));
            var columnKeys = rows.Select(r => Key(r, columnFields)).Distinct().OrderBy(k => k).ToList();
            foreach (var key in columnKeys)
                foreach (var d in dataFields)
                    result.Columns.Add(string.Join(" | ", new[] { key, dataFields.Count > 1 || key == "" ? d.ToString() : null }.Where(s => !string.IsNullOrEmpty(s))), typeof(decimal));
            foreach (var group in rows.GroupBy(r => Key(r, rowFields)).OrderBy(g => g.Key))
            {
                var line = result.NewRow();
                for (int i = 0; i < rowFields.Count; i++) line[i] = Convert.ToString(ListRows.Value(group.First(), rowFields[i].FieldName));
                int column = rowFields.Count;
                foreach (var key in columnKeys)
                    foreach (var d in dataFields)
                        line[column++] = group.Where(r => Key(r, columnFields) == key)
                            .Select(r => ListRows.Value(r, d.FieldName)).Where(v => v != null && v != DBNull.Value).Sum(v => Convert.ToDecimal(v));
                result.Rows.Add(line);
            }
            return result;
        }

        public void ExportToXlsx(string path) => TableExport.ToXlsx(Summary(), path, Name);
        public void ExportToXlsx(string path, XlsxExportOptions options) => ExportToXlsx(path);
        public void ExportToXls(string path) => TableExport.ToXls(Summary(), path);
        public void ExportToPdf(string path) => TableExport.ToPdf(Summary(), path, Name);
    }
}
