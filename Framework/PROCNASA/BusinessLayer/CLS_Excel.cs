using System.Data;
using System.Diagnostics;
using ClosedXML.Excel;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Workbooks the satellites write.</summary>
    public static class CLS_Excel
    {
        /// <summary>Opens the workbook with the program the system gives its kind of file.</summary>
        public static void OpenExcelFile(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>Writes the table to a workbook of one sheet, a header row over its rows.</summary>
        public static void Save2ExcelFile(DataTable table, string path)
        {
            using (var workbook = new XLWorkbook())
            {
                workbook.Worksheets.Add(table, "Hoja1");
                workbook.SaveAs(path);
            }
        }
    }
}
