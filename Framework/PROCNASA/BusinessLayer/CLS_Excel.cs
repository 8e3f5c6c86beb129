using System.Diagnostics;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>Workbooks the program writes and shows.</summary>
    public static class CLS_Excel
    {
        /// <summary>Opens the workbook in the program the system has for it.</summary>
        public static void OpenExcelFile(string fileName)
        {
            Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
        }
    }
}
