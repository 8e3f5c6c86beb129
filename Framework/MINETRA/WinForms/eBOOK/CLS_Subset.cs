using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.WinForms.eBOOK
{
    /// <summary>
    /// Opens a subset: a screen titled with the subset's title listing the rows of its report, with
    /// a ribbon holding the subset's buttons (and "Exportar a Excel" when the subset shows it).
    /// </summary>
    public class CLS_Subset
    {
        /// <summary>Shows subset Id with at most MaxRows rows (0: all), as a dialog when Modal.</summary>
        public void PerformSubSet(int Id, int MaxRows, bool Modal)
        {
            CLS_SubsetInfo subset = new CLS_SubSet().GetSubSetConfiguration(Id);
            if (subset == null)
                throw new Exception(string.Format("No existe el subconjunto [{0}]", Id));
            CLS_ReportInfo report = new CLS_ReportBAL().GetReport(subset.SourceId);
            // A report without a statement has no rows.
            DataTable rows = report == null || string.IsNullOrWhiteSpace(report.SQLStatement) ? new DataTable() : SqlHelper.ExecuteDatatable(report.SQLStatement, GLOBAL.CONFIG.SystemConnectionString);
            if (MaxRows > 0)
                rows = rows.AsEnumerable().Take(MaxRows).Aggregate(rows.Clone(), (t, r) => { t.ImportRow(r); return t; });

            var form = new RibbonForm { Text = subset.Title, Name = subset.Code, Width = 900, Height = 600, StartPosition = FormStartPosition.CenterScreen };
            var view = new GridView { Name = subset.Code, ViewCaption = subset.Title };
            var grid = new GridControl { Dock = DockStyle.Fill, MainView = view, DataSource = rows };
            view.OptionsBehavior.Editable = false;
            var group = new RibbonPageGroup("Opciones");
            var page = new RibbonPage("Subconjunto");
            page.Groups.Add(group);
            var ribbon = new RibbonControl();
            ribbon.Pages.Add(page);
            foreach (CLS_ButtonInfo button in new CLS_Button().FindBy(new CLS_ButtonInfo { IdConfiguracion = Id, ProgramName = "Minetra", ProgramSectionName = "Subconjunto" }))
                AddItem(ribbon, group, button.Prompt, button.Enabled, () => Run(button, view, Modal));
            if (subset.DisplayExcelButton)
                AddItem(ribbon, group, "Exportar a Excel", true, () =>
                {
                    using (var dialog = new SaveFileDialog { Filter = "Archivos Excel (*.xlsx)|*.xlsx", FileName = subset.Code + ".xlsx" })
                        if (dialog.ShowDialog(form) == DialogResult.OK)
                            view.ExportToXlsx(dialog.FileName);
                });
            form.Controls.Add(grid);
            form.Controls.Add(ribbon);
            form.Ribbon = ribbon;
            if (Modal)
                form.ShowDialog();
            else
                form.Show();
        }

        /// <summary>Shows the subset with the answers to its report's questions; not in the first commit.</summary>
        public void PerformSubSet(int subsetId, Hashtable requeriments, bool showForm) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");

        private static void AddItem(RibbonControl ribbon, RibbonPageGroup group, string caption, bool enabled, Action click)
        {
            var item = new BarButtonItem { Caption = caption, Enabled = enabled, Name = caption };
            item.ItemClick += (s, e) =>
            {
                try { click(); }
                catch (Exception ex) { MessageBox.Show(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            };
            ribbon.Items.Add(item);
            group.ItemLinks.Add(item);
        }

        /// <summary>
        /// Starts the button's program (beside this one when it lies there) with its arguments, where
        /// &amp;USR, &amp;PASS and &amp;Column become the user's login, password and the focused row's
        /// column; or opens the subset the button names.
        /// </summary>
        private void Run(CLS_ButtonInfo button, GridView view, bool Modal)
        {
            if (button.ProcessType == CLS_ButtonInfo.eType.Subconjunto)
            {
                PerformSubSet(Convert.ToInt32(button.OptionTypeId), 0, Modal);
                return;
            }
            DataRow row = view.GetFocusedDataRow();
            string arguments = string.Join(" ", (button.ExeParameters ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(token =>
            {
                if (token == "&USR") return GLOBAL.gUsuario.Login;
                if (token == "&PASS") return GLOBAL.gUsuario.Password;
                if (!token.StartsWith("&")) return token;
                if (row == null || !row.Table.Columns.Contains(token.Substring(1)))
                    throw new Exception(string.Format("Seleccione un renglón con la columna [{0}]", token.Substring(1)));
                return row[token.Substring(1)].ToString();
            }));
            string program = Path.Combine(Application.StartupPath, button.ExeFullPath);
            Process.Start(new ProcessStartInfo(File.Exists(program) ? program : button.ExeFullPath, arguments) { UseShellExecute = false });
        }
    }
}
