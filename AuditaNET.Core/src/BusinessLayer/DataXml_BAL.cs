using System;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>Writes the rows of a query into a workbook, RowsPerSheet rows a sheet, each sheet with its header row.</summary>
    public class DataXml_BAL
    {
        public int RowsPerSheet { get; set; } = 1000000;

        /// <summary>
        /// Adds the query's rows to the workbook (a new one on the first load), each with one column per
        /// tax of the taxes table (ID, IMP, IMPORTE) holding that CFDI's amount of it.
        /// </summary>
        public void GetData(string connectionString, string sql, bool firstload, DataTable taxes, string file)
        {
            DataTable rows = SqlHelper.ExecuteDatatable(sql, connectionString);
            if (taxes != null && taxes.Rows.Count > 0 && rows.Columns.Contains("ID"))
            {
                foreach (string tax in taxes.Rows.Cast<DataRow>().Select(r => r["IMP"].ToString()).Distinct())
                    rows.Columns.Add(tax, typeof(double));
                foreach (DataRow tax in taxes.Rows)
                    foreach (DataRow row in rows.Select(string.Format("ID = '{0}'", tax["ID"].ToString().Replace("'", "''"))))
                        row[tax["IMP"].ToString()] = Convert.ToDouble(tax["IMPORTE"]);
            }
            using (XLWorkbook book = firstload || !File.Exists(file) ? new XLWorkbook() : new XLWorkbook(file))
            {
                IXLWorksheet sheet = book.Worksheets.LastOrDefault();
                int next = sheet == null ? int.MaxValue : sheet.LastRowUsed().RowNumber() + 1;
                foreach (DataRow row in rows.Rows)
                {
                    if (next > RowsPerSheet + 1)
                    {
                        sheet = book.Worksheets.Add("Hoja" + (book.Worksheets.Count + 1));
                        for (int c = 0; c < rows.Columns.Count; c++)
                            sheet.Cell(1, c + 1).Value = rows.Columns[c].ColumnName;
                        next = 2;
                    }
                    for (int c = 0; c < rows.Columns.Count; c++)
                        sheet.Cell(next, c + 1).Value = row[c] == DBNull.Value ? string.Empty : row[c];
                    next++;
                }
                if (book.Worksheets.Count == 0)
                    book.Worksheets.Add("Hoja1");
                book.SaveAs(file);
            }
        }

        /// <summary>Sets the filter buttons on the header row of every sheet.</summary>
        public void AutoFilter(string file)
        {
            using (var book = new XLWorkbook(file))
            {
                foreach (IXLWorksheet sheet in book.Worksheets)
                    sheet.RangeUsed()?.SetAutoFilter();
                book.Save();
            }
        }
    }
}
