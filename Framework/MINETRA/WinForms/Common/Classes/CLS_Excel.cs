using System.IO;
using System.Windows.Forms;
using DevExpress.XtraGrid;

namespace LORVAVEX.MINETRA.WinForms.Common.Classes
{
    /// <summary>Exports what a grid shows to a workbook.</summary>
    public static class CLS_Excel
    {
        /// <summary>Asks for the workbook's name, exports the grid to it and opens it; nothing when no name is given.</summary>
        public static void ExportAndOpenExcelFile(GridControl grid)
        {
            using (var dialog = new SaveFileDialog { Filter = "Documentos de Excel(*.xlsx)|*.xlsx", DefaultExt = "xlsx", Title = "Guardar archivo de Excel" })
            {
                if (dialog.ShowDialog() != DialogResult.OK || string.IsNullOrEmpty(dialog.FileName))
                    return;
                ExportDx2ExcelFile(grid, dialog.FileName);
                LORVAVEX.PROCNASA.BusinessLayer.CLS_Excel.OpenExcelFile(dialog.FileName);
            }
        }

        /// <summary>Asks for a workbook's name to save; empty when none is given.</summary>
        public static string AskForExcelFileNameToSave()
        {
            using (var dialog = new SaveFileDialog { Filter = "Documentos de Excel(*.xlsx)|*.xlsx", DefaultExt = "xlsx", Title = "Guardar archivo de Excel" })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : string.Empty;
        }

        /// <summary>Exports the grid to the workbook, in Excel 97 form when its name ends in .xls.</summary>
        public static void ExportDx2ExcelFile(GridControl grid, string path)
        {
            if (string.Equals(Path.GetExtension(path), ".xls", System.StringComparison.OrdinalIgnoreCase))
                grid.ExportToXls(path);
            else
                grid.ExportToXlsx(path);
        }
    }
}
