/*
 * Searches stored invoices (comprobantes) across the projects that have AuditaNET, shows them in a
 * DevExpress grid, and acts on the rows checked there. A search button checks the date range and
 * starts GetPaginas on a background thread through callback. Gotothepage fetches one page with
 * GetComprobantes, and lsttogrid turns the result list into the grid's DataTable. Toolbar handlers
 * point m_gMaestraBAL at the chosen project's database with ConnectionChange(true) and go back to
 * the system connection in their finally blocks. Handlers share the bEnableEvents flag, which
 * blocks reentry while one of them runs.
 */
#region Bibliotecas

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Base;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.MINETRA.WinForms.eBook;
using ListBox = System.Windows.Forms.ListBox;
using LORVAVEX.MINETRA.WinForms.Common;
using LORVAVEX.MINETRA.WinForms.Common.Classes;
using LORVAVEX.PROCNASA.BackgroundTask;
using System.Threading;
using DevExpress.XtraEditors;
using LORVAVEX.PROCNASA.Controls;
using System.Diagnostics;

#endregion

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC110014 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        #region Propiedades

        #endregion

        #region Metodos
        /// <summary>
        /// Turns the toolbar buttons and the paging panel back on after a search or page load. It
        /// is the counterpart of ControlsFalse, which the search and Gotothepage call before
        /// starting background work.
        /// </summary>
        void ControlsEnable()
        {
            VerXMLbarButtonItem.Enabled = true;
            VerPrintFormatBarButtonItem.Enabled = true;
            DownloadXMLbarButtonItem.Enabled = true;
            DownLoadPDFbarButtonItem.Enabled = true;
            btnValidarSat.Enabled = true;
            AgrupacionBarButtonItem.Enabled = true;
            CambiarañoBarButtonItem.Enabled = true;
            CancelarbarButtonItem.Enabled = true;
            ShowCancelledbarButtonItem.Enabled = true;
            ShowInfobarButtonItem.Enabled = true;
            ExpandbarButtonItem.Enabled = true;
            ColapsebarButtonItem.Enabled = true;
            FilterbarButtonItem.Enabled = true;
            SearchbarButtonItem.Enabled = true;
            ExportExcelbarButtonItem.Enabled = true;
            PrintPreviewbarButtonItem.Enabled = true;
            PaginadopanelControl.Enabled = true;

        }
        /// <summary>
        /// Loads one page of results using the current filter controls. AnioSpinEdit holds the
        /// start date and MonthComboBoxEdit the end date, both sent as yyyy/MM/dd text. Both RFC
        /// filters are upper-cased before the query.
        /// </summary>
        void Gotothepage(int Page, Boolean IsSearch = false)
        {
            try
            {
                string finicialNext = AnioSpinEdit.DateTime.ToString("yyyy/MM/dd");
                string ffinalNext = MonthComboBoxEdit.DateTime.ToString("yyyy/MM/dd");
                string OrigenNext = !string.IsNullOrEmpty(OrigencheckedComboBoxEdit.Text) ? OrigencheckedComboBoxEdit.Text : String.Empty;
                string RfcEmisorNext = RFCEMISORtextEdit.Text.ToString();
                string RFCReceptorNext = RFCRECEPTORtextEdit.Text.ToString();
                string FolioFiscalNext = FOLIOFISCALtextEdit.Text.ToString();
                // Page navigation disables the controls and runs the query on a background thread
                // through callback. The search path runs on the calling thread and always asks for
                // page 1, whatever Page says.
                if (!IsSearch)
                {
                    ControlsFalse();
                    callback.RunMethod(new Thread(new ThreadStart(() => GetComprobantes(finicialNext, ffinalNext, OrigenNext, RfcEmisorNext.ToUpper(), RFCReceptorNext.ToUpper(), FolioFiscalNext, Page))));
                }
                else if (IsSearch)
                {
                    GetComprobantes(finicialNext, ffinalNext, OrigenNext, RfcEmisorNext.ToUpper(), RFCReceptorNext.ToUpper(), FolioFiscalNext,1);
                }


            }
            catch (Exception error)
            {
                // Wraps the failure with the method name, the message and the stack trace, so the
                // caller sees where it came from.
                throw new Exception(string.Format("Gotothepage:{0}", error.Message + System.Environment.NewLine + error.StackTrace));
            }
        }
        /// <summary>
        /// Builds the grid's DataTable from the fetched invoices, one row per list item. Its column
        /// names match the grid's field names. An empty list leaves the grid with no data source.
        /// </summary>
        void lsttogrid(List<CLS_gMaestraInfo> m_gMaestraList)
        {

            DataTable dt_Proyects = new DataTable();
            dt_Proyects.Columns.Add("Origen", typeof(string));
            dt_Proyects.Columns.Add("ID", typeof(string));
            dt_Proyects.Columns.Add("RFCReceptor", typeof(string));
            dt_Proyects.Columns.Add("RazonSocialReceptor", typeof(string));
            dt_Proyects.Columns.Add("RFCEmisor", typeof(string));
            dt_Proyects.Columns.Add("RazonSocialEmisor", typeof(string));
            dt_Proyects.Columns.Add("FechaFacturacion", typeof(string));
            dt_Proyects.Columns.Add("FechaTimbrado", typeof(string));
            dt_Proyects.Columns.Add("UUID", typeof(string));
            dt_Proyects.Columns.Add("Serie", typeof(string));
            dt_Proyects.Columns.Add("Folio", typeof(string));
            dt_Proyects.Columns.Add("TipoComprobante", typeof(string));
            dt_Proyects.Columns.Add("Subtotal", typeof(double));
            dt_Proyects.Columns.Add("Descuento", typeof(double));
            dt_Proyects.Columns.Add("ImporteBase", typeof(double));
            dt_Proyects.Columns.Add("TotalImpuestosTrasladados", typeof(double));
            dt_Proyects.Columns.Add("TotalImpuestosRetenidos", typeof(double));
            dt_Proyects.Columns.Add("Total", typeof(double));
            dt_Proyects.Columns.Add("Moneda", typeof(string));
            dt_Proyects.Columns.Add("TipoCambio", typeof(string));
            dt_Proyects.Columns.Add("EstatusSAT", typeof(string));
            dt_Proyects.Columns.Add("FechaIniSAT", typeof(string));
            dt_Proyects.Columns.Add("FechaUltSAT", typeof(string));
            dt_Proyects.Columns.Add("MetodoDePago", typeof(string));
            dt_Proyects.Columns.Add("FormaDePago", typeof(string));
            dt_Proyects.Columns.Add("CondicionesDePago", typeof(string));
            dt_Proyects.Columns.Add("VersionCFDI", typeof(string));
            dt_Proyects.Columns.Add("IsValid", typeof(bool));
            dt_Proyects.Columns.Add("Cancelado", typeof(bool));
            dt_Proyects.Columns.Add("PeriodicidadPago", typeof(string));
            // The column order matters: ID is the second column (index 1), and
            // ImportGrid1View_CustomUnboundColumnData reads the invoice ID from ItemArray[1].
            dt_Proyects.Columns.Add("TipoNomina", typeof(string));//Se agrega Columanlla oculta Nomina Individual
            foreach (CLS_gMaestraInfo gD in m_gMaestraList)
            {
                DataRow dr = dt_Proyects.NewRow();
                // A failure while filling one row is swallowed. The row is still added, with any
                // fields that were not yet set left as DBNull, so one bad invoice does not stop
                // the whole list.
                try
                {
                    #region DATATABLE
                    dr["Origen"] = gD.Origen;
                    dr["ID"] = gD.ID;
                    dr["RFCReceptor"] = gD.RFCReceptor;
                    dr["RazonSocialReceptor"] = gD.RazonSocialReceptor;
                    dr["RFCEmisor"] = gD.RFCEmisor;
                    dr["RazonSocialEmisor"] = gD.RazonSocialEmisor;
                    dr["FechaFacturacion"] = gD.FechaFacturacion;
                    dr["FechaTimbrado"] = gD.FechaTimbrado;
                    dr["UUID"] = gD.uuid;
                    dr["Serie"] = gD.Serie;
                    dr["Folio"] = gD.Folio;
                    dr["TipoComprobante"] = gD.TipoComprobante;
                    dr["Subtotal"] = gD.Subtotal;
                    dr["Descuento"] = gD.Descuento;
                    // Taxable base is subtotal minus discount, for example 1000 - 100 = 900.
                    dr["ImporteBase"] = (gD.Subtotal - gD.Descuento);
                    // The tax totals are not stored fields. They are read from the raw XML
                    // attribute text with getvalue, and a missing or blank attribute gives 0.
                    dr["TotalImpuestosTrasladados"] = !string.IsNullOrWhiteSpace(getvalue(gD.XML, "TotalImpuestosTrasladados=")) ? Convert.ToDouble(getvalue(gD.XML, "TotalImpuestosTrasladados=")) : 0;
                    dr["TotalImpuestosRetenidos"] = !string.IsNullOrWhiteSpace(getvalue(gD.XML, "TotalImpuestosRetenidos=")) ? Convert.ToDouble(getvalue(gD.XML, "TotalImpuestosRetenidos=")) : 0;
                    dr["Total"] = gD.Total;
                    dr["Moneda"] = gD.Moneda;
                    dr["TipoCambio"] = gD.TipoDeCambio;
                    // If SAT never returned a status, the text is derived from the local Cancelado
                    // flag: true gives CANCELADO, false gives VIGENTE.
                    dr["EstatusSAT"] = string.IsNullOrWhiteSpace(gD.EstatusSAT) ? gD.Cancelado ? "CANCELADO" : "VIGENTE" : gD.EstatusSAT;//VALIDA NUEVO METODO PARA ESTATUS
                    dr["FechaIniSAT"] = gD.FechaIniSAT;//VALIDA NUEVO METODO PARA ESTATUS//20170213
                    dr["FechaUltSAT"] = gD.FechaUltSAT;//VALIDA NUEVO METODO PARA ESTATUS//20170213
                    // Version 3.3 and 4.0 invoices name the attribute MetodoPago, while other versions use
                    // MetodoDePago. FormaPago and FormaDePago below follow the same rule.
                    dr["MetodoDePago"] = (gD.VersionCFDI == "3.3" || gD.VersionCFDI == "4.0") ? getvalue(gD.XML, "MetodoPago=") : getvalue(gD.XML, "MetodoDePago=");//TRAE VALOR DE ATRIBUTO SEGUN PARAMETROS DE LECTURA ENVIADOS
                    dr["FormaDePago"] = (gD.VersionCFDI == "3.3" || gD.VersionCFDI == "4.0") ? getvalue(gD.XML, "FormaPago=") : getvalue(gD.XML, "FormaDePago=");//TRAE VALOR DE ATRIBUTO SEGUN PARAMETROS DE LECTURA ENVIADOS
                    dr["CondicionesDePago"] = getvalue(gD.XML, "CondicionesDePago=");//TRAE VALOR DE ATRIBUTO SEGUN PARAMETROS DE LECTURA ENVIADOS
                    dr["VersionCFDI"] = gD.VersionCFDI;
                    dr["IsValid"] = gD.IsValid;
                    dr["Cancelado"] = gD.Cancelado;
                    dr["PeriodicidadPago"] = gD.PeriodicidadPago;
                    dr["TipoNomina"] = gD.TipoNomina;//Se agrega Columanlla oculta Nomina Individual
                    #endregion DATATABLE

                }
                catch (Exception)
                {
                }
                dt_Proyects.Rows.Add(dr);
            }
            if (dt_Proyects != null && dt_Proyects.Rows.Count > 0)
            {

                this.ImportGrid2Control1.DataSource = dt_Proyects;
            }
            else
            {
                this.ImportGrid2Control1.DataSource = null;

            }
            // The wait form opened for the load is closed here, after the grid has its data.
            if (this.splashScreenManager1.IsSplashFormVisible) this.splashScreenManager1.CloseWaitForm();//Se actualiza UI del formulario que invoca el CRX
        }
        /// <summary>
        /// Fills the project checked combo from the AuditaNET project table. Each item's value is
        /// the EbookConnection string and its caption is PROJECTNAME. A null or empty table adds
        /// nothing.
        /// </summary>
        void GetProyectList()
        {
            projectsWithAuditaNET = CLS_Functions.GetProjectsWithAuditaNET();
            if (projectsWithAuditaNET != null && projectsWithAuditaNET.Rows.Count > 0)
            {
                CLS_VerifyProyectsBAL conexiones = new CLS_VerifyProyectsBAL();
                foreach (DataRow row in projectsWithAuditaNET.Rows)
                {
                    this.ProyectcheckedComboBoxEdit.Properties.Items.Add(row["EbookConnection"].ToString(), row["PROJECTNAME"].ToString());
                }

            }
        }
        /// <summary>
        /// Sets the connection that m_gMaestraBAL uses. With true, it takes the Conexion of the
        /// business in ListBusinesses whose RazonSocial equals the project label's text; when
        /// ListBusinesses is null or empty, the connection string stays empty. With false, it goes
        /// back to the global system connection. Handlers call true before reading and false in
        /// their finally block.
        /// </summary>
        void ConnectionChange(Boolean Ischange = false)
        {
            try
            {
                string conexion = string.Empty;
                if (Ischange)
                {
                    if (ListBusinesses != null && ListBusinesses.Count > 0)
                        conexion = ListBusinesses.Find(x => x.RazonSocial == this.ProyectolabelControl.Text).Conexion;
                    m_gMaestraBAL = new CLS_gMaestraSAT_BAL() { ConnectionString = conexion };
                }
                else
                {
                    m_gMaestraBAL = new CLS_gMaestraSAT_BAL() { ConnectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString };
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ConnectionChange:{0}", ex.Message));
            }
        }
        #endregion

        #region EVENTOS
        private void ctrL_GeneralAgrupaciones1_FocuserRowChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows money columns in en-US currency format with two decimals. CurrencyNegativePattern
        /// 14 is the "($ n)" form, so -1234.5 shows as ($ 1,234.50).
        /// </summary>
        private void ImportGrid1View_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            System.Globalization.CultureInfo ci = System.Globalization.CultureInfo.CreateSpecificCulture("en-US");
            System.Globalization.NumberFormatInfo nfi = (System.Globalization.NumberFormatInfo)ci.NumberFormat.Clone();

            nfi.CurrencyNegativePattern = 14;
            string txtValor = string.Format(nfi, "{0:c2}", e.Value);

            // Only Total, Subtotal and Iva get the currency text. Other columns keep their default
            // display.
            if (e.Column.FieldName == "Total" || e.Column.FieldName == "Subtotal" || e.Column.FieldName== "Iva")
                e.DisplayText = txtValor;

        }
        /// <summary>
        /// Runs only when no other guarded handler is active. The finally block always restores the
        /// flag, the cursor and the status message.
        /// </summary>
        private void xANC110010_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (bEnableEvents)
            {
                this.bEnableEvents = false;
                try
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;

                        SetProgramMessage("Guardando el layout del grid principal...");
                        LORVAVEX.MINETRA.WinForms.Common.Classes.CLS_xtraGridControl TempGridControl = new LORVAVEX.MINETRA.WinForms.Common.Classes.CLS_xtraGridControl();
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show(error.Message + System.Environment.NewLine + error.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                finally
                {
                    this.bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    this.SetProgramMessage("");
                }
            }
        }
        /// <summary>
        /// Sets up the form once. The check-mark selection helper is attached to ImportGrid1View
        /// before its CheckMarkSelection column is moved to the first position. Errors are shown to
        /// the user, and bEnableEvents is restored in finally.
        /// </summary>
        private void xANC110010_Load(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                this.bEnableEvents = false;
                #region Try / Catch
                try
                {
                    m_gMaestraBAL = new CLS_gMaestraSAT_BAL();
                    m_IsCancelledVisible = false;
                    IsSplashVisible = true;
                    SetProgramMessage("Cargando información");
                    TempGridCheckMarkSelection = new LORVAVEX.MINETRA.WinForms.Common.GridCheckMarksSelection(this.ImportGrid1View);
                    FormNameBarStaticItem.Caption = this.Name;
                    loadActualDate();
                    LORVAVEX.MINETRA.WinForms.Common.Classes.CLS_xtraGridControl TempGridControl = new LORVAVEX.MINETRA.WinForms.Common.Classes.CLS_xtraGridControl();
                    this.ImportGrid1View.BestFitColumns();
                    LoadUserPermissions();
                    ImportGrid1View.Columns["CheckMarkSelection"].VisibleIndex = 0;
                    // Two separate background callbacks are created: callback for search and page
                    // loads, and callback2 for the Excel export.
                    callback = new CLS_BackgroundCallBack();
                    callback.GralCallBack += new EventHandler<CLS_BackgroundResponse>(Callback_GralCallBack);

                    callback2 = new CLS_BackgroundCallBack();
                    callback2.GralCallBack += new EventHandler<CLS_BackgroundResponse>(Callback_GralCallBackExcel);

                    LoadingSplash = new CTRL_LoadingSplash(this);
                    //Set value for pagination
                    NumPag = 25000;
                    // All projects are checked by default, so a first search covers every project.
                    GetProyectList();
                    this.ProyectcheckedComboBoxEdit.CheckAll();

                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message + System.Environment.NewLine + error.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    bEnableEvents = true;
                    SetProgramMessage("");
                }
                #endregion
            }
        }

        /// <summary>
        /// Runs only on the first activation, because bStart is cleared before the guarded block.
        /// </summary>
        private void xANC110010_Activated(object sender, EventArgs e)
        {
            if (bStart)
            {
                bStart = false;
                if (bEnableEvents)
                {
                    this.bEnableEvents = false;
                    try
                    {
                    }
                    catch (Exception error)
                    {
                        MessageBox.Show(error.Message);
                    }
                    finally
                    {
                        this.bStart = false;
                        this.bEnableEvents = true;
                    }
                }
            }
        }
        /// <summary>
        /// Starts a new search only when no background query thread is alive. A click during a
        /// running query does nothing.
        /// </summary>
        private void SearchSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (callback.ThreadToRun == null || !callback.ThreadToRun.IsAlive)
                {
                    PagActuallabelControl.Text = "0";
                    UltimaPaglabelControl.Text = "0";

                    Application.DoEvents();

                    #region Validaciones
                    // The range needs both dates, a start year of 2011 or later, and a start date
                    // no later than the end date. A violation is shown in the message box below.
                    if ((AnioSpinEdit.EditValue == null) || (MonthComboBoxEdit.EditValue == null)) throw new Exception("Debe establecer un rango de fecha");
                    if (AnioSpinEdit.DateTime.Year < 2011) throw new Exception("Debe establecer un año superior al 2010");
                    if (AnioSpinEdit.DateTime > MonthComboBoxEdit.DateTime) throw new Exception("Fecha inicial no puede ser mayor a la final");
                    #endregion
                    // Clears the grid and keeps the range in LastDateInit and LastDateEnd before
                    // the new query starts.
                    this.ImportGrid2Control1.DataSource = null;
                    this.ImportGrid2Control1.RefreshDataSource();
                    LastDateInit = AnioSpinEdit.DateTime;
                    LastDateEnd = MonthComboBoxEdit.DateTime;
                    string finicial = AnioSpinEdit.DateTime.ToString("yyyy/MM/dd");
                    string ffinal = MonthComboBoxEdit.DateTime.ToString("yyyy/MM/dd");
                    m_gMaestraBAL = new CLS_gMaestraSAT_BAL();

                    string Origen = !string.IsNullOrEmpty(OrigencheckedComboBoxEdit.Text) ? OrigencheckedComboBoxEdit.Text : String.Empty;
                    string RfcEmisor = RFCEMISORtextEdit.Text.ToString();
                    string RFCReceptor = RFCRECEPTORtextEdit.Text.ToString();
                    string FolioFiscal = FOLIOFISCALtextEdit.Text.ToString();
                    ControlsFalse();
                    // With no projects in the combo, no query is started.
                    if (ProyectcheckedComboBoxEdit.Properties.Items.Count > 0)
                    {
                        // An empty project selection is treated as all projects. The combo text,
                        // which lists the checked items, is passed to GetPaginas as the project
                        // filter.
                        if (string.IsNullOrEmpty(ProyectcheckedComboBoxEdit.Text)) ProyectcheckedComboBoxEdit.CheckAll();
                        string Proyecto = ProyectcheckedComboBoxEdit.Text;
                        callback.RunMethod(new Thread(new ThreadStart(() => GetPaginas(finicial, ffinal, Origen, RfcEmisor, RFCReceptor, FolioFiscal, Proyecto))));

                    }


                }
            }
            catch (Exception error)
            {

                MessageBox.Show(error.Message + System.Environment.NewLine + error.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Checks every invoice in m_gMaestraList against SAT and saves the result for each one.
        /// Invoices already marked CANCELADO are counted as cancelled without a SAT query. Each
        /// record gets its new status and today's date in FechaUltSAT, and is saved with
        /// UpdateStatus one at a time. The counts are then shown to the user.
        /// </summary>
        public void ValidatedInSAT()
        {
            CLS_gMaestraSAT_DAL temp = new CLS_gMaestraSAT_DAL();
            CLS_ComprobanteBAL comprobanteBAL = new CLS_ComprobanteBAL();

            int cancelados = 0;
            int vigentes = 0;
            int noEncontrados = 0;

            try
            {
                if (m_gMaestraList.Count == 0)
                {
                    MessageBox.Show("No se encontraron facturas para validar.");
                    return;
                }
                if (m_gMaestraList.Count > 0)
                {
                    for (int i = 0; i <= m_gMaestraList.Count - 1; i++)
                    {
                        // The wait form is reopened if needed and shows progress such as
                        // "Validando: 3 de 40". DoEvents lets it repaint during the synchronous
                        // loop.
                        if (!this.splashScreenManager1.IsSplashFormVisible) this.splashScreenManager1.ShowWaitForm();
                        this.splashScreenManager1.SetWaitFormDescription(string.Format("Validando: {0} de {1}", (i + 1).ToString(), m_gMaestraList.Count.ToString()));
                        Application.DoEvents();
                        string valicacionSAT = m_gMaestraList[i].EstatusSAT;
                        if (m_gMaestraList[i].EstatusSAT != "CANCELADO")
                        {
                            valicacionSAT = comprobanteBAL.EstatusAnteSAT(m_gMaestraList[i].RFCEmisor, m_gMaestraList[i].RFCReceptor, Convert.ToDouble(m_gMaestraList[i].Total), m_gMaestraList[i].uuid);
                        }
                        // Any answer other than VIGENTE or CANCELADO, including an empty one, is
                        // counted as not found. That answer is still saved as the status.
                        if (valicacionSAT == "VIGENTE")
                        {
                            vigentes++;
                        }
                        else if (valicacionSAT == "CANCELADO")
                        {
                            cancelados++;
                        }
                        else
                        {
                            noEncontrados++;
                        }
                        m_gMaestraList[i].EstatusSAT = valicacionSAT;
                        m_gMaestraList[i].FechaUltSAT = DateTime.Now.ToShortDateString();
                        temp.UpdateStatus(m_gMaestraList[i]);

                    }
                    if (this.splashScreenManager1.IsSplashFormVisible) this.splashScreenManager1.CloseWaitForm();
                    string mensaje = "El proceso de valicación ha finalizado, se encontraron: " + System.Environment.NewLine;
                    mensaje += vigentes.ToString() + " comprobantes vigentes en SAT." + System.Environment.NewLine;
                    mensaje += cancelados.ToString() + " comprobantes cancelados en SAT." + System.Environment.NewLine;
                    mensaje += noEncontrados.ToString() + " comprobantes NO encontrados en el SAT." + System.Environment.NewLine;
                    mensaje += "Los comprobantes han sido actualizados en base a la información del SAT, de la siguiente manera: " + System.Environment.NewLine;
                    mensaje += cancelados.ToString() + " comprobantes cancelados en SAT." + System.Environment.NewLine;
                    mensaje += cancelados.ToString() + " comprobantes cancelados en el Sistema." + System.Environment.NewLine;
                    MessageBox.Show(mensaje, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                resizeColumn();
            }
            catch (Exception error)
            {
                // Only the message is kept when wrapping; the original stack trace is dropped.
                throw new Exception(string.Format("ValidatedInSAT: {0}", error.Message));
            }
        }
        /// <summary>
        /// Reads an attribute value from raw XML text without parsing it. The param is matched
        /// case-insensitively, and the text between the next pair of double quotes is returned. For
        /// example, with param Moneda= on ...Moneda="MXN"..., p1 points just past the first quote,
        /// p2 is 3, and MXN is returned. Null, blank XML or a missing param gives an empty string.
        /// </summary>
        public string getvalue(string xml, string param) {
            if (xml == null || xml.Trim() == "") { return ""; }
            int index = xml.ToUpper().IndexOf(param.ToUpper());
            if (index < 0) { return ""; }
            string getfrom = xml.Substring(index);
            int p1 = (getfrom.IndexOf("\"") + 1);
            getfrom = getfrom.Substring(p1);
            int p2 = (getfrom.IndexOf("\""));
            return xml.Substring(index + p1, p2);
        }

        /// <summary>
        /// Opens the XML viewer for exactly one checked row. The record is read from the selected
        /// project's database, and its XML is loaded in a separate call.
        /// </summary>
        private void VerXMLbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.bEnableEvents)
            {
                this.bEnableEvents = false;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    #region INICIA
                    ConnectionChange(true);
                    // Exactly one row must be checked, and not through select-all. Any other
                    // selection shows the "only one XML" message instead.
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount == 1 && !TempGridCheckMarkSelection.IsSelectedAll)
                    {
                        using (xANV100010 formReport = new xANV100010())
                        {
                            CLS_gMaestraInfo gInfo = m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(0)).Row["ID"]));

                            gInfo.XML = m_gMaestraBAL.GetXML(gInfo.ID);
                            // A record with no stored XML is reported to the user, and the viewer
                            // does not open.
                            if (string.IsNullOrEmpty(gInfo.XML) || string.Compare(gInfo.XML.Trim(), string.Empty, true) == 0) throw new Exception("El registro seleccionado no contiene el XML. Algunas ocaciones el SAT no regresa el XML verique el UUID seleccionado en el portal de contribuyente del SAT.");
                            formReport.gMaestraInfo = gInfo;
                            formReport.ShowDialog();
                        }
                    }
                    else
                    {
                        throw new Exception("Solo debe seleccionar un xml para poder visualizarlo.");
                    }

                    resizeColumn();
                    #endregion

                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message + System.Environment.NewLine + error.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    this.bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    // The finally block clears the check marks and switches back to the system
                    // connection, whether or not the viewer opened.
                    TempGridCheckMarkSelection.ClearSelection();
                    ConnectionChange(false);
                }
            }
        }
        #endregion
        #region EVENTOS

        /// <summary>
        /// A change of the focused row in the grouping control clears the result grid, so it never
        /// shows rows from the old grouping.
        /// </summary>
        private void ctrL_GeneralAgrupacion1_FocuserRowChanged(object sender, EventArgs e)
        {
            try
            {
                this.ImportGrid2Control1.DataSource = null;
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message + System.Environment.NewLine + error.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        #endregion Eventos

        /// <summary>
        /// Fills the unbound tax columns named in columnasNuevas. For each cell, the first row of
        /// dtFacturasImpuestos with the row's ID and IMP equal to the column's field name gives the
        /// IMPORTE. For example, ID 57 and column IVA give the filter ID=57 AND IMP='IVA'. When
        /// nothing matches, the cell keeps no value.
        /// </summary>
        private void ImportGrid1View_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (columnasNuevas.Contains(e.Column.FieldName))
            {
                if (e.IsGetData)
                {

                    if (((DataRowView)e.Row).Row.ItemArray != null && ((DataRowView)e.Row).Row.ItemArray.Length > 0)
                    {
                        if (dtFacturasImpuestos != null && dtFacturasImpuestos.Rows.Count > 0)
                        {
                            DataRow[] dr = dtFacturasImpuestos.Select(string.Format("ID={0} AND IMP='{1}'", ((DataRowView)e.Row).Row.ItemArray[1], e.Column.FieldName.Trim()));
                            if (dr.Length > 0)
                            {
                                double valor = Convert.ToDouble(dr[0]["IMPORTE"].ToString());

                                e.Value = valor;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts an amount with the invoice's exchange rate and gives it a sign from origin and
        /// invoice type. Amounts already converted to MXN are returned unchanged.
        /// </summary>
        private double ToCurrency(double _value, CLS_gMaestraInfo _gInfo)
        {
            if (_gInfo.SeConvirtioMXN) return _value;

            // Keeps TipoDeCambio only when it is not 0, 1, 10, 100 or 1000 and the trimmed,
            // upper-cased Moneda is null or not in MonedasList; otherwise the rate becomes 1. For
            // example, a rate of 100 becomes 1, while 17.2 with a null currency stays 17.2. This
            // assignment also changes the _gInfo object passed in.
            _gInfo.TipoDeCambio = !(_gInfo.TipoDeCambio != 0 && _gInfo.TipoDeCambio != 1 && _gInfo.TipoDeCambio != 10 && _gInfo.TipoDeCambio != 100 && _gInfo.TipoDeCambio != 1000 && (_gInfo.Moneda == null || !MonedasList.Contains(_gInfo.Moneda.Trim().ToUpper()))) ? 1 : _gInfo.TipoDeCambio;

            // Client income and supplier expense stay positive, and payroll expense is made
            // negative. Every other case ends up negative: with rate 2, 50 gives -100 and -50
            // gives -100.
            if ((string.Equals(_gInfo.Origen.Trim(), "Clientes".Trim()) && string.Equals(_gInfo.TipoComprobante, "ingreso")) || (string.Equals(_gInfo.Origen.Trim(), "Proveedores".Trim()) && string.Equals(_gInfo.TipoComprobante, "egreso")))
                _value = _value * _gInfo.TipoDeCambio;
            else if (string.Compare(_gInfo.Origen.Trim(), "Recibos de Nómina".Trim(),true)==0 && String.Compare(_gInfo.TipoComprobante, "egreso",true)==0)
                _value = _value * _gInfo.TipoDeCambio * -1;
            else
                _value = _value < 0 ? _value * _gInfo.TipoDeCambio : _value * _gInfo.TipoDeCambio * -1;

            return _value;
        }

        /// <summary>
        /// Prints the formats of all checked rows as a single report. The report is chosen from the
        /// first checked row's origin: payroll receipts use GetRecibosSAT, and everything else uses
        /// GetComprobantesSAT.
        /// </summary>
        private void VerPrintFormatBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.bEnableEvents)
            {
                this.bEnableEvents = false;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    if (TempGridCheckMarkSelection != null && TempGridCheckMarkSelection.SelectedCount > 0)
                    {
                        ConnectionChange(true);
                        CLS_gMaestraInfo gInfo = m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(0)).Row["ID"]));
                        CLS_ReportBAL ReportBAL = new CLS_ReportBAL();
                        CLS_ReportInfo ReportInfo;

                        #region Spesific reports for the CRX
                        if (string.Equals(gInfo.Origen.Trim(), "Recibos de Nómina".Trim()))
                        {
                            ReportInfo = ReportBAL.GetReport("GetRecibosSAT");
                        }
                        else
                        {
                            ReportInfo = ReportBAL.GetReport("GetComprobantesSAT");
                        }

                        #endregion

                        if (ReportInfo == null)
                        {
                            throw new Exception("No se ha encontrado el reporte.");
                        }
                        ArrayList value = new ArrayList();
                        string valores = string.Empty;
                        CLS_QRCodeBAL qrCodeBAL = new CLS_QRCodeBAL();
                        CLS_gComprobanteInfo gComprobanteInfo;
                        int BackGroundProcessID = 99;
                        CLS_gComproanteSAT_BAL gComprobanteBAL = new CLS_gComproanteSAT_BAL();

                        // Builds a comma-separated list of IDs, such as 12,15,20, and stores a QR
                        // code under process ID 99 for each row that has comprobante data. This
                        // must happen before the report runs, because the report reads from it.
                        for (int i = 0; i < TempGridCheckMarkSelection.SelectedCount; i++)
                        {

                            gInfo = m_gMaestraBAL.GetEntityObjects(Convert.ToInt32(((DataRowView)TempGridCheckMarkSelection.GetSelectedRow(i)).Row["ID"]));

                            if (String.IsNullOrEmpty(valores))
                            {
                                valores = gInfo.ID.ToString();
                            }
                            else
                            {
                                valores = string.Format("{0},{1}", valores, gInfo.ID);
                            }

                            gComprobanteInfo = gComprobanteBAL.GetEntityObject(gInfo.ID);
                            if (gComprobanteInfo != null)
                                qrCodeBAL.BuildAndInsertQRCode(BackGroundProcessID, gInfo.ID, gInfo.Total, gInfo.TipoDeCambio, gInfo.VersionCFDI, gComprobanteInfo.SelloCFD, gInfo.RFCEmisor, gInfo.RFCReceptor, gInfo.uuid, 2);
                        }

                        // The ID list is passed to the report as its only parameter value. The
                        // report always runs against the system connection string.
                        value.Add(valores);

                        CLS_Report LocalBLL = new CLS_Report();
                        LocalBLL.connectionString = LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                        LocalBLL.PerformReport(ReportInfo.Id, value, 0);

                        // Removes the temporary QR codes stored for this process ID and ID list
                        // once the report has been produced.
                        qrCodeBAL.DeleteQRCode(BackGroundProcessID, valores);
                    }
                    resizeColumn();
                    TempGridCheckMarkSelection.ClearSelection();
                }
                catch (Exception error)
                {
                    MessageBox.Show(error.Message + System.Environment.NewLine + error.StackTrace, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                finally
                {
                    this.bEnableEvents = true;
                    this.Cursor = Cursors.Default;
                    ConnectionChange(false);
                }
            }
        }
    }
    #region Clases propias
    #endregion
}
