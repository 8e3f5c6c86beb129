/*
 * Menu and command handlers of CLS_Execute that open the paper, SAT download and import-result
 * forms, most of them as modal dialogs created fresh on each call. The SAT process handlers turn a
 * positional string parameter list into a new static CLS_SATProcess.CurrentSettings object (date
 * window, save flags, options) and set it before handing the form to performForm.
 * PerformRetryImport instead reuses a stored process record as those settings and picks the form
 * from its retry values. PerformShowImportResults either shows the download summary or, when the
 * general configuration turns it off, removes the session's temporary rows unless they are still
 * needed for a retry. ParentForm must be assigned before PerformSATProcessValidarSAT, which uses
 * it as the owner of the wait screen.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Paper;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATProcess;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.eBOOK;
using LORVAVEX.MINETRA.WinForms.Estuder.Forms;
using LORVAVEX.PROCNASA.Controls;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : CLS_BaseWinFormsExecute
    {


        /// <summary>
        /// Owner form passed to the DevExpress SplashScreenManager in PerformSATProcessValidarSAT;
        /// it is read only there, so it has to be set before that call.
        /// </summary>
        public Form ParentForm { get; set; }
        CTRL_LoadingSplash LoadingSplash;


        /// <summary>
        /// Muestra la configuración de paper
        /// </summary>
        private void PerformMenuConfPaper()
        {
            xANP100011 frmConf = new xANP100011();

            // ShowDialog blocks until the user closes the form, so the handler returns only after
            // the configuration window is gone.
            frmConf.ShowDialog();
        }

        /// <summary>
        /// Muestra los reportes de paper
        /// </summary>
        private void PerformMenuReportesPaper()
        {
            xANP100012 frmRepotesPaper = new xANP100012();

            frmRepotesPaper.ShowDialog();
        }

        /// <summary>
        /// Muestra los filtros guardados de paper
        /// </summary>
        private void PerformMenuFiltrosPaper()
        {
            xANP100013 frmFilters = new xANP100013();

            frmFilters.ShowDialog();
        }

        /// <summary>
        /// Muestra el formulario de importación B2B
        /// </summary>
        private void PerformMenuImportacionB2BPaper(string importacionAutomatica)
        {
            xANP100014 frmImportB2B = new xANP100014();

            // Only the exact string "1" selects the automatic start; null, empty or any other
            // value falls through to the interactive branch.
            if (importacionAutomatica == "1")
            {
                frmImportB2B.InicioAutomatico = true;
                // Non-modal Show returns at once, so the automatic import keeps running in its own
                // window while the caller continues.
                frmImportB2B.Show();
            }
            else
            {
                frmImportB2B.InicioAutomatico = false;
                // Interactive mode blocks on ShowDialog until the user closes the import form.
                frmImportB2B.ShowDialog();
            }

        }

        /// <summary>
        /// Muestra el formulario de Verificación
        /// </summary>
        public void PerformBookVerificationPaper()
        {
            CoreFoundation.eBOOK.DataLayer.CLS_MAESTRA bookSat = new CoreFoundation.eBOOK.DataLayer.CLS_MAESTRA();
            // An empty or null header table name for "gMaestraSAT" is taken as the product not
            // being installed, and the check stops before asking the user anything.
            var tbAuditaNet = bookSat.GetHeaderTableName("gMaestraSAT");

            if (string.IsNullOrEmpty(tbAuditaNet))
            {
                MessageBox.Show("No se Encuentra Auditanet Instalado", "Auditanet", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var result = MessageBox.Show("¿Confirma que desea ejecutar el proceso de verificación de tabla?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
                return;

            ChkPaper chkPaper = new ChkPaper();
            // The progress form is built over chkPaper.ProgressTable before the work starts and is
            // shown non-modally, so it stays visible while ExecuteAssemblyBookStructure runs on
            // the same call; the using block disposes it even if that call throws.
            using (xFrmProgress paperProgress = new xFrmProgress(chkPaper.ProgressTable))
            {
                paperProgress.Show();
                chkPaper.ExecuteAssemblyBookStructure();
                paperProgress.Close();
                // The success message appears only when ExecuteAssemblyBookStructure returns
                // without an exception; an exception leaves this method without a message.
                MessageBox.Show("Proceso de verificación terminado correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Muestra el formulario de confirmación automática de solicitudes
        /// </summary>
        public void PerformConfAutomatica()
        {
            xANP100015 frmConfAO = new xANP100015();

            frmConfAO.ShowDialog();
        }

        /// <summary>
        /// Muestra los filtros guardados de paper -NUEVOS-
        /// </summary>
        public void PerformFitrosNuevos()
        {
            xANP100016 frmFilters = new xANP100016();

            frmFilters.ShowDialog();
        }

        /// <summary>
        /// Muestra el formulario de Excel
        /// </summary>
        public void PerformMenuImportarExcelPaper()
        {
            xANP100018 frmExcel = new xANP100018();

            frmExcel.ShowDialog();
        }

        /// <summary>
        /// Muestra la nomina por trabajador o solicitudes
        /// </summary>
        public void PerformNominaXTrabajador(string RFC)
        {
            try
            {
                CLS_PermissionBAL permissionBAL = new CLS_PermissionBAL();
                PROCNASA.Classes.CLS_PERMISOS permission = permissionBAL.GetUserPermissionsOverAuditaNet();
                // A null permission object ends the method silently, with neither the subset nor a
                // warning shown.
                if (permission != null)
                {
                    // Both entries 2 and 3 of the permission object must be true; if either is
                    // false the user gets the warning instead of the payroll subset.
                    if (permission[2] && permission[3])
                    {
                        this.PerformSubset(RFC);
                    }
                    else
                    {
                        MessageBox.Show("No tiene los permisos para visualizar las nóminas de los trabajadores.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure while reading permissions or running the subset is shown with the
                // method name as prefix instead of being rethrown.
                MessageBox.Show(string.Format("PerformNominaXTrabajador: {0}", ex.Message));
            }
        }

        private void PerformSubset(string rfc)
        {
            CLS_EmployeeSAT_BAL pBusinessLayer = new CLS_EmployeeSAT_BAL();
            // The report is prepared for the given RFC before the subset runs, so the subset built
            // from it works on that worker's data.
            pBusinessLayer.GetOrCreateReportNominaXTrabajador(rfc);

            CLS_Subset clsSubset = new CLS_Subset();
            // Runs the default payroll subset by its Id with an empty parameter table; GetOrCreate
            // means the subset is created on first use and reused afterwards.
            clsSubset.PerformSubSet(pBusinessLayer.GetOrCreateDefaultSubsetNominaXTrabajador().Id, new System.Collections.Hashtable(), true);
            // Called again with an empty string once PerformSubSet returns, leaving the report no
            // longer tied to the RFC just shown.
            pBusinessLayer.GetOrCreateReportNominaXTrabajador("");
        }

        /// <summary>
        /// Asigna claves automáticas a los productos sin clasificar
        /// </summary>
        private void PerformAsignarClavesProductosSinClasificar()
        {
            DialogResult dr = MessageBox.Show("Este proceso asignará claves automáticas a los productos sin clasificar, por lo tanto también los conceptos de los comprobantes serán afectados. ¿Desea Continuar?", "Confirmar", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            // Any answer other than Yes, including closing the box, leaves the products untouched.
            if (dr == DialogResult.Yes)
            {
                CLS_gMaestraSAT_BAL pgMaestraSATBAL = new CLS_gMaestraSAT_BAL();
                // SetCodesToProducts reports success as a boolean; both outcomes use the
                // Information icon and only the text differs.
                if (pgMaestraSATBAL.SetCodesToProducts())
                    MessageBox.Show("Proceso terminado correctamente", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Proceso con errores", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Permite abrir un proyecto y actualizar a link
        /// </summary>
        private void ExecuteProjectSwitchForm()
        {
            xESP110011 frmProjectSwitch = new xESP110011();
            CoreFoundation.Chk_Net.BusinessLayer.CLS_Project ChkNetProject = new CoreFoundation.Chk_Net.BusinessLayer.CLS_Project();
            CoreFoundation.Chk_Net.BusinessLayer.CLS_LicenseServiceProxy pLicenseService = new CoreFoundation.Chk_Net.BusinessLayer.CLS_LicenseServiceProxy();
            CoreFoundation.CHK_NET.EntityObjects.CLS_ProjectInfo pProjectInfo = new CoreFoundation.CHK_NET.EntityObjects.CLS_ProjectInfo();
            try
            {
                // The project list is loaded from the stored project data before the dialog opens,
                // so the user picks from what DeserializeProjects returns.
                frmProjectSwitch.Projects = ChkNetProject.DeserializeProjects();

                if (frmProjectSwitch.ShowDialog() == DialogResult.OK)
                {
                    if (frmProjectSwitch.SelectedProject != null)
                    {

                        // Connection strings for the chosen project are obtained first, and
                        // nothing is switched unless VerifyConnectionToProjectDatabases then
                        // succeeds; a failed check ends the method with no message.
                        PROCNASA.BusinessLayer.CLS_Config99 conection_string = ChkNetProject.GetConnectionStringsObject(frmProjectSwitch.SelectedProject);

                        if (ChkNetProject.VerifyConnectionToProjectDatabases(frmProjectSwitch.SelectedProject))
                        {

                            CoreFoundation.Estuder.BusinessLayer.CLS_ProductInfo estuderProduct = new CoreFoundation.Estuder.BusinessLayer.CLS_ProductInfo();
                            estuderProduct.ConnectionString = conection_string.EstuderConnectionString;
                            CoreFoundation.Estuder.EntityObjects.CLS_ProductInfo product = estuderProduct.GetEntityObject();

                            int id = frmProjectSwitch.SelectedProject.Id;

                            // The schema is loaded, then saved and read back, before the three
                            // CONN_STRING properties are copied from the System, Pass and Estuder
                            // connection strings.
                            conection_string.LoadXMLSchema();
                            conection_string.Save();
                            conection_string.Read();

                            conection_string.CONN_STRING_BOOK = conection_string.SystemConnectionString;
                            conection_string.CONN_STRING_PASS = conection_string.PassConnectionString;
                            conection_string.CONN_STRING_SIST = conection_string.EstuderConnectionString;

                            pProjectInfo = frmProjectSwitch.SelectedProject;
                            MessageBox.Show("Proyecto seleccionado correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            CoreFoundation.CHK_NET.EntityObjects.CLS_LicenseInfo pLicenseInfo = pLicenseService.GetLicense(PROCNASA.GLOBAL.CONFIG.LicenseSerial);
                        }

                    }
                }

            }
            catch
            {
                // Any exception in the whole switch, from deserialising to the license lookup,
                // ends in this one generic message.
                MessageBox.Show("error", "");
            }
        }

        /// <summary>
        /// Valida los comprobantes XML del SAT del periodo indicado
        /// </summary>
        public void PerformSATProcessValidarSAT(int anio, int mes = 0)
        {
            // The wait screen is created with ParentForm as owner and handed to the business layer
            // before ValidarXMLSAT runs, so the validation can show and close it itself.
            SplashScreenManager pSplashScreenManager = new SplashScreenManager(ParentForm, typeof(WaitForm1), false, false);
            CLS_SATProcess_BAL SATProcess = new CLS_SATProcess_BAL();
            SATProcess.LoadingSplash = pSplashScreenManager;
            // mes defaults to 0 when the caller passes only the year.
            SATProcess.ValidarXMLSAT(anio, mes);
        }

        /// <summary>
        /// Muestra las plantillas de paper
        /// </summary>
        public void PerformPlantillasPaper()
        {
            xANP100019 frmTemplates = new xANP100019();

            frmTemplates.ShowDialog();
        }

        /// <summary>
        /// Ejecuta el proceso de actualización.
        /// </summary>
        public void PerformUpdatePaymentId()
        {
            try
            {
                CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL reportBAL = new CoreFoundation.eBook.BusinessLayer.CLS_ReportBAL();
                CoreFoundation.eBook.EntityObjects.CLS_ReportInfo reporteActualizarId = reportBAL.GetReport("AuditaNet_ActualizarIdPago");

                // A missing report, or one whose Id is zero or negative, ends the update silently
                // without any message.
                if (reporteActualizarId == null) { return; }
                if (reporteActualizarId.Id <= 0) { return; }

                LORVAVEX.MINETRA.WinForms.eBook.CLS_Report reportForm = new LORVAVEX.MINETRA.WinForms.eBook.CLS_Report();
                // The report runs against the global system connection string, not the one of the
                // current project object.
                reportForm.connectionString = PROCNASA.GLOBAL.CONFIG.SystemConnectionString;
                reportForm.PerformReport(reporteActualizarId.Id, 0);

            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("PerformUpdatePaymentId:{0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Muestra el reporte de resultados
        /// </summary>
        public void PerformReporteResultados()
        {
            xANR130010 frmRR = new xANR130010();

            frmRR.ShowDialog();
        }

        /// <summary>
        /// Muestra el resumen de descarga desde el paper
        /// </summary>
        public void PerformShowImportResults(int SessionId, int IsAutoImport)
        {
            // When the summary is disabled in the general configuration, the session's temporary
            // rows are cleaned up here instead and no form is created.
            if (!this.AllowShowReport())
            {
                this.ResumenDescargaDisposeTables(SessionId);
                return;
            }

            using (xANR120011 frmImportResult = new xANR120011())
            {
                frmImportResult.Text = "RESUMEN DE LA DESCARGA";
                // The results are loaded into the form before the mode is checked, so in automatic
                // mode they are loaded and the form is then disposed by using without ever being
                // shown.
                frmImportResult.ShowImportedResults(SessionId);

                // Only IsAutoImport equal to 0 shows the summary; any other value, such as 1,
                // skips the dialog.
                if (IsAutoImport == 0)
                    frmImportResult.ShowDialog();
            }
        }

        /// <summary>
        /// Permite conocer si la consulta esta habilitada para visualizar el reporte
        /// de resultados al finalizar el paper
        /// </summary>
        /// <returns></returns>
        private bool AllowShowReport()
        {
            try
            {
                CLS_GeneralConfig_BAL pBusinessLayer = new CLS_GeneralConfig_BAL();
                CLS_GeneralConfig_Info info = pBusinessLayer.GetGeneralConfigInfo();
                // A null configuration, or VisualizarResumen set to false, hides the summary.
                return (info != null && info.VisualizarResumen);
            }
            catch
            {
                // Any error reading the configuration also hides the summary, so a broken
                // configuration leads to the cleanup path.
                return false;
            }
        }

        /// <summary>
        /// Borra los registros temporales de las tablas Expediente y movDoctoEstado
        /// en caso de que no sean necesarios borrar las tablas persistentes
        /// </summary>
        /// <param name="SessionId"></param>
        private void ResumenDescargaDisposeTables(int SessionId)
        {
            try
            {
                CLS_RegistroComprobantesDescargados_DAL pBusinessLayer = new CLS_RegistroComprobantesDescargados_DAL();
                DataTable dtResults = pBusinessLayer.GetReportResults(SessionId);

                // Starts as false, so the tables are removed unless the checks below find retries
                // still pending.
                bool notDispose = false;

                // A null or empty result leaves notDispose false and the tables are removed.
                if (dtResults != null && dtResults.Rows.Count > 0)
                {
                    try
                    {
                        // Only the first row is checked, and only when its Comments column is not
                        // empty; an empty Comments value means the tables are removed.
                        if (!string.IsNullOrEmpty(dtResults.Rows[0]["Comments"].ToString()))
                        {
                            // Equals(true) is true only for a boxed boolean true, so DBNull or any
                            // non-boolean value counts as false here.
                            bool SaveInvoice = (dtResults.Rows[0]["SaveInvoice"].Equals(true) ? true : false);
                            bool SaveReceived = (dtResults.Rows[0]["SaveReceived"].Equals(true) ? true : false);

                            int RetryImport = Convert.ToInt32(dtResults.Rows[0]["RetryImport"]);
                            int RetryImportReceived = Convert.ToInt32(dtResults.Rows[0]["RetryImportReceived"]);

                            // Same rule PerformRetryImport uses to allow a retry: the tables are
                            // kept if issued invoices were saved with RetryImport above zero, or
                            // received ones with RetryImportReceived above zero. Example:
                            // SaveInvoice true and RetryImport 2 keeps them; SaveInvoice false
                            // with RetryImport 2 does not.
                            if (SaveInvoice && RetryImport > 0)
                                notDispose = true;

                            if (SaveReceived && RetryImportReceived > 0)
                                notDispose = true;

                        }
                    }
                    catch
                    {
                    }
                }

                if (!notDispose)
                {
                    CLS_RegistroComprobantesDescargados_DAL pbusinessLayer2 = new CLS_RegistroComprobantesDescargados_DAL();
                    // A new DAL instance removes the session's temporary rows; any error in the
                    // lookup or the removal is swallowed by the outer catch.
                    pbusinessLayer2.DisposeTables(SessionId);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Muestra el resumen de descarga desde la reanudacion de descarga de facturas canceladas
        /// </summary>
        public void PerformShowCancelledResults(string Stadistics)
        {
            using (xANR120011 frmImportResult = new xANR120011())
            {
                frmImportResult.Text = "RESUMEN DE LA DESCARGA";
                // Unlike the session variant, the statistics string is passed in by the caller and
                // the dialog is always shown.
                frmImportResult.ShowResults(Stadistics);


                frmImportResult.ShowDialog();
            }
        }

        /// <summary>
        /// Muestra el resumen de descarga desde el Book
        /// </summary>
        public void PerformShowImportResultsFromBook(int folio)
        {
            using (xANR120011 frmImportResult = new xANR120011())
            {
                frmImportResult.Text = "RESUMEN DE LA DESCARGA";

                // Results are looked up by the folio passed in rather than by a download session,
                // and the dialog is always shown.
                frmImportResult.ShowImportedResultsFromBook(folio);
                frmImportResult.ShowDialog();
            }
        }

        /// <summary>
        /// Muestra el subset de Bitacora
        /// </summary>
        private void PerformBitacoraDescargas()
        {
            CLS_ResultSATProcess_BAL pIBusinessLayer = new CLS_ResultSATProcess_BAL();
            CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetInfo subset = pIBusinessLayer.GetOrCreateDefaultSubset();

            CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet clsSubsetBAL = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_SubSet();

            // The process list is loaded only when the subset came back without one; a list
            // already present is kept as is.
            if (subset.Processes == null)
                subset.Processes = clsSubsetBAL.GetSubsetProcessList(subset.Id);

            CLS_Subset clsSubset = new CLS_Subset();
            // The subset is run by Id with an empty parameter table.
            clsSubset.PerformSubSet(subset.Id, new System.Collections.Hashtable(), true);
        }

        /// <summary>
        /// Muestra el formulario de Bandeja de Correo
        /// </summary>
        public void PerformBandejaCorreosPaper()
        {
            xANP100022 frmBandejaCorreos = new xANP100022();

            frmBandejaCorreos.ShowDialog();
        }

        /// <summary>
        /// Muestra la forma de proceso
        /// </summary>
        public void PerformSATProcess(List<string> ParameterList)
        {
            xANC210015 frmProceso = new xANC210015();
            // A null or empty list opens the form for manual use, without new settings and without
            // setting IsAuto.
            if (ParameterList != null)
            {
                if (ParameterList.Count > 0)
                {
                    // Automatic runs need at least six items: initial date, final date,
                    // save-issued flag, save-received flag, overwrite flag and a day count.
                    if (ParameterList.Count < 6)
                    {
                        MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // A fresh settings object replaces any earlier one, so options from a previous
                    // run are not carried over.
                    CLS_SATProcess.CurrentSettings = new CLS_SATProcess_Info();

                    // Convert.ToDateTime uses the current culture, and items 0 and 1 must parse
                    // even when item 5 later replaces the dates.
                    CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                    CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                    // Each flag is true only for the exact string "1"; "0", "true" or anything
                    // else gives false.
                    CLS_SATProcess.CurrentSettings.SaveInvoice = (ParameterList[2] == "1" ? true : false);
                    CLS_SATProcess.CurrentSettings.SaveReceived = (ParameterList[3] == "1" ? true : false);
                    CLS_SATProcess.CurrentSettings.Overwrite = (ParameterList[4] == "1" ? true : false);

                    // A positive day count replaces the parsed dates with a window ending
                    // yesterday. Example: 7 sets FinalDate to yesterday and InitialDate to seven
                    // days before today; 0 or a negative value keeps the dates from items 0 and 1.
                    if (Convert.ToInt32(ParameterList[5]) > 0)
                    {
                        CLS_SATProcess.CurrentSettings.FinalDate = DateTime.Today.AddDays(-1);                                                //Ayer
                        CLS_SATProcess.CurrentSettings.InitialDate = DateTime.Today.AddDays(Convert.ToInt32(ParameterList[5]) * (-1));        //Dias

                    }

                    frmProceso.IsAuto = true;
                    // Both the form and the static IsAutoImport flag are marked automatic; the
                    // static flag is not reset anywhere in this method.
                    CLS_SATProcess.IsAutoImport = true;

                    // Items 6 to 9 are optional and read only when the list is long enough;
                    // KeepFiles is true for any value above zero.
                    if (ParameterList.Count >= 7)
                        CLS_SATProcess.CurrentSettings.KeepFiles = Convert.ToInt32(ParameterList[6]) > 0;

                    if (ParameterList.Count >= 8)
                        CLS_SATProcess.CurrentSettings.Complement = ParameterList[7].ToString();

                    if (ParameterList.Count >= 9)
                    {
                        // A "1" here collapses the window to one day by setting FinalDate to
                        // InitialDate. This runs after the day-count step, so with a count of 7
                        // only the day seven days before today remains.
                        if (ParameterList[8] == "1")
                            CLS_SATProcess.CurrentSettings.FinalDate = CLS_SATProcess.CurrentSettings.InitialDate;
                    }

                    if (ParameterList.Count >= 10)
                        CLS_SATProcess.CurrentSettings.CFDIStatus = ParameterList[9].ToString();
                }
            }

            // The form is opened after all settings are in place, so it reads the values set
            // above.
            this.performForm(frmProceso);


        }

        public void PerformSATProcessWithRFC(List<string> ParameterList)
        {
            xANC210016 frmPRoceso = new xANC210016();

            // Opens the download form through performForm without changing
            // CLS_SATProcess.CurrentSettings.
            this.performForm(frmPRoceso);
        }

        /// <summary>
        /// Reintenta un proceso y dependiendo de la condición invoca la forma de búsqueda
        /// y descarga o solo descarga
        /// </summary>
        /// <param name="ParameterList"></param>
        public void PerformRetryImport(List<string> ParameterList)
        {
            if (ParameterList != null && ParameterList.Count > 0)
            {

                CLS_ResultSATProcess_BAL SatResultsBAL = new CLS_ResultSATProcess_BAL();
                // Item 0 is read as the Id of a stored result record, and its SessionId leads to
                // the original process record.
                CLS_ResultSATProcess_Info pRSInfo = SatResultsBAL.GetEntityObject(Convert.ToInt32(ParameterList[0]));
                int proceso_sat_id = pRSInfo.SessionId;

                CLS_SATProcess_Info SPInfo = CLS_SATProcess_DAL.GetEntiyObject(proceso_sat_id);
                // A process record that can no longer be found stops the retry with a message.
                if (SPInfo == null)
                {
                    MessageBox.Show("El proceso seleccionado ya no se encuentra disponible, no se puede reintentar el proceso.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                bool RowsToRetry = false;                           //al menos debería existir un registro que poder buscar y descargar.

                // A retry is allowed only if issued invoices were saved with RetryImport above
                // zero, or received invoices were saved with RetryImportReceived above zero.
                if (SPInfo.SaveInvoice && SPInfo.RetryImport > 0)           //Si es que este campo es mayor que cero
                    RowsToRetry = true;                             //Debe haber registros a reintentar de busqueda y descarga

                if (SPInfo.SaveReceived && SPInfo.RetryImportReceived > 0)
                    RowsToRetry = true;

                if (!RowsToRetry)
                {
                    MessageBox.Show("No se puede reintentar el proceso.\nCondiciones: La búsqueda y descarga deben haber concluido correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // The stored process record itself becomes the current settings, so the retry runs
                // with the original dates and flags.
                CLS_SATProcess.CurrentSettings = SPInfo;

                // A retry value of 1 on either side opens xANC210015 in retry mode. The two checks
                // are independent, so RetryImport 1 with RetryImportReceived 2 opens xANC210015
                // and then xANC210016, while values above 2 pass the earlier check but open no
                // form.
                if (SPInfo.RetryImport == 1 || SPInfo.RetryImportReceived == 1)
                {
                    xANC210015 frmSATProcessBusquedaDescarga = new xANC210015();
                    frmSATProcessBusquedaDescarga.RetryProcess = true;
                    this.performForm(frmSATProcessBusquedaDescarga);
                }

                // A retry value of 2 on either side opens xANC210016 in retry mode.
                if (SPInfo.RetryImport == 2 || SPInfo.RetryImportReceived == 2)
                {
                    xANC210016 frmSATProcessDescarga = new xANC210016();
                    frmSATProcessDescarga.RetryProcess = true;
                    this.performForm(frmSATProcessDescarga);
                }
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// Muestra la forma de proceso de facturas canceladas
        /// </summary>
        public void PerformSATProcessCancelled(List<string> ParameterList, bool TestMode, bool SearchInconsistent)
        {
            xANC240010 frmProceso = new xANC240010();
            frmProceso.TestMode = TestMode; //testmode

            // SearchCancelledInProcess simply mirrors SearchInconsistent.
            if (SearchInconsistent)
                frmProceso.SearchCancelledInProcess = true;
            else
                frmProceso.SearchCancelledInProcess = false;

            if (ParameterList != null)
            {
                if (ParameterList.Count > 0)
                {
                    // Automatic cancelled runs need at least five items: two dates, two save flags
                    // and a month offset.
                    if (ParameterList.Count < 5)
                    {
                        MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    CLS_SATProcess.CurrentSettings = new CLS_SATProcess_Info();

                    CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                    CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                    CLS_SATProcess.CurrentSettings.SaveInvoice = (ParameterList[2] == "1" ? true : false);
                    CLS_SATProcess.CurrentSettings.SaveReceived = (ParameterList[3] == "1" ? true : false);

                    // Any offset of 0 or more replaces the dates: FinalDate becomes yesterday and
                    // InitialDate the first day of yesterday's month moved back by the offset.
                    // Example: if yesterday is in month 5, offset 0 gives the first of month 5 and
                    // offset 2 the first of month 3; -1 or less keeps the parsed dates.
                    if (Convert.ToInt32(ParameterList[4]) > -1)
                    {
                        CLS_SATProcess.CurrentSettings.FinalDate = DateTime.Today.AddDays(-1);                //Ayer

                        DateTime firstDayMonth = new DateTime(CLS_SATProcess.CurrentSettings.FinalDate.Year, CLS_SATProcess.CurrentSettings.FinalDate.Month, 1);
                        CLS_SATProcess.CurrentSettings.InitialDate = firstDayMonth.AddMonths(Convert.ToInt32(ParameterList[4]) * -1);
                    }

                    frmProceso.IsAuto = true;
                }
            }

            // The log entry below is written only after performForm returns.
            this.performForm(frmProceso);
            string writePath = string.Empty;
            try
            {
                CLS_gComprobanteSAT_DAL GaComprobanteSATDAL = new CLS_gComprobanteSAT_DAL();

                // The log is written when the list is null or has items; an empty non-null list
                // skips it.
                if (ParameterList != null)
                {
                    if (ParameterList.Count > 0)
                    {
                        GaComprobanteSATDAL.insertaBitacora();
                    }
                }
                else
                {
                    GaComprobanteSATDAL.insertaBitacora();

                }

            }
            catch (Exception)
            {
            }


        }

        public void PerformSATProcessCancelledByDownload(List<string> ParameterList)
        {
            xANC240010 frmProceso = new xANC240010();

            if (ParameterList != null)
            {
                if (ParameterList.Count > 0)
                {
                    if (ParameterList.Count < 6)
                    {
                        MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    CLS_SATProcess.CurrentSettings = new CLS_SATProcess_Info();

                    // Unlike the other handlers, the dates must follow the exact day-month-year
                    // pattern with dashes, parsed with the invariant culture; any other form
                    // throws FormatException.
                    CLS_SATProcess.CurrentSettings.InitialDate = DateTime.ParseExact(ParameterList[0], "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    CLS_SATProcess.CurrentSettings.FinalDate = DateTime.ParseExact(ParameterList[1], "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    CLS_SATProcess.CurrentSettings.SaveInvoice = (ParameterList[2] == "1" ? true : false);
                    CLS_SATProcess.CurrentSettings.SaveReceived = (ParameterList[3] == "1" ? true : false);

                    // Same month-offset rule as PerformSATProcessCancelled: an offset of 0 or more
                    // replaces the parsed dates with the range from the first day of yesterday's
                    // month, moved back by the offset, to yesterday.
                    if (Convert.ToInt32(ParameterList[4]) > -1)
                    {
                        CLS_SATProcess.CurrentSettings.FinalDate = DateTime.Today.AddDays(-1);                //Ayer

                        DateTime firstDayMonth = new DateTime(CLS_SATProcess.CurrentSettings.FinalDate.Year, CLS_SATProcess.CurrentSettings.FinalDate.Month, 1);
                        CLS_SATProcess.CurrentSettings.InitialDate = firstDayMonth.AddMonths(Convert.ToInt32(ParameterList[4]) * -1);
                    }

                    frmProceso.IsAuto = true;

                    // The result summary is turned off and item 5 is parsed as the request Id with
                    // int.Parse, so a non-numeric value throws before the form opens.
                    frmProceso.showResult = false;
                    frmProceso.SolicitudId = int.Parse(ParameterList[5]);
                }
            }

            this.performForm(frmProceso);

        }

        /// <summary>
        /// Muestra la bitacora de paper
        /// </summary>
        public void PerformBitacoraPaper()
        {
            xANP100024 frmBitacora = new xANP100024();

            frmBitacora.ShowDialog();
        }

        /// <summary>
        /// A non-null list must hold at least one item, since item 0 is read without a count check.
        /// </summary>
        private void performComprobantesImportadosConPagos(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                xANC250010 frmProceso = new xANC250010();

                // Item 0 chooses the satellite: "1" selects AuditaNET and "0" Guardata; any other
                // value leaves the form's own default.
                if(ParameterList[0].ToString()== "1")
                    frmProceso.CurrentSatellite = xANC250010.SatelliteType.AuditaNET;

                if (ParameterList[0].ToString() == "0")
                    frmProceso.CurrentSatellite = xANC250010.SatelliteType.Guardata;

                this.performForm(frmProceso);
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }

        /// <summary>
        /// Muestra la forma xANP100026 Eliminar registros SAP
        /// </summary>
        public void PerformEliminarRegSAP()
        {
            xANP100026 frmEliminarRegistros = new xANP100026();

            frmEliminarRegistros.ShowDialog();
        }

        private void performComprobantesImportadosConEstatus(List<string> ParameterList)
        {
            // Null or empty lists are rejected up front, so item 0 below is always present.
            if (ParameterList == null || ParameterList.Count <= 0)
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            xANC260011 frmProceso = new xANC260011();

            if (ParameterList[0].ToString() == "0")
                frmProceso.CurrentSatellite = xANC260011.SatelliteType.Guardata;

            if (ParameterList[0].ToString() == "1")
                frmProceso.CurrentSatellite = xANC260011.SatelliteType.AuditaNET;

            // The optional item 1 turns the date filter on only for the exact string "1"; without
            // it the form keeps its default.
            if (ParameterList.Count >= 2)
                frmProceso.FiltroFechas = ParameterList[1].ToString() == "1";

            this.performForm(frmProceso);
        }

        private void performComprobantesImportadosConEstatusZENSANIA(List<string> ParameterList)
        {
            // Same selection as performComprobantesImportadosConPagos, with a non-null list
            // needing at least one item, but it opens xANC260012.
            if (ParameterList != null)
            {
                xANC260012 frmProceso = new xANC260012();
                if (ParameterList[0].ToString() == "1")
                    frmProceso.CurrentSatellite = xANC260012.SatelliteType.AuditaNET;
                if (ParameterList[0].ToString() == "0")
                    frmProceso.CurrentSatellite = xANC260012.SatelliteType.Guardata;

                this.performForm(frmProceso);
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }

    }

}
