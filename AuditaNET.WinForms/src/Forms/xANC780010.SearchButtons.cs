/*
 * Runs the form's search and search-and-export ribbon actions. Each handler reads the filter
 * controls, clears the grid and the retained selection, and awaits SearchMonthlySummary. That
 * method queries a monthly summary on a thread-pool task and passes the table to callback with
 * StepCustom "FINISHED". The export handlers then build a fuller parameter set with the search
 * year and month and the amount comparison, run a stored procedure chosen by CurrentSatellite, and
 * pass the DataTable to ExportarXML, ExportarPDF or ExportarEXCEL. bEnableEvents and EnableButtons
 * block re-entry while a handler runs, and finally blocks restore both. Helpers marshal MessageBox
 * and Splash calls to the UI thread, load per-satellite permissions and settings, and edit a
 * quoted, comma-separated origin list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC780010 : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Plain search: it only refreshes the monthly summary. As an async void event handler,
        /// nothing awaits it, so every failure must be handled inside; the catch block below does
        /// that.
        /// </summary>
        private async void BuscarDropDownButton_Click(object sender, EventArgs e)
        {
            // Re-entry guard: the flag stays false until the finally block, so a click during a
            // running search is ignored without any message.
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    // Ribbon groups and filter controls are disabled before any work, so the
                    // filters cannot change while their values are read and the query runs.
                    EnableButtons(false);
                    // Unbinding the grid keeps stale rows off the screen; the new summary arrives
                    // later through callback, not from this method.
                    ComprobantesGridControl.DataSource = null;
                    this.Cursor = Cursors.WaitCursor;

                    // The date mode and year, month and start/end dates come from the summary-date
                    // helper; the export handlers use a different helper for the year and month of
                    // their second query.
                    DatosFechasResumen Resultados = ObtenerTipoDefechaResumen();
                    var FechaTipo = Resultados.FechaTipo;
                    var Anio = Resultados.Anio;
                    var Mes = Resultados.Mes;
                    var FCHInicial = Resultados.FechaInicial;
                    var FCHFinal = Resultados.FechaFinal;

                    string Origen = ObtenerOrigen();
                    string TipoComprobante = ObtenerTipoComprobante();
                    string Estatus = ObtenerEstatus();
                    string RFCEmisor = ObtenerRFCEmisor();
                    string RFCReceptor = ObtenerRFCReceptor();
                    string UUID = ObtenerUUID();
                    string Serie = ObtenerSerie();
                    string Folio = ObtenerFolio();

                    // The selection kept across pages belongs to the old result set, so it is
                    // emptied together with the grid's own selection.
                    permanenteFilasSeleccionadas.Clear();
                    ComprobantesGridView.ClearSelection();

                    // The splash is shown on the UI thread here and hidden in finally after the
                    // await, whether the search succeeds or fails.
                    Splash.Show("Espere un momento", $"Cargando comprobantes...");

                    // The argument order passes FCHFinal before FCHInicial, which matches
                    // SearchMonthlySummary's parameter list. Errors inside the task are shown
                    // there and not rethrown, so this catch sees only failures from the UI-thread
                    // steps.
                    await SearchMonthlySummary(CurrentSettings.m_gMaestraBAL, CurrentSatellite, Anio, Mes, Origen, FechaTipo,
                            FCHFinal, FCHInicial, TipoComprobante, Estatus, RFCEmisor, RFCReceptor, UUID, Serie, Folio);

                }
                catch (Exception ex)
                {
                    // The message is prefixed with the handler name so the user can tell which
                    // action failed. Hiding the splash first keeps the dialog from sitting behind
                    // it.
                    Splash.Hide();
                    MessageBox.Show($"BuscarDropDownButton_Click: {ex.Message}", "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                }
                finally
                {
                    // This block runs after success and after the catch, so the buttons, cursor
                    // and event flag are always restored once the guard was entered.
                    Splash.Hide();
                    EnableButtons(true);
                    this.Cursor = Cursors.Default;
                    bEnableEvents = true;
                }
            }

        }

        /// <summary>
        /// Searches, then exports the matching receipts as XML. The flow matches the PDF and Excel
        /// handlers, but this one also checks the background thread and does not change the cursor.
        /// </summary>
        private async void BuscaryExportarXMLBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    EnableButtons(false);
                    ComprobantesGridControl.DataSource = null;

                    // Proceeds only when callback has no thread, or its thread has ended.
                    // Otherwise it does nothing, but the finally block still re-enables the
                    // buttons.
                    if (callback.ThreadToRun == null || !callback.ThreadToRun.IsAlive)
                    {
                        DatosFechasResumen Resultados = ObtenerTipoDefechaResumen();
                        var FechaTipo = Resultados.FechaTipo;
                        var Anio = Resultados.Anio;
                        var Mes = Resultados.Mes;
                        var FCHInicial = Resultados.FechaInicial;
                        var FCHFinal = Resultados.FechaFinal;

                        string Origen = ObtenerOrigen();
                        string TipoComprobante = ObtenerTipoComprobante();
                        string Estatus = ObtenerEstatus();
                        string RFCEmisor = ObtenerRFCEmisor();
                        string RFCReceptor = ObtenerRFCReceptor();
                        string UUID = ObtenerUUID();
                        string Serie = ObtenerSerie();
                        string Folio = ObtenerFolio();

                        permanenteFilasSeleccionadas.Clear();
                        ComprobantesGridView.ClearSelection();

                        Splash.Show("Espere un momento", $"Cargando comprobantes...");

                        // The summary is refreshed first; the detailed rows for the export are
                        // then fetched by a separate, synchronous query.
                        await SearchMonthlySummary(CurrentSettings.m_gMaestraBAL, CurrentSatellite, Anio, Mes, Origen, FechaTipo,
                            FCHFinal, FCHInicial, TipoComprobante, Estatus, RFCEmisor, RFCReceptor, UUID, Serie, Folio);

                        // @Anio and @Mes for the export come from the search-date helper. The date
                        // mode and date range are reused from the summary values above.
                        DatosFechasBusqueda ResultadosBusqueda = ObtenerTipoDefechaBusqueda();
                        var AnioBusqueda = ResultadosBusqueda.Anio;
                        var MesBusqueda = ResultadosBusqueda.Mes;


                        // The RFC, UUID, Serie and Folio filters are read again; nothing between
                        // here and the first read changes them, so they hold the same values.
                        string RFCEmisorBusqueda = ObtenerRFCEmisor();
                        string RFCReceptorBusqueda = ObtenerRFCReceptor();
                        string UUIDBusqueda = ObtenerUUID();
                        string SerieBusqueda = ObtenerSerie();
                        string FolioBusqueda = ObtenerFolio();
                        // Signo is the visible text of the total comparison combo. Cantidad is the
                        // numeric editor's value converted to decimal and then to a
                        // current-culture string; for example, 1500 becomes "1500".
                        string Signo = searchFilters1.TotalComboBoxEdit.Text.ToString();
                        string Cantidad = Convert.ToDecimal(this.searchFilters1.CantidadTextEdit.Value).ToString();

                        // Same keys as the summary query, plus @NUMPAGINA and @Paginar, which are
                        // both sent as empty strings.
                        Hashtable Parameters = new Hashtable {
                        { "@TIPOFECHA", FechaTipo },
                        { "@Anio", AnioBusqueda },
                        { "@Mes", MesBusqueda },
                        { "@FHAINI", FCHInicial } ,
                        { "@FHAFIN", FCHFinal },
                        { "@Origen", Origen },
                        { "@Tipo", TipoComprobante },
                        { "@RFCEmisor", RFCEmisorBusqueda },
                        { "@RFCReceptor", RFCReceptorBusqueda },
                        { "@Estatus", Estatus },
                        { "@UUID", UUIDBusqueda },
                        { "@Serie", SerieBusqueda },
                        { "@Folio", FolioBusqueda },
                        { "@Signo", Signo },
                        { "@Cantidad", Cantidad },
                        { "@NUMPAGINA","" },
                        { "@Paginar", "" }
                    };

                        // If CurrentSatellite matches neither name, this empty table is what the
                        // export receives.
                        DataTable ComprobantesaDescargar = new DataTable();
                        // The enum is compared through its name string. The two branches cannot
                        // both match, so at most one procedure runs.
                        if (CurrentSatellite.ToString() == "AuditaNET")
                        {
                            // AuditaNET reads from the SAT-suffixed procedure and Guardata from
                            // the plain one; both get the same parameter table and the system
                            // connection string.
                            ComprobantesaDescargar = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportadosSAT", Parameters, CONFIG.SystemConnectionString);
                        }
                        if (CurrentSatellite.ToString() == "Guardata")
                        {
                            ComprobantesaDescargar = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportados", Parameters, CONFIG.SystemConnectionString);
                        }

                        int cantidad = ComprobantesaDescargar.Rows.Count;

                        // The whole result table goes to the exporter, which runs on the UI thread
                        // after the await has resumed.
                        ExportarXML(ComprobantesaDescargar);
                    }

                }
                catch (Exception ex)
                {
                    Splash.Hide();
                    // Errors here go to callback2's listeners as an "ERROR" step, not to a message
                    // box. The "SearchData" prefix is shared by all three export handlers.
                    callback2.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "ERROR", MssgError = $"SearchData: {ex.Message}" });
                }
                finally
                {
                    // Unlike the plain search, no cursor is restored, because this handler never
                    // sets the wait cursor.
                    Splash.Hide();
                    EnableButtons(true);
                    bEnableEvents = true;
                }
            }
        }

        /// <summary>
        /// Same search-then-query sequence as the XML handler, without the background-thread check,
        /// ending in a PDF export.
        /// </summary>
        private async void BuscaryExportarPDFbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    EnableButtons(false);
                    ComprobantesGridControl.DataSource = null;

                    DatosFechasResumen Resultados = ObtenerTipoDefechaResumen();
                    var FechaTipo = Resultados.FechaTipo;
                    var Anio = Resultados.Anio;
                    var Mes = Resultados.Mes;
                    var FCHInicial = Resultados.FechaInicial;
                    var FCHFinal = Resultados.FechaFinal;


                    string Origen = ObtenerOrigen();
                    string TipoComprobante = ObtenerTipoComprobante();
                    string Estatus = ObtenerEstatus();
                    string RFCEmisor = ObtenerRFCEmisor();
                    string RFCReceptor = ObtenerRFCReceptor();
                    string UUID = ObtenerUUID();
                    string Serie = ObtenerSerie();
                    string Folio = ObtenerFolio();

                    permanenteFilasSeleccionadas.Clear();
                    ComprobantesGridView.ClearSelection();

                    Splash.Show("Espere un momento", $"Cargando comprobantes...");

                    // The summary refresh completes before the export query, so the grid's data
                    // and the exported rows are fetched with the same filter values.
                    await SearchMonthlySummary(CurrentSettings.m_gMaestraBAL, CurrentSatellite, Anio, Mes, Origen, FechaTipo,
                            FCHFinal, FCHInicial, TipoComprobante, Estatus, RFCEmisor, RFCReceptor, UUID, Serie, Folio);

                    DatosFechasBusqueda ResultadosBusqueda = ObtenerTipoDefechaBusqueda();
                    var AnioBusqueda = ResultadosBusqueda.Anio;
                    var MesBusqueda = ResultadosBusqueda.Mes;


                    string RFCEmisorBusqueda = ObtenerRFCEmisor();
                    string RFCReceptorBusqueda = ObtenerRFCReceptor();
                    string UUIDBusqueda = ObtenerUUID();
                    string SerieBusqueda = ObtenerSerie();
                    string FolioBusqueda = ObtenerFolio();
                    string Signo = searchFilters1.TotalComboBoxEdit.Text.ToString();
                    string Cantidad = Convert.ToDecimal(this.searchFilters1.CantidadTextEdit.Value).ToString();

                    // The parameter set is built the same way as in the XML handler, so a change
                    // to the procedure's parameters must be made in all three export handlers.
                    Hashtable Parameters = new Hashtable {
                        { "@TIPOFECHA", FechaTipo },
                        { "@Anio", AnioBusqueda },
                        { "@Mes", MesBusqueda },
                        { "@FHAINI", FCHInicial } ,
                        { "@FHAFIN", FCHFinal },
                        { "@Origen", Origen },
                        { "@Tipo", TipoComprobante },
                        { "@RFCEmisor", RFCEmisorBusqueda },
                        { "@RFCReceptor", RFCReceptorBusqueda },
                        { "@Estatus", Estatus },
                        { "@UUID", UUIDBusqueda },
                        { "@Serie", SerieBusqueda },
                        { "@Folio", FolioBusqueda },
                        { "@Signo", Signo },
                        { "@Cantidad", Cantidad },
                        { "@NUMPAGINA","" },
                        { "@Paginar", "" }
                    };

                    // Stays empty, and is exported with zero rows, when neither satellite name
                    // matches.
                    DataTable ComprobantesaDescargar = new DataTable();
                    if (CurrentSatellite.ToString() == "AuditaNET")
                    {
                        ComprobantesaDescargar = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportadosSAT", Parameters, CONFIG.SystemConnectionString);
                    }
                    if (CurrentSatellite.ToString() == "Guardata")
                    {
                        ComprobantesaDescargar = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportados", Parameters, CONFIG.SystemConnectionString);
                    }

                    int cantidad = ComprobantesaDescargar.Rows.Count;

                    // The exporter gets the full unpaged table, since pagination is turned off
                    // through the empty @Paginar value.
                    ExportarPDF(ComprobantesaDescargar);

                }
                catch (Exception ex)
                {
                    Splash.Hide();
                    callback2.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "ERROR", MssgError = $"SearchData: {ex.Message}" });
                }
                finally
                {
                    Splash.Hide();
                    EnableButtons(true);
                    bEnableEvents = true;
                }
            }
        }

        /// <summary>
        /// Excel variant of the search-then-export sequence. It differs from the PDF handler only
        /// in the final export call.
        /// </summary>
        private async void BuscaryExportarEXCELbarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;
                try
                {
                    EnableButtons(false);
                    ComprobantesGridControl.DataSource = null;

                    DatosFechasResumen Resultados = ObtenerTipoDefechaResumen();
                    var FechaTipo = Resultados.FechaTipo;
                    var Anio = Resultados.Anio;
                    var Mes = Resultados.Mes;
                    var FCHInicial = Resultados.FechaInicial;
                    var FCHFinal = Resultados.FechaFinal;


                    string Origen = ObtenerOrigen();
                    string TipoComprobante = ObtenerTipoComprobante();
                    string Estatus = ObtenerEstatus();
                    string RFCEmisor = ObtenerRFCEmisor();
                    string RFCReceptor = ObtenerRFCReceptor();
                    string UUID = ObtenerUUID();
                    string Serie = ObtenerSerie();
                    string Folio = ObtenerFolio();

                    permanenteFilasSeleccionadas.Clear();
                    ComprobantesGridView.ClearSelection();

                    Splash.Show("Espere un momento", $"Cargando comprobantes...");

                    // Awaited so the summary query finishes before the synchronous detail query
                    // blocks the UI thread.
                    await SearchMonthlySummary(CurrentSettings.m_gMaestraBAL, CurrentSatellite, Anio, Mes, Origen, FechaTipo,
                            FCHFinal, FCHInicial, TipoComprobante, Estatus, RFCEmisor, RFCReceptor, UUID, Serie, Folio);

                    DatosFechasBusqueda ResultadosBusqueda = ObtenerTipoDefechaBusqueda();
                    var AnioBusqueda = ResultadosBusqueda.Anio;
                    var MesBusqueda = ResultadosBusqueda.Mes;


                    string RFCEmisorBusqueda = ObtenerRFCEmisor();
                    string RFCReceptorBusqueda = ObtenerRFCReceptor();
                    string UUIDBusqueda = ObtenerUUID();
                    string SerieBusqueda = ObtenerSerie();
                    string FolioBusqueda = ObtenerFolio();
                    string Signo = searchFilters1.TotalComboBoxEdit.Text.ToString();
                    string Cantidad = Convert.ToDecimal(this.searchFilters1.CantidadTextEdit.Value).ToString();

                    // The date mode and range come from the summary helper, and the year and month
                    // from the search helper, as in the other export handlers.
                    Hashtable Parameters = new Hashtable {
                        { "@TIPOFECHA", FechaTipo },
                        { "@Anio", AnioBusqueda },
                        { "@Mes", MesBusqueda },
                        { "@FHAINI", FCHInicial } ,
                        { "@FHAFIN", FCHFinal },
                        { "@Origen", Origen },
                        { "@Tipo", TipoComprobante },
                        { "@RFCEmisor", RFCEmisorBusqueda },
                        { "@RFCReceptor", RFCReceptorBusqueda },
                        { "@Estatus", Estatus },
                        { "@UUID", UUIDBusqueda },
                        { "@Serie", SerieBusqueda },
                        { "@Folio", FolioBusqueda },
                        { "@Signo", Signo },
                        { "@Cantidad", Cantidad },
                        { "@NUMPAGINA","" },
                        { "@Paginar", "" }
                    };

                    // If CurrentSatellite matches neither name, ExportarEXCEL receives an empty
                    // table.
                    DataTable ComprobantesaDescargar = new DataTable();
                    if (CurrentSatellite.ToString() == "AuditaNET")
                    {
                        ComprobantesaDescargar = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportadosSAT", Parameters, CONFIG.SystemConnectionString);
                    }
                    if (CurrentSatellite.ToString() == "Guardata")
                    {
                        ComprobantesaDescargar = SqlHelper.GetTableFromStoredProcedure("usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportados", Parameters, CONFIG.SystemConnectionString);
                    }

                    int cantidad = ComprobantesaDescargar.Rows.Count;

                    ExportarEXCEL(ComprobantesaDescargar);

                }
                catch (Exception ex)
                {
                    Splash.Hide();
                    // Failures in the detail query or the export are reported through callback2,
                    // like the other export handlers.
                    callback2.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "ERROR", MssgError = $"SearchData: {ex.Message}" });
                }
                finally
                {
                    Splash.Hide();
                    EnableButtons(true);
                    bEnableEvents = true;
                }
            }
        }

        /// <summary>
        /// Lets background code such as SearchMonthlySummary's task show a dialog. Invoke runs the
        /// call on the form's thread and blocks the caller until the dialog closes.
        /// </summary>
        private void MessageBoxShow(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (this.InvokeRequired)
                Invoke(new Action(() => MessageBox.Show(text, caption, buttons, icon)));
            else
                MessageBox.Show(text, caption, buttons, icon);
        }

        /// <summary>
        /// Toggles every group on every ribbon page, plus the filters, pager, grouping control and
        /// row-count combo. Exceptions are swallowed so that a call from a finally block cannot
        /// throw out of it and skip the remaining cleanup.
        /// </summary>
        private void EnableButtons(bool enabled)
        {
            try
            {
                foreach (RibbonPage page in this.Ribbon.Pages)
                {
                    foreach (RibbonPageGroup group in page.Groups)
                    {
                        group.Enabled = enabled;
                    }
                }

                searchFilters1.Enabled = enabled;
                ctrL_Paginacion1.Enabled = enabled;
                ctrL_GeneralAgrupaciones1.Enabled = enabled;
                TotalRowsComboBoxEdit.Enabled = enabled;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Marshals by checking the splash control's own InvokeRequired. The three helpers below
        /// use the same pattern for hiding and for changing the text.
        /// </summary>
        private void SplashShow(string caption, string description)
        {
            if (Splash.InvokeRequired)
                Splash.Invoke(new Action(() => Splash.Show(caption, description)));
            else
                Splash.Show(caption, description);
        }

        /// <summary>
        /// Synchronous Invoke, so the splash is hidden before the caller continues.
        /// </summary>
        private void SplashHide()
        {
            if (Splash.InvokeRequired)
                Splash.Invoke(new Action(() => Splash.Hide()));
            else
                Splash.Hide();
        }

        /// <summary>
        /// Changes only the caption of a splash that is already shown.
        /// </summary>
        private void SplashSetCaption(string caption)
        {
            if (Splash.InvokeRequired)
                Splash.Invoke(new Action(() => Splash.SetCaption(caption)));
            else
                Splash.SetCaption(caption);
        }

        /// <summary>
        /// Changes only the description line, for progress messages during long steps.
        /// </summary>
        private void SplashSetDescription(string description)
        {
            if (Splash.InvokeRequired)
                Splash.Invoke(new Action(() => Splash.SetDescription(description)));
            else
                Splash.SetDescription(description);
        }

        /// <summary>
        /// The Guardata permission business layer supplies permissions for both satellites. The
        /// satellite's name string is passed along with them to the filters.
        /// </summary>
        private void LoadUserPermissions()
        {
            try
            {
                LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.CLS_PermissionBAL PermissionBusinessLayer = new LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.CLS_PermissionBAL();
                // A null permission object leaves the filter controls as they are.
                if (CurrentSatellite == xANC110012.SatelliteType.AuditaNET)
                {
                    LORVAVEX.PROCNASA.Classes.CLS_PERMISOS AuditaNet = PermissionBusinessLayer.GetUserPermissionsOverAuditaNet();
                    if (AuditaNet != null)
                    {
                        searchFilters1.UpdateUserPermissions(AuditaNet, "AuditaNET");
                    }
                }

                if (CurrentSatellite == xANC110012.SatelliteType.Guardata)
                {
                    LORVAVEX.PROCNASA.Classes.CLS_PERMISOS GuardataNet = PermissionBusinessLayer.GetUserPermissionsOverGuardata();
                    if (GuardataNet != null)
                    {
                        searchFilters1.UpdateUserPermissions(GuardataNet, "Guardata");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrown with the method name prefixed and the original kept as the inner
                // exception, so the caller sees where it failed.
                throw new Exception($"LoadUserPermissions: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Fills CurrentSettings with the business-layer objects, report names and tax display
        /// flags for the active satellite. Later searches depend on m_gMaestraBAL and
        /// AgrupacionesBAL from here, so this must run before them.
        /// </summary>
        private void LoadSettingsSatellite()
        {
            try
            {
                if (CurrentSatellite == xANC110012.SatelliteType.Guardata)
                {
                    CLS_GeneralConfigInfo Config = new CLS_GeneralConfigBAL().GetGeneralConfig();

                    // IdEspirit falls back to "0" when the configured value is null or empty; for
                    // example, "" becomes "0".
                    CurrentSettings = new xANC110012.GeneralSettings
                    {
                        SatelliteName = "GUARDATA",
                        IdEspirit = string.IsNullOrEmpty(Config.IDProyEspirit) ? "0" : Config.IDProyEspirit,
                        OutputNameFormat = Config.ExportNameFormat,
                        ImportEspirit = Config.ImportarEspirit,
                        ReportNamegComprobante = "GetComprobantes",
                        ReportNamegRecibos = "GetRecibos",
                        ShowTaxes = Config.MostrarImpuestos,
                        ShowTaxesDetail = Config.MostrarImpuestosDet,
                        ShowTaxesSum = Config.MostrarImpuestosSum,
                        FieldsMaestra = new CLS_gMaestraInfo.FieldNames(),
                        GruposBAL = new CLS_GruposComprobantesBAL(),
                        GruposNombresBAL = new CLS_GruposNombresBAL(),
                        m_gMaestraBAL = new CLS_gMaestraBAL(),
                        AgrupacionesBAL = new CLS_AgrupacionesBAL(),
                        ComprobanteBAL = new CLS_gComprobanteBAL(),
                        ReciboBAL = new CLS_ReciboBAL(),
                        TipoMigracion = Config.TipoMigracion
                    };


                    // Guardata sets BookId 98 here; the AuditaNET branch below sets 99.
                    BookId = 98;

                    AgrupacionesList = CurrentSettings.AgrupacionesBAL.GetEntityObjects();

                    // A null result is replaced by an empty list, so later code can enumerate
                    // AgrupacionesList without checking for null.
                    if (AgrupacionesList == null)
                        AgrupacionesList = new List<CLS_AgrupacionesInfo>();

                    var GuardataAssembly = CLS_AppExtAssemblyBookConfig.GetInstalledAssemblies(CONFIG);
                }

                if (CurrentSatellite == xANC110012.SatelliteType.AuditaNET)
                {
                    // May run off the UI thread, so the title change is marshalled. A title such
                    // as "Comprobantes" becomes "Comprobantes SAT".
                    if (InvokeRequired)
                        Invoke(new Action(() => Text = $"{Text} {"SAT"}"));
                    else
                        Text = $"{Text} {"SAT"}";

                    // AuditaNET reads its own configuration type. Its export name format comes
                    // from FormatOutputName instead of ExportNameFormat.
                    CLS_GeneralConfig_Info Config = new CLS_GeneralConfig_BAL().GetGeneralConfigInfo();

                    // Every business-layer object in this branch is the SAT variant, and the
                    // report names carry the "SAT" suffix.
                    CurrentSettings = new xANC110012.GeneralSettings
                    {
                        SatelliteName = "AUDITANET",
                        IdEspirit = string.IsNullOrEmpty(Config.IDProyEspirit) ? "0" : Config.IDProyEspirit,
                        OutputNameFormat = Config.FormatOutputName,
                        ImportEspirit = Config.ImportarEspirit,
                        ReportNamegComprobante = "GetComprobantesSAT",
                        ReportNamegRecibos = "GetRecibosSAT",
                        ShowTaxes = Config.MostrarImpuestos,
                        ShowTaxesDetail = Config.MostrarImpuestosDet,
                        ShowTaxesSum = Config.MostrarImpuestosSum,
                        FieldsMaestra = new CLS_gMaestraSATFieldNames(),
                        GruposBAL = new CLS_GruposComprobantesSAT_BAL(),
                        GruposNombresBAL = new CLS_GruposNombresSAT_BAL(),
                        m_gMaestraBAL = new CLS_gMaestraSAT_BAL(),
                        AgrupacionesBAL = new CLS_AgrupacionesSAT_BAL(),
                        ComprobanteBAL = new CLS_gComproanteSAT_BAL(),
                        ReciboBAL = new CLS_ReciboSAT_BAL(),
                        TipoMigracion = Config.TipoMigracion
                    };


                    BookId = 99;

                    AgrupacionesList = CurrentSettings.AgrupacionesBAL.GetEntityObjects();

                    if (AgrupacionesList == null)
                        AgrupacionesList = new List<CLS_AgrupacionesInfo>();
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"LoadSettingsSatellite: {ex.Message}", ex);
            }
        }

        /// <summary>
        /// Removes a quoted name from a comma-separated list. The patterns are tried in order:
        /// "'X'," for a first or middle item, ",'X'" for the last, and "'X'" for a lone item. For
        /// example, removing B from "'A','B','C'" gives "'A','C'"; removing C gives "'A','B'";
        /// removing A from "'A'" gives "". The quotes prevent matches on partial names.
        /// </summary>
        private string RemoveOrigen(string origenes, string origen)
        {
            if (origenes.Contains($"'{origen}',"))
                return origenes.Replace($"'{origen}',", string.Empty);
            else if (origenes.Contains($",'{origen}'"))
                return origenes.Replace($",'{origen}'", string.Empty);
            else if (origenes.Contains($"'{origen}'"))
                return origenes.Replace($"'{origen}'", string.Empty);
            else
                return origenes;
        }

        /// <summary>
        /// Adds an origin by name only if it is not yet listed, and marks it as not yet consulted.
        /// </summary>
        private void AddOrigen(string origen)
        {
            if (!OrigenesConsultados.Exists(x => x.Nombre == origen))
                OrigenesConsultados.Add(new OrigenStruct { Nombre = origen, Consultado = false });
        }

        /// <summary>
        /// Runs the summary query on a thread-pool task and reads the amount filters from inside
        /// it. The result is stored in dtdataResumenMensual and delivered through callback, not as
        /// the task's result.
        /// </summary>
        private Task SearchMonthlySummary(LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.CLS_gMaestraBAL gMaestraBAL, xANC110012.SatelliteType currentSatellite_, int Anio, string Mes,
            string Origen, string FechaTipo, string FCHFinal, string FCHInicial, string TipoComprobante, string Estatus, string RFCEmisor, string RFCReceptor, string UUID,
            string Serie, string Folio)
        => Task.Run(() =>
         {
             try
             {
                 System.Threading.Thread.Sleep(100);

                 // Uses the same Signo and Cantidad conversion as the export handlers, so the
                 // summary and the detail queries filter amounts the same way.
                 var Signo = searchFilters1.TotalComboBoxEdit.Text.ToString();
                 var Cantidad = Convert.ToDecimal(searchFilters1.CantidadTextEdit.Value).ToString();


                 // Fifteen parameters: the detail queries use the same keys plus the two paging
                 // entries.
                 Hashtable Parameters = new Hashtable {
                    { "@TIPOFECHA", FechaTipo },
                    { "@Anio", Anio },
                    { "@Mes", Mes },
                    { "@FHAINI", FCHInicial } ,
                    { "@FHAFIN", FCHFinal },
                    { "@Origen", Origen },
                    { "@Tipo", TipoComprobante },
                    { "@RFCEmisor", RFCEmisor },
                    { "@RFCReceptor", RFCReceptor },
                    { "@Estatus", Estatus },
                    { "@UUID", UUID },
                    { "@Serie", Serie },
                    { "@Folio", Folio },
                    { "@Signo", Signo },
                    { "@Cantidad", Cantidad } };

                 // The field is reset to an empty table first, so callback receives an empty table
                 // when no satellite branch matches.
                 dtdataResumenMensual = new DataTable();
                 if (CurrentSatellite.ToString() == "AuditaNET")
                 {
                     // The BAL passed in is CurrentSettings.m_gMaestraBAL, which the AuditaNET
                     // settings set to the SAT variant, so the SAT summary method applies here.
                     dtdataResumenMensual = gMaestraBAL.GetResumenMensualBusquedaAvanzadaMejoradaSAT(Parameters);
                 }
                 if (CurrentSatellite.ToString() == "Guardata")
                 {
                     dtdataResumenMensual = gMaestraBAL.GetResumenMensualBusquedaAvanzadaMejorada(Parameters);
                 }

                 // The "FINISHED" step carries the summary table in Obj to callback's listeners.
                 callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "FINISHED", Obj = dtdataResumenMensual });
             }
             catch (Exception ex)
             {
                 // The exception is shown through the UI-thread helper and not rethrown, so the
                 // returned task still completes normally for the awaiting handler.
                 MessageBoxShow(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
             }
         });
    }
}
