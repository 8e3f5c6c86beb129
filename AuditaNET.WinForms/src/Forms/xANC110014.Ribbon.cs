/*
 * Handles the ribbon buttons, grid events and paging controls of a form that lists records in
 * ImportGrid1View with check-mark row selection. Most bulk actions read the "ID" column of each
 * selected row, load that record through m_gMaestraBAL, and then act on it: writing its XML to a
 * file, exporting a Crystal report to PDF, passing it to another dialog, marking it cancelled, or
 * querying its status with EstatusAnteSAT. The bEnableEvents flag guards the long handlers against
 * reentry: each one returns at once while the flag is false, lowers it while working, and restores
 * it in finally. The cancelled filter keeps two lists, with m_gMaestraListAux as the full set and
 * m_gMaestraList as the shown set, and UpdateGMaestraList keeps both in step. The Excel export and
 * the paging handlers do nothing while their background-thread callbacks are still running.
 */
namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    using CrystalDecisions.Shared;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Views.Grid;
    using Microsoft.CSharp;
    using Microsoft.VisualBasic.CompilerServices;
    using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
    using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.DataLayer;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
    using LORVAVEX.MINETRA.WinForms;
    using LORVAVEX.MINETRA.WinForms.eBook;
    using LORVAVEX.PROCNASA.BackgroundTask;
    using LORVAVEX.PROCNASA.DataAccess;
    using static LORVAVEX.PROCNASA.GLOBAL;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.XPath;

    public partial class xANC110014 : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Descarga de los xml's de los registros seleccionados.
        /// </summary>
        private void DownloadXMLbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // When the flag is false, another guarded handler on this form is still working, so
            // the click is dropped rather than queued.
            if (this.bEnableEvents)
            {
                this.bEnableEvents = false;
                Cursor = Cursors.WaitCursor;
                // The dialog is created before the try so that finally can still read SelectedPath
                // to decide whether to show the success message.
                FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                try
                {
                    string mensaje = string.Empty;
                    // This call is paired with ConnectionChange(false) in finally, so the switch
                    // is undone on every exit path.
                    this.ConnectionChange(true);
                    if (this.TempGridCheckMarkSelection != null && this.TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        // The dialog result itself is ignored. A new dialog starts with an empty
                        // SelectedPath, so cancelling leaves it empty and the export loop is
                        // skipped.
                        folderBrowserDialog1.ShowDialog();
                        if (!string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
                        {
                            // Each selected row is cast to DataRowView, and its "ID" column is
                            // used to reload the full record. A failed conversion throws to the
                            // outer catch and stops the whole batch.
                            for (int i = 0; i < this.TempGridCheckMarkSelection.SelectedCount; i++)
                            {
                                CLS_gMaestraInfo item = this.m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView) this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"]));
                                if (item != null)
                                {
                                    // Failures for a single record are caught here, so the loop
                                    // goes on with the next one. The message is overwritten each
                                    // time, so only the last failure is reported.
                                    try
                                    {
                                        if (this.IsSplashVisible && !this.splashScreenManager1.IsSplashFormVisible)
                                        {
                                            this.splashScreenManager1.ShowWaitForm();
                                        }
                                        // The XML is fetched by ID and stored on the item. If it
                                        // comes back null, Trim below throws, and the inner catch
                                        // reports the record as having no XML.
                                        item.XML = this.m_gMaestraBAL.GetXML(item.ID);
                                        if (this.IsSplashVisible && !string.IsNullOrEmpty(item.XML))
                                        {
                                            // The counter is zero-based here, so the first of
                                            // three records shows "[0 de 3]".
                                            this.splashScreenManager1.SetWaitFormCaption(string.Format("Exportando [{0} de {1}]", i, this.TempGridCheckMarkSelection.SelectedCount));
                                        }
                                        if (this.IsSplashVisible && !string.IsNullOrEmpty(item.XML))
                                        {
                                            this.splashScreenManager1.SetWaitFormDescription(string.Format("Exportando [{0}] ...", item.uuid));
                                        }
                                        XmlDocument doc = new XmlDocument();
                                        string data = item.XML.Trim();
                                        // Whitespace between adjacent tags is removed, so "<a>\n
                                        // <b>" becomes "<a><b>". Whitespace inside text content is
                                        // kept.
                                        data = System.Text.RegularExpressions.Regex.Replace(data, ">\\s+<", "><");
                                        // Files are named by uuid, and StreamWriter(path)
                                        // overwrites an existing file of the same name, so a
                                        // repeated uuid leaves only the last write.
                                        string filename = string.Format("{0}.xml", item.uuid);
                                        StreamWriter xwriter = new StreamWriter(Path.Combine(folderBrowserDialog1.SelectedPath, filename));
                                        xwriter.Write(data);
                                        xwriter.Close();
                                        // Each successful file is logged under a Serie-Folio name,
                                        // even though the file on disk is named by uuid.
                                        CLS_Bitacora_BAL.pushBitacoraSAT("Descargas de XML", string.Format("{0}-{1}.xml", item.Serie, item.Folio), "", 0, "Descarga OK", item.Origen, "");
                                    }
                                    catch (System.Exception ex)
                                    {
                                        // This text blames a missing XML whatever the exception
                                        // was, and the real exception message is appended at the
                                        // end.
                                        mensaje = string.Format("La factura con UUID [{0}] no contiene XML. Algunas veces el SAT no devuelve el XML de las facturas. Favor de revisar en el portal de contribuyente del SAT. {1}", item.uuid, ex.Message);
                                    }
                                }
                            }
                            // Any recorded failure is turned into an exception once the loop ends,
                            // so the outer catch shows it and resizeColumn is skipped.
                            if (!string.IsNullOrEmpty(mensaje))
                            {
                                throw new Exception(mensaje);
                            }
                        }
                    }
                    this.resizeColumn();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // The wait form is closed on every path, including after an early exception.
                    if (this.splashScreenManager1.IsSplashFormVisible)
                    {
                        this.splashScreenManager1.CloseWaitForm();
                    }

                    // The success box depends only on the chosen folder containing at least one
                    // file, which includes files that were already there. It can therefore appear
                    // after an error box.
                    if (!string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
                    {
                        if (Directory.GetFiles(folderBrowserDialog1.SelectedPath).Count() > 0)
                        {
                            MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }

                    this.bEnableEvents = true;
                    Cursor = Cursors.Default;
                    // The selection is cleared on every exit, so after an error the user must
                    // select the rows again.
                    if (this.TempGridCheckMarkSelection != null)
                    {
                        this.TempGridCheckMarkSelection.ClearSelection();
                    }
                    this.ConnectionChange(false);
                }
            }
        }

        /// <summary>
        /// Descarga de los PDF seleccionados.
        /// </summary>
        private void DownLoadPDFbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This uses the same bEnableEvents reentry guard as the XML download.
            if (this.bEnableEvents)
            {
                this.bEnableEvents = false;
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    CLS_ReportBAL objReportBAL = new CLS_ReportBAL();
                    CLS_ReportInfo objReportInfo;
                    CLS_Report objReport = new CLS_Report();
                    ConnectionChange(false);
                    string mensaje = "";
                    if (this.TempGridCheckMarkSelection != null && this.TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
                        folderBrowserDialog1.ShowDialog();
                        if (!string.IsNullOrEmpty(folderBrowserDialog1.SelectedPath))
                        {
                            // Unlike the XML download, the wait form is shown here whether or not
                            // IsSplashVisible is set.
                            if (!this.splashScreenManager1.IsSplashFormVisible)
                            {
                                this.splashScreenManager1.ShowWaitForm();
                                this.splashScreenManager1.SetWaitFormCaption(@"Exportando PDF");
                                this.splashScreenManager1.SetWaitFormDescription("...");
                            }
                            for (int i = 0; i < this.TempGridCheckMarkSelection.SelectedCount; i++)
                            {
                                // The counter is one-based here, so the first of three records
                                // shows "1 de 3".
                                this.splashScreenManager1.SetWaitFormDescription(string.Format("{0} de {1}", i + 1, this.TempGridCheckMarkSelection.SelectedCount));
                                CLS_gMaestraInfo item = this.m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"]));
                                if (item != null)
                                {
                                    string key = "";
                                    // The Origen value is trimmed before comparison to choose the
                                    // report name. Both branches pass the same parameter key, and
                                    // each export carries a single record ID.
                                    if (item.Origen.Trim().Equals("Recibos de Nómina".Trim()))
                                    {
                                        objReportInfo = objReportBAL.GetReport(@"GetRecibosSAT");
                                        key = "@gMaestraIds";
                                    }
                                    else
                                    {
                                        objReportInfo = objReportBAL.GetReport(@"GetComprobantesSAT");
                                        key = "@gMaestraIds";
                                    }
                                    // A missing report throws outside the per-record try, so it
                                    // ends the whole loop and skips the remaining records.
                                    if (objReportInfo == null)
                                    {
                                        throw new Exception("No se ha encontrado el reporte.");
                                    }
                                    try
                                    {
                                        Hashtable parameters = new Hashtable();
                                        parameters.Add(key, item.ID.ToString());
                                        // The RPT folder under the startup path is created first,
                                        // so that it exists before GetRPTFilePath is given that
                                        // path.
                                        if (!Directory.Exists(string.Format("{0}\\RPT\\", Application.StartupPath)))
                                        {
                                            Directory.CreateDirectory(string.Format("{0}\\RPT\\", Application.StartupPath));
                                        }
                                        string rptFilePath = objReportBAL.GetRPTFilePath(string.Format("{0}\\RPT\\", Application.StartupPath), objReportInfo.Id);
                                        // The report is loaded with the one-entry parameter table
                                        // and the system connection string from GLOBAL.CONFIG.
                                        CrystalDecisions.CrystalReports.Engine.ReportDocument rpt1 = CLS_Report.LoadRPT(rptFilePath, parameters, PROCNASA.GLOBAL.CONFIG.SystemConnectionString);
                                        // Serie and Folio are joined with no separator, so Serie
                                        // "A" and Folio "15" give "A15.pdf".
                                        string filename = string.Format("{0}{1}.pdf", item.Serie, item.Folio);
                                        DiskFileDestinationOptions objstructDiskFilder = new DiskFileDestinationOptions();
                                        objstructDiskFilder.DiskFileName = string.Format("{0}\\{1}", folderBrowserDialog1.SelectedPath, filename);
                                        rpt1.ExportOptions.ExportDestinationType = ExportDestinationType.DiskFile;
                                        rpt1.ExportOptions.ExportFormatType = ExportFormatType.WordForWindows;
                                        rpt1.ExportOptions.ExportFormatOptions = new PdfRtfWordFormatOptions();
                                        // The last assignment to ExportFormatType is the one that
                                        // counts, so the file is written as PDF with the options
                                        // object set just before.
                                        rpt1.ExportOptions.ExportFormatType = ExportFormatType.PortableDocFormat;
                                        rpt1.ExportOptions.DestinationOptions = objstructDiskFilder;
                                        rpt1.Export();
                                        objstructDiskFilder = null;
                                        // The report document is closed and disposed for each
                                        // record, before the next one is loaded.
                                        rpt1.Close();
                                        rpt1.Dispose();

                                        CLS_Bitacora_BAL.pushBitacoraSAT("Descargas de PDF", string.Format("{0}-{1}.xml", item.Serie, item.Folio), "", 0, "Descarga OK", item.Origen, "");
                                    }
                                    catch (Exception ex)
                                    {
                                        // A failed record keeps only its own message, replacing
                                        // any earlier one, and the loop continues.
                                        mensaje = string.Format("La factura con UUID [{0}] no pudo exportarse.\n {1}", item.uuid, ex.Message);
                                    }
                                }
                            }
                            // The wait form is closed before either message box is shown.
                            if (this.splashScreenManager1.IsSplashFormVisible)
                            {
                                this.splashScreenManager1.CloseWaitForm();
                            }
                            // Unlike the XML download, the success box appears only when no record
                            // failed.
                            if (!string.IsNullOrEmpty(mensaje))
                            {
                                throw new Exception(mensaje);
                            }
                            else
                            {
                                MessageBox.Show("Archivos descargados correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            // This line is reached only when there was no failure, so after an
                            // error the selection stays in place.
                            this.TempGridCheckMarkSelection.ClearSelection();
                        }
                    }
                    this.resizeColumn();
                }
                catch (Exception ex)
                {
                    // Errors here are shown together with the stack trace.
                    MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    this.bEnableEvents = true;
                    Cursor = Cursors.Default;
                    if (this.splashScreenManager1.IsSplashFormVisible)
                    {
                        this.splashScreenManager1.CloseWaitForm();
                    }
                }
            }
        }

        private void ExpandbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ImportGrid1View.ExpandAllGroups();
        }

        private void ColapsebarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ImportGrid1View.CollapseAllGroups();
        }

        private void FilterbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click shows or hides the grid's auto-filter row.
            this.ImportGrid1View.OptionsView.ShowAutoFilterRow = !this.ImportGrid1View.OptionsView.ShowAutoFilterRow;
        }

        private void SearchbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void ExportExcelbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // A new export starts only when no earlier export thread is alive. Otherwise the
                // click does nothing.
                if (this.callback2.ThreadToRun == null || !this.callback2.ThreadToRun.IsAlive)
                {
                    // AnioSpinEdit supplies the start date and MonthComboBoxEdit the end date. In
                    // a .NET custom format, "/" is replaced by the culture's date separator.
                    string fechainicial = AnioSpinEdit.DateTime.ToString("yyyy/MM/dd");
                    string fechafinal = MonthComboBoxEdit.DateTime.ToString("yyyy/MM/dd");
                    string Origen = !string.IsNullOrEmpty(OrigencheckedComboBoxEdit.Text) ? OrigencheckedComboBoxEdit.Text : string.Empty;
                    string RfcEmisor = RFCEMISORtextEdit.Text.ToString();
                    string RFCReceptor = RFCRECEPTORtextEdit.Text.ToString();
                    string FolioFiscal = FOLIOFISCALtextEdit.Text.ToString();
                    // DateDiff by month counts the month boundaries crossed, and adding 1 gives an
                    // inclusive month count. Jan 31 to Mar 1 gives 2 + 1 = 3, which is allowed;
                    // Jan 1 to Apr 1 gives 3 + 1 = 4, which is rejected. An end date before the
                    // start gives a negative count and passes.
                    long validarFechas = Microsoft.VisualBasic.DateAndTime.DateDiff(Microsoft.VisualBasic.DateInterval.Month, AnioSpinEdit.DateTime, MonthComboBoxEdit.DateTime, Microsoft.VisualBasic.FirstDayOfWeek.Sunday, Microsoft.VisualBasic.FirstWeekOfYear.Jan1) + 1;
                    if (Convert.ToInt32(validarFechas) > 3)
                    {
                        MessageBox.Show(string.Format("Solo se permite rango de 3 meses entre fecha inicio:{0}  y fecha final:{1}", fechainicial, fechafinal), "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // FileName is a field set by GetFileName. An empty or null result stops here
                    // and no thread is started.
                    FileName = GetFileName();
                    if (!string.IsNullOrEmpty(FileName))
                    {
                        // The filter values are read into locals on the UI thread first, and the
                        // lambda captures them for DataExcel on the worker thread.
                        this.ControlsFalse();
                        this.callback2.RunMethod(new Thread(() => DataExcel(fechainicial, fechafinal, Origen, RfcEmisor, RFCReceptor, FolioFiscal)));
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is rethrown as a plain Exception that carries only the original
                // message.
                throw new Exception(ex.Message);
            }
        }

        private void PrintPreviewbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ImportGrid1View.ShowPrintPreview();
            // The columns are resized after the print preview is closed.
            this.resizeColumn();
        }

        private void AgrupacionBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.bEnableEvents)
            {
                // Negating the flag, which is true inside this branch, sets it to false just like
                // the other guarded handlers.
                this.bEnableEvents = !this.bEnableEvents;
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (this.TempGridCheckMarkSelection != null && this.TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        List<CLS_gMaestraInfo> objgMaestraInfoList = new List<CLS_gMaestraInfo>();
                        for (int i = 0; i < this.TempGridCheckMarkSelection.SelectedCount; i++)
                        {
                            // All selected records are loaded into a list before the dialog opens.
                            objgMaestraInfoList.Add(this.m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"])));
                        }
                        if (objgMaestraInfoList.Count > 0)
                        {
                            // The using block disposes the dialog once ShowDialog returns. The
                            // grid is reloaded whatever result the dialog gave.
                            using (xANC140010 form = new xANC140010())
                            {
                                form.gMaestraInfoList = objgMaestraInfoList;
                                form.ShowDialog();
                            }
                            this.reloadData();
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    this.bEnableEvents = true;
                    Cursor = Cursors.Default;
                }
            }
        }

        private void CambiarañoBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.bEnableEvents)
            {
                this.bEnableEvents = !this.bEnableEvents;
                Cursor = Cursors.WaitCursor;
                try
                {
                    if (this.TempGridCheckMarkSelection != null && this.TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        // Nothing is loaded or changed unless the user answers Yes.
                        if (MessageBox.Show("Confirma que desea mover los registros seleccionados a otro ejercicio?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            List<CLS_gMaestraInfo> objgMaestraInfoList = new List<CLS_gMaestraInfo>();
                            for (int i = 0; i < this.TempGridCheckMarkSelection.SelectedCount; i++)
                            {
                                objgMaestraInfoList.Add(this.m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"])));
                            }
                            if (objgMaestraInfoList.Count > 0)
                            {
                                using (xANC150010 form = new xANC150010())
                                {
                                    form.gMaestraInfoList = objgMaestraInfoList;
                                    form.ShowDialog();
                                }
                                // The grid is reloaded after the dialog closes, whatever result it
                                // gave.
                                this.reloadData();
                            }
                        }
                    }
                    this.resizeColumn();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    this.bEnableEvents = true;
                    Cursor = Cursors.Default;
                }
            }
        }

        private void ShowInfobarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click toggles the preview section of the grid rows.
            if (this.ImportGrid1View.OptionsView.ShowPreview)
            {
                this.ImportGrid1View.OptionsView.ShowPreview = false;
            }
            else
            {
                this.ImportGrid1View.OptionsView.ShowPreview = true;
            }
        }

        private void CancelarbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (this.bEnableEvents)
            {
                this.bEnableEvents = !this.bEnableEvents;
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Cancelling runs only for a partial selection. When every row is selected,
                    // the click does nothing.
                    if (this.TempGridCheckMarkSelection != null && this.TempGridCheckMarkSelection.SelectedCount > 0 && !this.TempGridCheckMarkSelection.IsSelectedAll)
                    {
                        this.ConnectionChange(false);
                        if (MessageBox.Show("Confirma que desea cancelar los documentos seleccionados?", "Información", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            for (int i = 0; i < this.TempGridCheckMarkSelection.SelectedCount; i++)
                            {
                                CLS_gMaestraInfo item = this.m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"]));
                                if (item != null)
                                {
                                    // Each record is marked invalid and cancelled, given the text
                                    // "Cancelado", and saved one at a time. If a save throws, the
                                    // remaining records are skipped, but those already saved stay
                                    // changed.
                                    item.IsValid = false;
                                    item.Cancelado = true;
                                    item.Informacion = "Cancelado";
                                    this.m_gMaestraBAL.Save(item);
                                    // Cancellations are logged through
                                    // CLS_BitacoraBAL.PushBitacora, not through the
                                    // pushBitacoraSAT call used by the downloads.
                                    CLS_BitacoraBAL.PushBitacora("Canceladas", string.Format("{0}{1}.xml", item.Serie, item.Folio), "", 0, "Cancelada OK", item.Origen, "");

                                }
                            }
                            // The flag is raised only around PerformClick, so the search runs with
                            // events enabled. It is then lowered again until finally restores it.
                            this.bEnableEvents = true;
                            this.SearchSimpleButton.PerformClick();
                            this.bEnableEvents = false;
                        }
                    }
                    this.resizeColumn();
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Infromación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                finally
                {
                    this.bEnableEvents = true;
                    Cursor = Cursors.Default;
                }
            }
        }

        private void ShowCancelledbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The wait form is shown only when IsSplashVisible is set.
                if (this.IsSplashVisible && !this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.ShowWaitForm();
                }
                if (this.IsSplashVisible)
                {
                    this.splashScreenManager1.SetWaitFormDescription(@"Cargando información...");
                }
                // This flips the visibility flag and sets the button caption to the next action.
                if (this.m_IsCancelledVisible)
                {
                    m_IsCancelledVisible = false;
                    this.ShowCancelledbarButtonItem.Caption = @"Mostrar canceladas";
                }
                else
                {
                    m_IsCancelledVisible = true;
                    this.ShowCancelledbarButtonItem.Caption = @"Ocultar canceladas";
                }
                // When the dates match the last search and a shown list exists, the view is
                // rebuilt in memory from m_gMaestraListAux. Otherwise a full search runs,
                // including when the shown list is empty.
                if (this.LastDateEnd == this.MonthComboBoxEdit.DateTime && this.LastDateInit == this.AnioSpinEdit.DateTime && this.m_gMaestraList != null && this.m_gMaestraList.Count > 0)
                {
                    if (m_IsCancelledVisible)
                    {
                        // The List constructor copies the references into a new list, so later
                        // FindAll results never replace m_gMaestraListAux itself, although the
                        // items are shared.
                        m_gMaestraList = new List<CLS_gMaestraInfo>(m_gMaestraListAux);
                    }
                    else
                    {
                        // FindAll returns a new list that holds only the records not marked
                        // cancelled.
                        m_gMaestraList = m_gMaestraListAux.FindAll(x => x.Cancelado == false);
                    }

                    this.lsttogrid(this.m_gMaestraList);
                }
                else
                {
                    this.SearchSimpleButton.PerformClick();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (this.IsSplashVisible && this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                }
            }
        }

        private void ImportGrid1View_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Negative row handles belong to group and other special rows, which have no Cancelado
            // cell to read.
            if (e.RowHandle >= 0)
            {
                bool cancelado = Convert.ToBoolean(this.ImportGrid1View.GetRowCellValue(e.RowHandle, this.ImportGrid1View.Columns["Cancelado"]));
                if (cancelado)
                {
                    // Cancelled rows are painted with Salmon as the first back colour and SeaShell
                    // as the second.
                    e.Appearance.BackColor = System.Drawing.Color.Salmon;
                    e.Appearance.BackColor2 = System.Drawing.Color.SeaShell;
                }
            }
        }

        private void btnValidarSat_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These counters collect the summary shown once all selected records are checked.
            CLS_gMaestraSAT_DAL objMaestraDal = new CLS_gMaestraSAT_DAL();
            CLS_ComprobanteBAL objComprobante = new CLS_ComprobanteBAL();
            int cancelados = 0;
            int vigentes = 0;
            int noencontrados = 0;
            // The wait form is shown before the try, so the early return for an empty selection
            // still passes through finally, which closes it.
            if (this.IsSplashVisible && !this.splashScreenManager1.IsSplashFormVisible)
            {
                this.splashScreenManager1.ShowWaitForm();
            }
            if (this.IsSplashVisible)
            {
                this.splashScreenManager1.SetWaitFormDescription(@"Cargando información...");
            }
            try
            {
                if (TempGridCheckMarkSelection.SelectedCount == 0)
                {
                    MessageBox.Show("No se ha seleccionado ninguna Factura para Validar.");
                    return;
                }
                if (TempGridCheckMarkSelection.SelectedCount > 0)
                {
                    CLS_gMaestraInfo objMaestraInfo;

                    for (int i = 0; i <= TempGridCheckMarkSelection.SelectedCount - 1; i++)
                    {
                        // The wait form is shown again if it was closed, whether or not
                        // IsSplashVisible is set.
                        if (!this.splashScreenManager1.IsSplashFormVisible)
                        {
                            this.splashScreenManager1.ShowWaitForm();
                        }
                        splashScreenManager1.SetWaitFormDescription(string.Format("Validando: {0} de {1}", (i + 1).ToString(), this.TempGridCheckMarkSelection.SelectedCount.ToString()));
                        // DoEvents processes pending messages so the wait form can repaint its new
                        // text between status queries.
                        Application.DoEvents();
                        // GetMaestraInfo is tried first, and the record is loaded through
                        // m_gMaestraBAL only when that returns null.
                        objMaestraInfo = GetMaestraInfo(Convert.ToInt32(((DataRowView)this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"]));
                        if (objMaestraInfo == null)
                        {
                            objMaestraInfo = this.m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)this.TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"]));
                        }

                        // A record already stored as "CANCELADO" is not queried again and is
                        // counted as cancelled. Every other record is checked with its emisor,
                        // receptor, Total as a double, and uuid.
                        string resultado = objMaestraInfo.EstatusSAT;
                        if (objMaestraInfo.EstatusSAT != "CANCELADO")
                        {
                            resultado = objComprobante.EstatusAnteSAT(objMaestraInfo.RFCEmisor, objMaestraInfo.RFCReceptor, Convert.ToDouble(objMaestraInfo.Total), objMaestraInfo.uuid);
                        }

                        // The comparison is exact and case-sensitive. Any other result, including
                        // null, is counted as not found.
                        if (resultado == "VIGENTE")
                        {
                            vigentes++;
                        }
                        else if (resultado == "CANCELADO")
                        {
                            cancelados++;
                        }
                        else
                        {
                            noencontrados++;
                        }

                        // The result and today's date, as a short date string in the current
                        // culture, are stored through UpdateStatus and then copied into the
                        // in-memory lists.
                        objMaestraInfo.EstatusSAT = resultado;
                        objMaestraInfo.FechaUltSAT = DateTime.Now.ToShortDateString();
                        objMaestraDal.UpdateStatus(objMaestraInfo);
                        this.UpdateGMaestraList(objMaestraInfo);
                    }
                    if (splashScreenManager1.IsSplashFormVisible)
                    {
                        this.splashScreenManager1.CloseWaitForm();
                    }
                    string mensage = "El proceso de valicación ha finalizado, se encontraron: " + Environment.NewLine;
                    mensage = mensage + vigentes.ToString() + " comprobantes vigentes en SAT." + Environment.NewLine;
                    mensage = mensage + cancelados.ToString() + " comprobantes cancelados en SAT." + Environment.NewLine;
                    mensage = mensage + noencontrados.ToString() + " comprobantes NO encontrados en el SAT." + Environment.NewLine;
                    mensage = mensage + "Los comprobantes han sido actualizados en base a la información del SAT, de la siguiente manera: " + Environment.NewLine;
                    mensage = mensage + cancelados.ToString() + " comprobantes cancelados en SAT." + Environment.NewLine;
                    mensage = mensage + cancelados.ToString() + " comprobantes cancelados en el Sistema." + Environment.NewLine;
                    MessageBox.Show(mensage, "Información", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                    this.TempGridCheckMarkSelection.ClearSelection();
                    // The grid is rebuilt from the updated m_gMaestraList, so the new status shows
                    // without a new query.
                    this.lsttogrid(m_gMaestraList);
                    resizeColumn();
                }
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (this.IsSplashVisible && this.splashScreenManager1.IsSplashFormVisible)
                {
                    this.splashScreenManager1.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// Looks up the record in m_gMaestraList by ID, copies only EstatusSAT and FechaUltSAT into
        /// it and into the matching entry of m_gMaestraListAux, and stops at the first match. If no
        /// ID matches, nothing changes. m_gMaestraList must not be null.
        /// </summary>
        public void UpdateGMaestraList(CLS_gMaestraInfo gMaestraInfo)
        {
            for (int i = 0; i < m_gMaestraList.Count; i++)
            {
                if (m_gMaestraList[i].ID == gMaestraInfo.ID)
                {
                    m_gMaestraList[i].EstatusSAT = gMaestraInfo.EstatusSAT;
                    m_gMaestraList[i].FechaUltSAT = gMaestraInfo.FechaUltSAT;
                    // m_gMaestraListAux may be null. In that case only the shown list is updated.
                    CLS_gMaestraInfo auxItem = m_gMaestraListAux != null ? m_gMaestraListAux.Find(x => x != null && x.ID == gMaestraInfo.ID) : null;
                    if (auxItem != null)
                    {
                        auxItem.EstatusSAT = gMaestraInfo.EstatusSAT;
                        auxItem.FechaUltSAT = gMaestraInfo.FechaUltSAT;
                    }
                    return;
                }
            }
        }

        private void ClientPanel_Paint(object sender, PaintEventArgs e)
        {
        }

        private void BACKsimpleButton_Click(object sender, EventArgs e)
        {
            // Paging is ignored while the background thread of callback is alive.
            if (this.callback.ThreadToRun == null || !this.callback.ThreadToRun.IsAlive)
            {
                int NumPagAct = 0;
                // The label must hold an integer, or Convert.ToInt32 throws.
                NumPagAct = Convert.ToInt32(this.PagActuallabelControl.Text);
                if (NumPagAct == 1)
                {
                    // Paging errors are reported through callback.FireEvent with StepCustom
                    // "ERROR", not through a message box.
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "Se encuentra en la primera Pagina." });
                    return;
                }
                NumPagAct = NumPagAct - 1;
                // The label is updated before Gotothepage, so it already shows the page being
                // loaded.
                this.PagActuallabelControl.Text = NumPagAct.ToString();
                Gotothepage(NumPagAct);
                return;
            }
        }

        private void NEXTsimpleButton_Click(object sender, EventArgs e)
        {
            if (this.callback.ThreadToRun == null || !this.callback.ThreadToRun.IsAlive)
            {
                int NumPagAct = 0;
                int NumUltimPag = 0;
                NumPagAct = Convert.ToInt32(this.PagActuallabelControl.Text);
                NumUltimPag = Convert.ToInt32(this.UltimaPaglabelControl.Text);
                // Both labels must hold integers. Moving forward stops only when the current page
                // equals the last one.
                if (NumPagAct == NumUltimPag)
                {
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "Se encuentra en la ultima Pagina." });
                    return;
                }
                NumPagAct = NumPagAct + 1;
                this.PagActuallabelControl.Text = NumPagAct.ToString();
                Gotothepage(NumPagAct);
            }
        }

        /// <summary>
        /// Evento KeyDown carga la pagina escrita en el Textbox.
        /// </summary>
        private void textEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (this.callback.ThreadToRun == null || !this.callback.ThreadToRun.IsAlive)
            {
                // KeyData includes modifier keys, so only a plain Enter, with no Shift or Ctrl,
                // triggers the jump.
                if (e.KeyData == Keys.Return)
                {
                    int numUltPag = Convert.ToInt32(this.UltimaPaglabelControl.Text);
                    int NumPag;
                    // Text that does not parse becomes 0, so typing "abc" clears the box and
                    // reports "la pagina minima es: 1".
                    if (!int.TryParse(textEdit1.Text, out NumPag))
                    {
                        NumPag = 0;
                    }
                    if (NumPag <= 0)
                    {
                        this.textEdit1.Text = "";
                        callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = "la pagina minima es: 1" });
                        return;
                    }
                    // With 5 as the last page, typing 7 clears the box and reports "la pagina
                    // maxima es:5".
                    if (NumPag > numUltPag)
                    {
                        this.textEdit1.Text = "";
                        callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("la pagina maxima es:{0}", numUltPag) });
                        return;
                    }
                    // The current-page label is set to the typed page, so BACK and NEXT continue
                    // from there.
                    this.PagActuallabelControl.Text = NumPag.ToString();
                    this.textEdit1.Text = "";
                    Gotothepage(NumPag);
                }
            }
        }
    }
}
