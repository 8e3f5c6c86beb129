// Stands in for the DevExpress WinForms suite (DevExpress.XtraPrinting, DevExpress.Export): export
// options, and the writers behind the grids' exports: .xlsx through ClosedXML, .xls as an Excel
// 2003 XML workbook, .pdf as plain text pages.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using ClosedXML.Excel;
using DevExpress.Utils;

namespace DevExpress.Export
{
    public enum ExportType { Default, DataAware, WYSIWYG }
}

namespace DevExpress.XtraPrinting
{
    public enum TextExportMode { Value, Text }
    public enum XlsxExportMode { SingleFile, SingleFilePageByPage, DifferentFiles }

    public class XlsxExportOptions
    {
        public XlsxExportOptions() { }
        public XlsxExportOptions(TextExportMode textExportMode) { TextExportMode = textExportMode; }
        public TextExportMode TextExportMode { get; set; }
        public XlsxExportMode ExportMode { get; set; }
        public bool ShowGridLines { get; set; } = true;
    }

    public class XlsxExportOptionsEx : XlsxExportOptions
    {
        public Export.ExportType ExportType { get; set; }
        public DefaultBoolean AllowCellMerge { get; set; }
    }

    /// <summary>Writes a table (its column names as the header row) to a file.</summary>
    static class TableExport
    {
        public static void ToXlsx(DataTable table, string path, string sheetName)
        {
            using (var workbook = new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add(string.IsNullOrEmpty(sheetName) ? "Sheet1" : sheetName.Length > 31 ? sheetName.Substring(0, 31) : sheetName);
                for (int c = 0; c < table.Columns.Count; c++) sheet.Cell(1, c + 1).Value = table.Columns[c].ColumnName;
                sheet.Row(1).Style.Font.Bold = true;
                for (int r = 0; r < table.Rows.Count; r++)
                    for (int c = 0; c < table.Columns.Count; c++)
                    {
                        object value = table.Rows[r][c];
                        if (value != null && value != DBNull.Value) sheet.Cell(r + 2, c + 1).Value = value;
                    }
                sheet.Columns().AdjustToContents();
                workbook.SaveAs(path);
            }
        }

        /// <summary>An Excel 2003 XML workbook, which Excel opens as an .xls file.</summary>
        public static void ToXls(DataTable table, string path)
        {
            var xml = new StringBuilder("<?xml version=\"1.0\"?><?mso-application progid=\"Excel.Sheet\"?>" +
                "<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">" +
                "<Worksheet ss:Name=\"Sheet1\"><Table>");
            void Row(IEnumerable<object> cells)
            {
                xml.Append("<Row>");
                foreach (object v in cells)
                {
                    bool number = v is IConvertible && !(v is string) && !(v is DateTime) && !(v is bool) && v != DBNull.Value;
                    string text = number ? Convert.ToString(v, CultureInfo.InvariantCulture) : Convert.ToString(v);
                    xml.Append("<Cell><Data ss:Type=\"").Append(number ? "Number" : "String").Append("\">").Append(SecurityElement.Escape(text)).Append("</Data></Cell>");
                }
                xml.Append("</Row>");
            }
            Row(table.Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName));
            foreach (DataRow r in table.Rows) Row(r.ItemArray);
            xml.Append("</Table></Worksheet></Workbook>");
            File.WriteAllText(path, xml.ToString(), Encoding.UTF8);
        }

        /// <summary>A PDF of the table as lines of fixed-width text, 60 lines a page.</summary>
        public static void ToPdf(DataTable table, string path, string title)
        {
            var widths = table.Columns.Cast<DataColumn>().Select(c =>
                Math.Min(30, Math.Max(c.ColumnName.Length, table.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[c]).Length).DefaultIfEmpty(0).Max()))).ToArray();
            string Line(IEnumerable<object> cells) => string.Join(" | ", cells.Select((v, i) =>
            { string s = Convert.ToString(v); return (s.Length > widths[i] ? s.Substring(0, widths[i]) : s).PadRight(widths[i]); }));
            var lines = new List<string>();
            if (!string.IsNullOrEmpty(title)) lines.Add(title);
            lines.Add(Line(table.Columns.Cast<DataColumn>().Select(c => (object)c.ColumnName)));
            lines.AddRange(table.Rows.Cast<DataRow>().Select(r => Line(r.ItemArray)));
            var pages = Enumerable.Range(0, Math.Max(1, (lines.Count + 59) / 60)).Select(p => lines.Skip(p * 60).Take(60).ToList()).ToList();
            int width = Math.Max(612, 40 + 5 * lines.Max(l => l.Length));

            var objects = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Courier /Encoding /WinAnsiEncoding >>" };
            var kids = new List<string>();
            foreach (var page in pages)
            {
                var content = new StringBuilder("BT /F1 8 Tf 10 TL 20 770 Td\n");
                foreach (string l in page) content.Append('(').Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)")).Append(") '\n");
                content.Append("ET");
                objects.Add("<< /Length " + Encoding.GetEncoding(1252).GetByteCount(content.ToString()) + " >>\nstream\n" + content + "\nendstream");
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 " + width + " 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + objects.Count + " 0 R >>");
                kids.Add(objects.Count + " 0 R");
            }
            objects[1] = "<< /Type /Pages /Kids [" + string.Join(" ", kids) + "] /Count " + kids.Count + " >>";

            var encoding = Encoding.GetEncoding(1252);
            using (var stream = new MemoryStream())
            {
                void Write(string s) { var b = encoding.GetBytes(s); stream.Write(b, 0, b.Length); }
                Write("%PDF-1.4\n");
                var offsets = new List<long>();
                for (int i = 0; i < objects.Count; i++) { offsets.Add(stream.Position); Write((i + 1) + " 0 obj\n" + objects[i] + "\nendobj\n"); }
                long xref = stream.Position;
                Write("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
                foreach (long o in offsets) Write(o.ToString("D10") + " 00000 n \n");
                Write("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
                File.WriteAllBytes(path, stream.ToArray());
            }
        }
    }
}
