/*
 * Event handlers for a form that lists tax receipts (CFDI) in a paged DevExpress grid: paging,
 * grid selection, ribbon actions (view XML, print format, export XML/PDF/Excel, clear filters,
 * stop search, clear selection) and the background-search callback. They share a few pieces of
 * state. bEnableEvents is a reentrancy guard that most handlers check, clear and restore.
 * permanenteFilasSeleccionadas keeps the selection across pages as rows of page number, grouping,
 * row handle ("Lugar") and UUID, and FilasSeleccionadas is a staging table merged into it.
 * permitirEjecucionSelectionChanged mutes the SelectionChanged handler. A page change clears the
 * grid and awaits SearchData; the callback's FINISHED step then rebinds the grid and selects the
 * stored rows again for that page.
 */
using LORVAVEX.MINETRA.WinForms.Common.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;
using System.ServiceModel.Description;
using System.Diagnostics;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC780010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        #region Métodos de Eventos

        /// <summary>
        /// Receives progress from the background search, dispatching on StepCustom. ERROR and
        /// FINISHED hide the splash and restore bEnableEvents. MESSAGE only updates the status
        /// text. Any other step value is ignored. Exceptions thrown while handling a step are shown
        /// in a message box, and the cursor is reset in every case.
        /// </summary>
        private void Callback_GralCallBack2(object sender, CLS_BackgroundResponse e)
        {
            try
            {

                // The step names are matched exactly and are case-sensitive, so a step sent with
                // other casing falls through every case.
                switch (e.Response.StepCustom)
                {
                    case "ERROR":
                        SetProgramMessage(string.Empty);
                        Splash.Hide();
                        MessageBox.Show(string.Format("El proceso terminó con error: {0}", e.Response.MssgError),
                            "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        bEnableEvents = true;
                        break;

                    case "MESSAGE":
                        SetProgramMessage(e.Response.StrValue);
                        break;

                    case "FINISHED":
                        // Unbinding first makes the grid rebuild its rows and handles from
                        // dtComprobantesImp, which the stored "Lugar" handles below are then
                        // matched against.
                        ComprobantesGridControl.DataSource = null;

                        var dtBusqueda = e.Response.Obj as DataTable;
                        var svcListSearch = e.Response.Obj as Dictionary<string, object>;
                        int Revisar = 0;
                        try
                        {
                            // Each of the three branches binds dtComprobantesImp, so the grid
                            // source is the same whatever filters are filled in. dtBusqueda is
                            // still dereferenced when the UUID, RFC emisor or RFC receptor text is
                            // not blank.
                            if (!string.IsNullOrWhiteSpace(searchFilters1.UUIDLookUpEdit.Text) && dtBusqueda.Rows.Count == 0)
                            {
                                ComprobantesGridControl.DataSource = dtComprobantesImp;
                            }
                            else if (((!string.IsNullOrWhiteSpace(searchFilters1.RFCEmisorLookUpEdit.Text))
                                || (!string.IsNullOrWhiteSpace(searchFilters1.RFCReceptorLookUpEdit.Text))) && dtBusqueda.Rows.Count == 0)
                            {
                                ComprobantesGridControl.DataSource = dtComprobantesImp;
                            }
                            else
                            {

                                ComprobantesGridControl.DataSource = dtComprobantesImp;
                            }

                            ComprobantesGridView.ExpandAllGroups();
                            var AgrupacionIdList = ctrL_GeneralAgrupaciones1.AgrupacionIdList;
                            // Only the first grouping id is used as the selection key; with no
                            // grouping chosen the key is 0. The same rule is repeated in
                            // RowCellClick and SelectionChanged, so stored rows and lookups agree.
                            var AgrupacionID = AgrupacionIdList.Count > 0 ? AgrupacionIdList[0] : 0;
                            // Counts the stored selections for this page and grouping. For
                            // example, with 50 rows per page and 50 stored rows for page 3,
                            // grouping 7, the whole page is selected in one call instead of row by
                            // row.
                            int TotalFilasPermanentes = permanenteFilasSeleccionadas.AsEnumerable().Count(row => row.Field<int>("NumPagina") == ctrL_Paginacion1.GetPageNumber() && row.Field<int>("Agrupacion") == AgrupacionID);
                            if (TotalFilasPermanentes == ElementosPorPagina.GetVarEnvRowsPerPage())
                            {
                                // The flag is cleared after SelectAll has already run, and it
                                // stays false until the finally block below sets it back to true.
                                ComprobantesGridView.SelectAll();
                                permitirEjecucionSelectionChanged = false;
                            }

                            // The loop also runs when nothing is stored at all. In that case it
                            // simply does nothing, and the grid is left with no selection.
                            if ((TotalFilasPermanentes != ElementosPorPagina.GetVarEnvRowsPerPage()) || (permanenteFilasSeleccionadas.Rows.Count == 0))
                            {
                                foreach (DataRow row in permanenteFilasSeleccionadas.Rows)
                                {
                                    object nPagina = row["NumPagina"];
                                    object agrupacion = row["Agrupacion"];
                                    if ((ctrL_Paginacion1.GetPageNumber() == (int)nPagina) && (AgrupacionID == (int)agrupacion))
                                    {
                                        // Lugar holds the row handle that was current when the row
                                        // was picked. It is parsed from text because the column
                                        // may hold an int or a boxed number. Rows stored with
                                        // int.MinValue are skipped.
                                        int Lugar = int.Parse(row["Lugar"].ToString());
                                        if (Lugar != int.MinValue)
                                        {
                                            ComprobantesGridView.SelectRow(Lugar);
                                        }
                                    }

                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            bEnableEvents = true;
                            MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        finally
                        {
                            // Runs after both success and failure. It is the only place in this
                            // file where permitirEjecucionSelectionChanged is set back to true
                            // after paging or clicks cleared it.
                            bEnableEvents = true;
                            SetProgramMessage(string.Empty);
                            Splash.Hide();
                            permitirEjecucionSelectionChanged = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Catches failures from the ERROR and MESSAGE steps and from the outer switch. The
                // FINISHED step has its own handler, so its errors are reported inside that case
                // instead.
                SetProgramMessage(string.Empty);
                Splash.Hide();
                MessageBox.Show(string.Format("Callback_GralCallBack2: {0}", ex.Message),
                                "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                bEnableEvents = true;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the XML of one stored selection in a modal xANV100010 dialog. Every failure is
        /// raised as an exception so that the single catch reports it, and the finally always
        /// restores the guard and the cursor.
        /// </summary>
        private void VerXMLBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    // The check counts stored selections across every page, not the rows currently
                    // highlighted, so exactly one receipt must be selected in the whole result
                    // set.
                    if (permanenteFilasSeleccionadas != null && (permanenteFilasSeleccionadas.Rows.Count == 1))
                    {
                        using (xANV100010 frmVerXML = new xANV100010())
                        {
                            CLS_gMaestraSAT_BAL gComprobante_BAL = new CLS_gMaestraSAT_BAL();
                            String UUID = permanenteFilasSeleccionadas.Rows[0]["UUID"].ToString();
                            CLS_gMaestraInfo _Comprobante = gComprobante_BAL.GetCFDIByUUID(UUID);

                            // GetCFDIByUUID reports a miss through these sentinel texts instead of
                            // null, so each is compared literally. Any of them means there is no
                            // usable XML.
                            if (_Comprobante.uuid == "No se encontro el UUID")
                            {
                                throw new Exception("El registro seleccionado no contiene el XML.");
                            }
                            else if (_Comprobante.RazonSocialEmisor == "No se encontro el RFC")
                            {
                                throw new Exception("El registro seleccionado no contiene el XML.");
                            }
                            else if (_Comprobante.RazonSocialReceptor == "No se encontro el RFC")
                            {
                                throw new Exception("El registro seleccionado no contiene el XML.");
                            }
                            else
                            {
                                // The XML is fetched separately through
                                // CurrentSettings.m_gMaestraBAL by UUID, because the record
                                // returned from the lookup is shown without it until filled here.
                                _Comprobante.XML = this.CurrentSettings.m_gMaestraBAL.GetGenericXML(_Comprobante.uuid); ;
                                // The case-insensitive compare of the trimmed text with empty
                                // amounts to a whitespace-only check. Together with IsNullOrEmpty
                                // it rejects null, "" and blank XML.
                                if (string.IsNullOrEmpty(_Comprobante.XML) || string.Compare(_Comprobante.XML.Trim(), string.Empty, true) == 0)
                                    throw new Exception("El registro seleccionado no contiene el XML. Algunas ocaciones el SAT no regresa el XML verifique el UUID seleccionado en el portal de contribuyente del SAT.");
                                
                                frmVerXML.gMaestraInfo = _Comprobante;
                                frmVerXML.ShowDialog();
                            }
                        }
                    }
                    else
                    {
                        throw new Exception("Solo debe seleccionar un xml para poder visualizarlo.");
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    // Restored in finally so that a thrown validation message does not leave the
                    // form's other actions locked.
                    bEnableEvents = true;
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Prints the visual format for every stored selection. Each receipt is sorted into the
        /// payroll-receipt list or the general-invoice list by its Origen. A QR code row is
        /// inserted for each printable one, each list is run through its own report, and then the
        /// QR rows are deleted. Receipts that cannot be printed are counted and reported together
        /// in one message.
        /// </summary>
        private void VerFormatobarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                int MissingComprobantes = 0;
                int MissingSelloSAT = 0;
                try
                {

                    // With no stored selection the method does nothing and shows no message.
                    if (permanenteFilasSeleccionadas != null && (permanenteFilasSeleccionadas.Rows.Count > 0))
                    {
                        CLS_gMaestraSAT_BAL gComprobante_BAL = new CLS_gMaestraSAT_BAL();
                        CLS_QRCodeBAL qrcode_BAL = new CLS_QRCodeBAL();
                        CLS_gComprobanteInfo _ComprobanteInfo = new CLS_gComprobanteInfo();
                        CLS_ReportBAL reports_BAL = new CLS_ReportBAL();
                        string ComprobantesList = string.Empty;
                        string ListaRecibos = string.Empty;
                        string ListaGenerales = string.Empty;
                        int TotalfilasSeleccionadaInt = 0;
                        double dTipoDeCambio = 0;
                        string SVersion = "";

                        foreach (DataRow Row in permanenteFilasSeleccionadas.Rows)
                        {
                            //Busquedas
                            String UUID = Row["UUID"].ToString();
                            // Each record is looked up again by UUID, one call per selected row.
                            // Everything printed comes from this fresh lookup, not from the grid
                            // row.
                            CLS_gMaestraInfo _Comprobante = gComprobante_BAL.GetCFDIByUUID(UUID);
                            //Separacion


                            if (string.Equals(_Comprobante.Origen.Trim(), "Recibos de Nómina".Trim()))
                                ReportInfo = reports_BAL.GetReport(CurrentSettings.ReportNamegRecibos);
                            else
                                ReportInfo = reports_BAL.GetReport(CurrentSettings.ReportNamegComprobante);

                            // ReportInfo is a field that is overwritten on every pass. Each ID is
                            // also added to the list of its own report, payroll receipt or general
                            // invoice, and each list is printed with its report later.
                            if (ReportInfo == null) throw new Exception("No se ha encontrado el reporte.");

                            if (FilasSeleccionadas != null)
                            {
                                if ((_Comprobante.TipoDeCambio.ToString() != null))
                                {
                                    dTipoDeCambio = System.Convert.ToDouble(_Comprobante.TipoDeCambio.ToString());
                                }
                                else
                                {
                                    dTipoDeCambio = 0;
                                }
                            }
                            if (FilasSeleccionadas != null)
                            {
                                if ((_Comprobante.Version.ToString() != null))
                                {
                                    SVersion = (_Comprobante.Version.ToString());
                                }
                                else
                                {
                                    SVersion = "";
                                }
                            }

                            //Otros
                            if (_Comprobante.uuid == "No se encontro el UUID")
                            {
                                // Records matching a not-found sentinel are counted as missing and
                                // get no QR code and no report entry.
                                MissingComprobantes++;
                            }
                            else if (_Comprobante.RazonSocialEmisor == "No se encontro el RFC")
                            {
                                MissingComprobantes++;
                            }
                            else if (_Comprobante.RazonSocialReceptor == "No se encontro el RFC")
                            {
                                MissingComprobantes++;
                            }
                            else
                            {
                                // A record with ID 0 is skipped without being counted, so it
                                // appears neither in the reports nor in the "cannot be viewed"
                                // total.
                                if (_Comprobante.ID == 0)
                                {
                                    continue;
                                }
                                // The full entity is loaded to read SelloCFD. Only receipts with a
                                // non-empty seal are printed.
                                _ComprobanteInfo = CurrentSettings.ComprobanteBAL.GetEntityObject(_Comprobante.ID);

                                if (!string.IsNullOrEmpty(_ComprobanteInfo.SelloCFD))
                                {
                                    // The IDs build up as a comma-separated text. For example, IDs
                                    // 5 (payroll), 9 (general) and 12 (payroll) give
                                    // ComprobantesList "5,9,12", ListaRecibos "5,12" and
                                    // ListaGenerales "9".
                                    if (string.IsNullOrEmpty(ComprobantesList))
                                        ComprobantesList = _Comprobante.ID.ToString();
                                    else
                                        ComprobantesList = string.Format("{0},{1}", ComprobantesList, _Comprobante.ID);

                                    if (string.Equals(_Comprobante.Origen.Trim(), "Recibos de Nómina".Trim()))
                                        ListaRecibos = string.IsNullOrEmpty(ListaRecibos) ? _Comprobante.ID.ToString() : string.Format("{0},{1}", ListaRecibos, _Comprobante.ID);
                                    else
                                        ListaGenerales = string.IsNullOrEmpty(ListaGenerales) ? _Comprobante.ID.ToString() : string.Format("{0},{1}", ListaGenerales, _Comprobante.ID);

                                    // The QR row is keyed by BookId and the receipt ID, built from
                                    // total, exchange rate, CFDI version, seal, both RFCs and
                                    // UUID. The report presumably reads it back by ID, since it is
                                    // deleted only after printing.
                                    if (_ComprobanteInfo != null)
                                        qrcode_BAL.BuildAndInsertQRCode(BookId, _Comprobante.ID, _Comprobante.Total, _Comprobante.TipoDeCambio, _Comprobante.VersionCFDI, _ComprobanteInfo.SelloCFD, _Comprobante.RFCEmisor, _Comprobante.RFCReceptor, _Comprobante.uuid, 2);
                                }
                                else if (string.IsNullOrEmpty(_ComprobanteInfo.SelloCFD))
                                {
                                    // Receipts without a seal are counted separately but added to
                                    // the same total shown to the user.
                                    MissingSelloSAT++;
                                }
                            }
                        }


                        // For example, 2 not-found records plus 1 without a seal give 3, which
                        // shows the plural message. A total of exactly 1 uses the singular text.
                        TotalfilasSeleccionadaInt = (MissingComprobantes + MissingSelloSAT);
                        if (TotalfilasSeleccionadaInt == 1)
                            MessageBox.Show(" No se puede visualizar 1 archivo.",
                              "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        if (TotalfilasSeleccionadaInt > 1)
                            MessageBox.Show(" No se puede visualizar " + TotalfilasSeleccionadaInt + " archivos.",
                              "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);



                        // ComprobantesList is non-empty exactly when at least one of the two
                        // per-report lists is, so it decides both printing and QR cleanup.
                        if (!string.IsNullOrEmpty(ComprobantesList))
                        {
                            LORVAVEX.MINETRA.WinForms.eBook.CLS_Report oReport = new LORVAVEX.MINETRA.WinForms.eBook.CLS_Report();

                            // The whole comma-separated ID text is passed as one report parameter,
                            // and the report is looked up again by name to get its Id.
                            if (!string.IsNullOrEmpty(ListaRecibos))
                                oReport.PerformReport(reports_BAL.GetReport(CurrentSettings.ReportNamegRecibos).Id, new System.Collections.ArrayList { ListaRecibos }, 0);
                            if (!string.IsNullOrEmpty(ListaGenerales))
                                oReport.PerformReport(reports_BAL.GetReport(CurrentSettings.ReportNamegComprobante).Id, new System.Collections.ArrayList { ListaGenerales }, 0);
                            // Deletes the QR rows for every printed ID, payroll and general alike.
                            // This runs only after both PerformReport calls have returned.
                            qrcode_BAL.DeleteQRCode(BookId, ComprobantesList);
                        }

                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }




        /// <summary>
        /// Exports the XML of all stored selections across pages through ExportarXML. Only the
        /// message text is shown on failure, without the stack trace.
        /// </summary>
        private void DescargarXMLbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    ExportarXML(permanenteFilasSeleccionadas);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    // The wait form may have been opened during the export. It is closed here
                    // whether the export succeeded or failed.
                    if (this.splashScreenManager1.IsSplashFormVisible)
                        this.splashScreenManager1.CloseWaitForm();
                    bEnableEvents = true;
                    Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
        }



        /// <summary>
        /// Exports PDFs for all stored selections through ExportarPDF, using the same guard, cursor
        /// and wait-form cleanup as the XML export.
        /// </summary>
        private void DescargarPDFBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    ExportarPDF(permanenteFilasSeleccionadas);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor = System.Windows.Forms.Cursors.Default;
                    if (this.splashScreenManager1.IsSplashFormVisible)
                    {
                        this.splashScreenManager1.CloseWaitForm();
                    }
                }
            }
        }

        /// <summary>
        /// The grid control itself is exported, so the file holds what the grid currently shows
        /// (this page's rows) rather than the stored selection.
        /// </summary>
        private void ExportarExcelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    CLS_Excel.ExportAndOpenExcelFile(ComprobantesGridControl);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor = System.Windows.Forms.Cursors.Default;
                    if (this.splashScreenManager1.IsSplashFormVisible)
                    {
                        this.splashScreenManager1.CloseWaitForm();
                    }
                }
            }
        }

        /// <summary>
        /// Resets the search filters to defaults: text fields blank, amount 0, and the period set
        /// to the current year and month. It only changes the editors and does not start a new
        /// search.
        /// </summary>
        private void LimpiarFiltros_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                try
                {
                    searchFilters1.UUIDLookUpEdit.Text = string.Empty;
                    searchFilters1.RFCEmisorLookUpEdit.Text = string.Empty;
                    searchFilters1.RFCReceptorLookUpEdit.Text = string.Empty;
                    searchFilters1.SerieLookUpEdit.Text = string.Empty;
                    searchFilters1.FolioLookUpEdit.Text = string.Empty;
                    searchFilters1.CantidadTextEdit.Value = 0;

                    // Every month item is unchecked first, so that exactly one month is left
                    // checked afterwards.
                    for (int i = 0; i < searchFilters1.MesCheckedComboBoxEdit.Properties.Items.Count; i++)
                    {
                        if (searchFilters1.MesCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                        {
                            searchFilters1.MesCheckedComboBoxEdit.Properties.Items[i].CheckState = CheckState.Unchecked;
                        }
                    }

                    searchFilters1.AñoSpinEdit.EditValue = DateTime.Now.Year;
                    // Month items are indexed from zero, so month numbers map to index Month - 1.
                    // In the third month, item 2 is checked and the date range runs from the 1st
                    // of that month to now.
                    searchFilters1.MesCheckedComboBoxEdit.Properties.Items[DateTime.Now.Month - 1].CheckState = CheckState.Checked;
                    searchFilters1.FechaInicialDateEdit.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                    searchFilters1.FechaFinalDateEdit.DateTime = DateTime.Now;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    Cursor = System.Windows.Forms.Cursors.Default;
                    if (this.splashScreenManager1.IsSplashFormVisible)
                    {
                        this.splashScreenManager1.CloseWaitForm();
                    }
                }
            }
        }

        private void DetenerBusquedaBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Cancelando la tarea que estaba realizando;
            // luego de cancelar la tarea que estaba realizando, la tarea validará que se le hizo una solicitud de cancelación,
            // y sale inmediatamente.

            callback.CancelTask();
            // This handler skips the bEnableEvents check because a running search keeps the guard
            // false; it must be able to run then and it restores the guard itself.
            Splash.Hide();
            bEnableEvents = true;
        }

        #endregion

        /// <summary>
        /// Reloads the grid when the pager changes page. It reads all filter values and the page
        /// size and awaits SearchData. The guard is set at the start so that repeated page clicks
        /// are ignored while a load is running.
        /// </summary>
        private async void ctrL_Paginacion1_PaginarChanged(object sender, int e)

        {
            if (bEnableEvents)
            {
                try
                {
                    bEnableEvents = false;
                    // The grid is cleared and selection tracking is turned off before the search.
                    // Otherwise unbinding and rebinding would fire SelectionChanged and rewrite
                    // the stored rows for the page.
                    EnableButtons(false);
                    ComprobantesGridControl.DataSource = null;
                    permitirEjecucionSelectionChanged = false;

                    DatosFechasBusqueda Resultados = ObtenerTipoDefechaBusqueda();
                    var FechaTipo = Resultados.FechaTipo;
                    var Anio = Resultados.Anio;
                    var Mes = Resultados.Mes;
                    var FCHInicial = Resultados.FechaInicial;
                    var FCHFinal = Resultados.FechaFinal;
                    var Origen = ObtenerOrigen();
                    var TipoComprobante = ObtenerTipoComprobante();
                    var Estatus = ObtenerEstatus();

                    var RFCEmisor = ObtenerRFCEmisor();
                    var RFCReceptor = ObtenerRFCReceptor();
                    var UUID = ObtenerUUID();
                    var Serie = ObtenerSerie();
                    var Folio = ObtenerFolio();

                    Splash.Show("Espere un momento", "Cargando comprobantes...");

                    // Page number, page size, satellite type and grouping lists are copied into
                    // locals before the await, so the search works with values from when paging
                    // started.
                    int NumPagina = ctrL_Paginacion1.GetPageNumber();
                    int TotalFilas = ElementosPorPagina.GetVarEnvRowsPerPage();
                    xANC110012.SatelliteType CurrentSatellite_ = CurrentSatellite;
                    List<int> AgrupacionIdList = ctrL_GeneralAgrupaciones1.AgrupacionIdList;
                    List<CLS_AgrupacionesInfo> AgrupacionesList_ = AgrupacionesList;

                    await SearchData(CurrentSatellite_, AgrupacionIdList, AgrupacionesList_, FechaTipo, Mes, Anio, FCHInicial, FCHFinal, Origen, TipoComprobante, Estatus, UUID, RFCEmisor, RFCReceptor, Serie, Folio, NumPagina, TotalFilas);


                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    // Runs when SearchData's task completes. permitirEjecucionSelectionChanged is
                    // not restored here; that happens in the callback's FINISHED step.
                    EnableButtons(true);
                    Splash.Hide();
                    bEnableEvents = true;
                }
            }
        }
        /// <summary>
        /// Records a single checkbox click in the stored selection: checking adds a row for this
        /// page and grouping, and unchecking removes the stored rows for this page and UUID. Clicks
        /// in other columns change nothing.
        /// </summary>
        private void ComprobantesGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {

            try
            {
                // Reads the checkbox cell of the focused row and negates it, so Seleccion is true
                // when the row was unchecked before this click, that is, when it is being checked.
                bool Seleccion = !bool.Parse(this.ComprobantesGridView.GetRowCellValue(ComprobantesGridView.FocusedRowHandle, "DX$CheckboxSelectorColumn").ToString());
                string UUID = this.ComprobantesGridView.GetRowCellValue(ComprobantesGridView.FocusedRowHandle, "UUID").ToString();
                var AgrupacionIdList = ctrL_GeneralAgrupaciones1.AgrupacionIdList;
                var AgrupacionID = AgrupacionIdList.Count > 0 ? AgrupacionIdList[0] : 0;

                string CN = e.Column.Name;
                if (e.Column.Name == "DX$CheckboxSelectorColumn" & Seleccion)
                {
                    // FilasSeleccionadas is used as a one-row staging table. It is cleared so that
                    // the merge adds only this click.
                    FilasSeleccionadas.Clear();
                    var newrow = FilasSeleccionadas.NewRow();
                    newrow["Lugar"] = e.RowHandle;
                    newrow["NumPagina"] = ctrL_Paginacion1.GetPageNumber();
                    newrow["UUID"] = UUID;
                    newrow["Agrupacion"] = AgrupacionID;
                    FilasSeleccionadas.Rows.Add(newrow);
                    Console.WriteLine(permanenteFilasSeleccionadas.Rows.Count);
                    permitirEjecucionSelectionChanged = false;
                    // Merge with preserveChanges true keeps any pending changes in the stored
                    // table, and MissingSchemaAction.Add adds any staging column the stored table
                    // lacks.
                    permanenteFilasSeleccionadas.Merge(FilasSeleccionadas, true, MissingSchemaAction.Add);
                }
                if (e.Column.Name == "DX$CheckboxSelectorColumn" && (Seleccion == false))
                {
                    // The removal filter matches page and UUID but not grouping. The UUID is
                    // embedded in single quotes inside a DataTable expression.
                    var find = permanenteFilasSeleccionadas.Select(string.Format("NumPagina = {0} and UUID = '{1}'", ctrL_Paginacion1.GetPageNumber(), UUID));

                    foreach (var i in find)
                    {
                        i.Delete();
                    }


                    // Delete only marks the rows; AcceptChanges removes them, so the row counts
                    // used elsewhere drop at once.
                    permanenteFilasSeleccionadas.AcceptChanges();
                    Console.WriteLine(permanenteFilasSeleccionadas.Rows.Count);
                    // Stops SelectionChanged from rebuilding this page from the grid's selection
                    // after the click. The flag stays false until the callback's FINISHED step
                    // sets it back to true.
                    permitirEjecucionSelectionChanged = false;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Keeps the stored selection in step with bulk selection changes while tracking is
        /// enabled. A Refresh notification rebuilds this page's stored rows from the grid's
        /// selected handles. When the grid has nothing selected, this page's rows for the current
        /// grouping are dropped.
        /// </summary>
        private void ComprobantesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                var AgrupacionIdList = ctrL_GeneralAgrupaciones1.AgrupacionIdList;
                var AgrupacionID = AgrupacionIdList.Count > 0 ? AgrupacionIdList[0] : 0;
                if (permitirEjecucionSelectionChanged)
                {

                    var nuevaSeleccion = new List<int>(ComprobantesGridView.GetSelectedRows());
                    var cambio = nuevaSeleccion.Except(seleccionAnterior);
                    var cambio2 = seleccionAnterior.Except(nuevaSeleccion);

                    int[] SelectedRows = ComprobantesGridView.GetSelectedRows();

                    // This branch runs only when rows are already stored. It deletes every stored
                    // row of the current page, whatever its grouping, before adding the page's
                    // current selection again.
                    if ((ComprobantesGridView.SelectedRowsCount > 0) && (permanenteFilasSeleccionadas.Rows.Count > 0) && (e.Action == System.ComponentModel.CollectionChangeAction.Refresh))
                    {
                        SeleccionarTodo = true;

                        FilasSeleccionadas.Clear();

                        List<DataRow> PagRows = permanenteFilasSeleccionadas.AsEnumerable().Where(row => (int)row["NumPagina"] == ctrL_Paginacion1.GetPageNumber()).ToList();
                        foreach (DataRow row in PagRows)
                        {
                            permanenteFilasSeleccionadas.Rows.Remove(row);
                        }

                        int[] SelectedRows_ = ComprobantesGridView.GetSelectedRows();
                        foreach (int rowHandle in SelectedRows_)
                        {
                            // Negative handles, which DevExpress uses for group rows, have no data
                            // row and are skipped.
                            if (rowHandle >= 0)
                            {
                                var row = ComprobantesGridView.GetDataRow(rowHandle); //obtengo la fila con el id.
                                var UUID = row["UUID"];


                                var newrow = FilasSeleccionadas.NewRow();
                                newrow["Lugar"] = rowHandle;
                                newrow["NumPagina"] = ctrL_Paginacion1.GetPageNumber();
                                newrow["UUID"] = UUID != null ? UUID.ToString() : string.Empty;
                                newrow["Agrupacion"] = AgrupacionID;

                                FilasSeleccionadas.Rows.Add(newrow);
                                Console.WriteLine(FilasSeleccionadas.Rows.Count);

                            }

                        }

                        Console.WriteLine(FilasSeleccionadas.Rows.Count);
                        // The rebuilt rows are merged back with the same options as a single
                        // click. Rows stored for other pages are untouched.
                        permanenteFilasSeleccionadas.Merge(FilasSeleccionadas, true, MissingSchemaAction.Add);
                    }

                    // This branch runs only when nothing was stored before. The merge uses the
                    // default Merge options.
                    if ((ComprobantesGridView.SelectedRowsCount > 0) && (permanenteFilasSeleccionadas.Rows.Count == 0) && (e.Action == System.ComponentModel.CollectionChangeAction.Refresh))
                    {
                        SeleccionarTodo = true;

                        FilasSeleccionadas.Clear();

                        int[] RowHandles = ComprobantesGridView.GetSelectedRows();
                        foreach (int rowHandle in RowHandles)
                        {
                            if (rowHandle >= 0)
                            {
                                var row = ComprobantesGridView.GetDataRow(rowHandle); //obtengo la fila con el id.
                                var UUID = row["UUID"];

                                var newrow = FilasSeleccionadas.NewRow();
                                newrow["NumPagina"] = ctrL_Paginacion1.GetPageNumber();
                                newrow["Lugar"] = rowHandle;
                                newrow["UUID"] = UUID != null ? UUID.ToString() : string.Empty;
                                newrow["Agrupacion"] = AgrupacionID;

                                FilasSeleccionadas.Rows.Add(newrow);
                                Console.WriteLine(FilasSeleccionadas.Rows.Count);

                            }

                        }

                        permanenteFilasSeleccionadas.Merge(FilasSeleccionadas);
                    }

                    // An empty selection clears only this page and the current grouping, so
                    // selections stored on other pages remain.
                    if (ComprobantesGridView.SelectedRowsCount == 0)
                    {
                        DataRow[] rowsToDelete = permanenteFilasSeleccionadas.AsEnumerable().Where(row => row.Field<int>("NumPagina") == ctrL_Paginacion1.GetPageNumber() && row.Field<int>("Agrupacion") == AgrupacionID).ToArray();
                        foreach (DataRow row in rowsToDelete)
                        {
                            permanenteFilasSeleccionadas.Rows.Remove(row);
                        }
                        SeleccionarTodo = false;
                        permanenteFilasSeleccionadas.AcceptChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Clears both the grid's highlighted rows and the stored selection for every page. This
        /// handler does not check bEnableEvents.
        /// </summary>
        private void DescarmarBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {

                if (ComprobantesGridView.SelectedRowsCount > 0)
                {
                    // ClearSelection may raise SelectionChanged with zero rows, which removes this
                    // page's stored rows when tracking is on. The full Clear that follows covers
                    // all pages anyway.
                    ComprobantesGridView.ClearSelection();
                }

                if (permanenteFilasSeleccionadas != null && permanenteFilasSeleccionadas.Rows.Count > 0)
                {
                    // Clear empties the table's rows but keeps its columns, so later merges and
                    // lookups still find "NumPagina", "Agrupacion", "Lugar" and "UUID".
                    permanenteFilasSeleccionadas.Clear();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }


        }
    }
}
