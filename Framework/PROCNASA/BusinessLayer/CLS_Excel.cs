using System.Diagnostics;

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
    }
}
