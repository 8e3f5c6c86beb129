/*
 * Turns launcher requests into AuditaNET actions: each method reads a string parameter list, sets
 * up a form or business object from it, and opens it either modally or through performForm. Flags
 * arrive as strings where only "1" counts as true, and numbers are parsed with Convert, so bad
 * input surfaces as a parse exception. The metadata import methods write their settings into
 * CLS_SATProcess before the form opens, instead of onto the form. The two log methods work as a
 * pair: the alert method finds old records and saves a button and an alert titled "Limpieza de
 * Bitácora", and the cleaning method deletes those records and switches that same alert off.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.PROCNASA.Classes;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;

using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.eBOOK;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATProcess;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Utilerias;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.FenreVik;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Linq;
using System.Collections;
using System.ServiceModel;
using System.Text.RegularExpressions;
using Microsoft.VisualBasic;
using System.Web.Services.Configuration;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes
{
    public partial class CLS_Execute : LORVAVEX.MINETRA.Satelites.Guardata.WinForms.CLS_BaseWinFormsExecute
    {

        #region Procesos WS SAT

        /// <summary>
        /// Llama la forma que realiza la carga de facturas SAT WebServices por medio de una solicitud.
        /// </summary>
        private void performDecargaIndividualSATWS(List<string> ParameterList)
        {
            // ParameterList has no null check here and needs at least four entries. Index 3 must
            // be an integer string, or Convert.ToInt32 throws before the form is shown.
            xANC470010 frm = new xANC470010();
            // Only the exact string "1" gives true, so "true", " 1" or "01" all give false.
            frm.LoadByUser = (ParameterList[0].ToString() == "1" ? true : false);
            frm.AutoStart = (ParameterList[1].ToString() == "1" ? true : false);
            frm.DownloadAll = (ParameterList[2].ToString() == "1" ? true : false);
            frm.NumDoc_Solicitud = Convert.ToInt32(ParameterList[3].ToString());
            frm.ShowDialog();
        }

        /// <summary>
        /// Llama la forma que realiza la carga de facturas SAT WebServices por medio de una solicitud.
        /// </summary>
        private void performImportacionIndividualSATWS(List<string> ParameterList)
        {
            // The first four entries follow the same layout as the download method, with ImportAll
            // in place of DownloadAll.
            xANC480010 frm = new xANC480010();
            frm.LoadByUser = (ParameterList[0].ToString() == "1" ? true : false);
            frm.AutoStart = (ParameterList[1].ToString() == "1" ? true : false);
            frm.ImportAll = (ParameterList[2].ToString() == "1" ? true : false);
            frm.NumDoc_Solicitud = Convert.ToInt32(ParameterList[3].ToString());
            // The fifth entry is optional. When it is missing, BusquedaCancelado keeps whatever
            // value the form starts with; when it is present, anything other than "1" sets it to
            // false.
            if (ParameterList.Count > 4)
            {
                if (ParameterList[4].ToString() == "1")
                    frm.BusquedaCancelado = true;
                else
                    frm.BusquedaCancelado = false;
            }
            frm.ShowDialog();
        }

        /// <summary>
        /// Llama la forma que muestra el resumen de una solicitud por metodo Webservices al SAT.
        /// </summary>
        private void performResumenSATWS(List<string> ParameterList)
        {
            // Only a null list is rejected here. An empty list passes this check and then fails on
            // index 0.
            if (ParameterList != null)
            {
                xANC370010 frm = new xANC370010();
                frm.IdSolicitud = Convert.ToInt32(ParameterList[0].ToString());
                // The request's result table is loaded before the dialog opens, so the form gets
                // its data already filled in, keyed by the parsed request id.
                frm.dtResult = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess.CLS_Solicitud_BAL().GetResultBySolicitud(new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess.CLS_SolicitudInfo { Id = frm.IdSolicitud });
                frm.ShowDialog();
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        /// <summary>
        /// llama a la bitacora de articulo 69 (arg 0) o 69-B (arg 1)
        /// </summary>
        /// <param name="ParameterList"></param>
        private void performArticulo69And69BHistorial(List<string> ParameterList)
        {
            if (ParameterList != null)
            {
                xANP200116 frm = new xANP200116();

                // "0" selects article 69 and "1" selects article 69-B. Any other value leaves the
                // form's default article and title in place, and the form still opens.
                if (ParameterList[0].ToString() == "0")
                {
                    frm.CurrentArticle = xANP200116.ArticleType.Articulo69;
                    frm.Text = "Bitacora Articulo 69 Concentrado";
                }
                if (ParameterList[0].ToString() == "1")
                {
                    frm.CurrentArticle = xANP200116.ArticleType.Articulo69B;
                    frm.Text = "Bitacora Articulo 69-B Concentrado";
                }

                performForm(frm);
            }
            else
            {
                MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// llama a la importacion de metaData
        /// </summary>
        private void performImportaMetadata()
        {
            // No parameters are needed; the import form opens through the shared performForm path.
            performForm(new xANC390010());
        }

        /// <summary>
        /// llama a la forma de importacion automatica
        /// </summary>
        private void performAnalysisMetadata(List<string> ParameterList)
        {
            xANC400010 frm = new xANC400010();

            // A null or empty list opens the form in manual mode and leaves CLS_SATProcess
            // settings as they are. A non-empty list switches to automatic mode and needs at least
            // five entries.
            if (ParameterList != null && ParameterList.Count > 0)
            {
                if (ParameterList.Count < 5)
                {
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // A new settings object replaces the one held on CLS_SATProcess, which is where
                // the form reads its import range and save flags.
                CLS_SATProcess.CurrentSettings = new CLS_SATProcess_Info();
                // Entries 0 and 1 are always parsed as dates, even when entry 4 is about to
                // overwrite them, so they must be valid date strings in every case.
                CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                CLS_SATProcess.CurrentSettings.SaveInvoice = ParameterList[2] == "1";
                CLS_SATProcess.CurrentSettings.SaveReceived = ParameterList[3] == "1";
                // Entry 4 is a relative window in days. For example, 7 sets FinalDate to yesterday
                // and InitialDate to today minus 7 days, which replaces the explicit dates. A
                // value of 0 or less keeps entries 0 and 1.
                if (Convert.ToInt32(ParameterList[4]) > 0)
                {
                    CLS_SATProcess.CurrentSettings.FinalDate = DateTime.Today.AddDays(-1);
                    CLS_SATProcess.CurrentSettings.InitialDate = DateTime.Today.AddDays(Convert.ToInt32(ParameterList[4]) * -1);
                }

                // Entry 5 is optional. When it is "1", FinalDate is set equal to InitialDate, so
                // the range covers one day; with entry 4 = 7 that day is today minus 7.
                if (ParameterList.Count >= 6)
                {
                    if (ParameterList[5] == "1") CLS_SATProcess.CurrentSettings.FinalDate = CLS_SATProcess.CurrentSettings.InitialDate;
                }
                // The form and CLS_SATProcess are both marked as automatic, so they run with the
                // settings above rather than waiting for the user.
                frm.IsAuto = true;
                CLS_SATProcess.IsAutoImport = true;
            }
            performForm(frm);
        }

        /// <summary>
        /// llama a la forma de importacion automatica
        /// </summary>
        private void performAnalysisMetadataTEST(List<string> ParameterList)
        {
            // Same parameter handling as performAnalysisMetadata, but it opens xANC400011 instead
            // of xANC400010.
            xANC400011 frm = new xANC400011();

            if (ParameterList != null && ParameterList.Count > 0)
            {
                if (ParameterList.Count < 5)
                {
                    MessageBox.Show("No se recibieron todos los parámetros necesarios", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Entries 0–5 are read exactly as in performAnalysisMetadata, including the
                // day-window override from entry 4 and the single-day option from entry 5.
                CLS_SATProcess.CurrentSettings = new CLS_SATProcess_Info();
                CLS_SATProcess.CurrentSettings.InitialDate = Convert.ToDateTime(ParameterList[0]);
                CLS_SATProcess.CurrentSettings.FinalDate = Convert.ToDateTime(ParameterList[1]);
                CLS_SATProcess.CurrentSettings.SaveInvoice = ParameterList[2] == "1";
                CLS_SATProcess.CurrentSettings.SaveReceived = ParameterList[3] == "1";
                if (Convert.ToInt32(ParameterList[4]) > 0)
                {
                    CLS_SATProcess.CurrentSettings.FinalDate = DateTime.Today.AddDays(-1);
                    CLS_SATProcess.CurrentSettings.InitialDate = DateTime.Today.AddDays(Convert.ToInt32(ParameterList[4]) * -1);
                }

                if (ParameterList.Count >= 6)
                {
                    if (ParameterList[5] == "1") CLS_SATProcess.CurrentSettings.FinalDate = CLS_SATProcess.CurrentSettings.InitialDate;
                }
                frm.IsAuto = true;
                CLS_SATProcess.IsAutoImport = true;
            }
            performForm(frm);
        }

        /// <summary>
        /// Shows a yearly company-versus-SAT dashboard, limited to the document types the user is
        /// permitted to see.
        /// </summary>
        private void performDashBoardEmpresaVsSATAnual()
        {
            string permisosComprobantes = string.Empty;
            var blPermisosSAT = new CLS_PermissionBAL();
            // Permission slots 0, 1 and 2 map to customers, suppliers and payroll receipts. They
            // are joined with commas, so slots true, false, true give "Clientes,Recibos de
            // Nómina".
            if (blPermisosSAT.GetUserPermissionsOverAuditaNet() is CLS_PERMISOS permisosSAT)
            {
                if (permisosSAT[0]) permisosComprobantes += !string.IsNullOrEmpty(permisosComprobantes) ? ",Clientes" : "Clientes";
                if (permisosSAT[1]) permisosComprobantes += !string.IsNullOrEmpty(permisosComprobantes) ? ",Proveedores" : "Proveedores";
                if (permisosSAT[2]) permisosComprobantes += !string.IsNullOrEmpty(permisosComprobantes) ? ",Recibos de Nómina" : "Recibos de Nómina";
            }
            // If no permissions came back, or none of the three slots is set, the list stays empty
            // and only a message is shown.
            if (string.IsNullOrEmpty(permisosComprobantes))
            {
                MessageBox.Show("No tiene permisos para ver algún tipo de comprobante.", "Inforamción", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                XtraInputBoxArgs args = new XtraInputBoxArgs();
                args.Caption = "Parámetros";
                args.Prompt = "Seleccione el año a mostrar";
                // The date editor is masked and styled to pick a year only, but it still returns a
                // full date, which is why the code takes .Year from it.
                DateEdit dtAño = new DateEdit();
                dtAño.Properties.Mask.EditMask = "yyyy";
                dtAño.Properties.VistaCalendarViewStyle = DevExpress.XtraEditors.VistaCalendarViewStyle.YearsGroupView;
                args.Editor = dtAño;

                var rtString = XtraInputBox.Show(args);
                // A null result from the input box ends the method without opening the dashboard.
                if (rtString != null)
                {

                    var año = Convert.ToDateTime(rtString).Year;

                    // The dashboard receives, in this order: the year, the comma-separated
                    // document types, and the current user's initials.
                    ArrayList parameterList = new ArrayList
                    {
                        año.ToString(),
                        permisosComprobantes,
                        LORVAVEX.PROCNASA.GLOBAL.gUsuario.Iniciales
                    };

                    CLS_DashboardBAL blDashboard = new CLS_DashboardBAL();
                    CLS_DashboardReal eDashboard = new CLS_DashboardReal();
                    // The dashboard id is looked up by the key "eDash_EmpresaVsSATAnual" and
                    // passed to PerformDashboard together with the parameters.
                    eDashboard.PerformDashboard(blDashboard.GetId("eDash_EmpresaVsSATAnual"), parameterList);
                }
            }
        }
        /// <summary>
        /// Checks whether the SAT log has records older than the configured age. If it does, it
        /// saves a launcher button and an alert that point the user to the cleaning process.
        /// </summary>
        private void performBitacoraCleaningAlert()
        {
            // The wait form is created hidden. It is shown only when cleaning is enabled, and the
            // catch and finally blocks close it if it is visible.
            SplashScreenManager splashScreenMng = new SplashScreenManager(ParentForm, typeof(WaitForm1), false, false);
            try
            {
                 
                CLS_GeneralConfig_Info oGeneralConfig = null;
                // Any error while reading the general configuration is swallowed and leaves
                // oGeneralConfig null, which the next check treats as cleaning being disabled.
                try
                {
                    var blGeneralConfig = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GeneralConfig_BAL();
                    oGeneralConfig = blGeneralConfig.GetGeneralConfigInfo();
                }
                catch{ }
                if (oGeneralConfig != null && oGeneralConfig.LimpiarBitacora)
                {
                    splashScreenMng.ShowWaitForm();
                    splashScreenMng.SetWaitFormCaption("Espere un momento");
                    splashScreenMng.SetWaitFormDescription("Verificando Bitácora SAT.");
                    // Cut-off is today at 00:00 minus the absolute age, so a DiasAntiguedad of
                    // either 30 or -30 gives today minus 30 days.
                    DateTime dtStartDate = DateTime.Now.Date.AddDays(-Math.Abs(oGeneralConfig.DiasAntiguedad));
                    LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_Bitacora_BAL clsBitacoraBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_Bitacora_BAL();
                    if (clsBitacoraBAL.CountOldRegisters(dtStartDate) > 0)
                    {
                        #region Alerta
                        string programName = CLS_ButtonInfo.eProgramName.AuditaNEt.ToString();
                        string sesionName = CLS_ButtonInfo.eSectionProgramName.Bitacora.ToString();
                        string promptButton = "Limpiar Bitácora";
                        // Create button
                        CLS_Button clsButton = new CLS_Button();
                        // The button is fetched by program, section and prompt, then filled in and
                        // saved. Running this again updates the same record instead of adding a
                        // new one, and the saved id is used as the alert's process.
                        CLS_ButtonInfo eButton = clsButton.GetEntityObject(programName, sesionName, promptButton);
                        if (eButton == null) eButton = new CLS_ButtonInfo();
                        eButton.ProgramName = programName;
                        eButton.ProgramSectionName = sesionName;
                        eButton.Prompt = promptButton;
                        eButton.Description = "Proceso para limpiar la Bitácora SAT";
                        eButton.ProcessType = CLS_ButtonInfo.eType.Process;
                        eButton.ExeFullPath = "AuditaNET.exe";
                        // This parameter string and the executable name are what the alert's
                        // process button runs.
                        eButton.ExeParameters = "&USR &PASS ANDF";
                        eButton.Id = clsButton.Save(eButton);
                        // Create alert
                        DataTable dtSpaceUsed = clsBitacoraBAL.SpaceUsed();
                        // The size comes from the "data" column of the first row. All non-digits
                        // are stripped, so "1536 KB" becomes "1536", and a value with no digits at
                        // all makes int.Parse throw into the outer catch.
                        string clSpace = dtSpaceUsed.Rows[0]["data"].ToString();
                        Regex nonDigits = new Regex("[^0-9]");
                        clSpace = nonDigits.Replace(clSpace, string.Empty);
                        // Values above 1024 are shown in megabytes with two decimals: 1536 becomes
                        // "1.50 MB", while 800 stays "800 KB". The decimal separator follows the
                        // current culture.
                        if (int.Parse(clSpace) > 1024)
                            clSpace = string.Format("{0} MB", (float.Parse(clSpace) / 1024f).ToString("n2"));
                        else
                            clSpace = string.Format("{0} KB", (clSpace));

                        CLS_AlertasConfigBAL blAlerta = new CLS_AlertasConfigBAL();
                        CLS_AlertasConfigInfo eAlerta = new CLS_AlertasConfigInfo();
                        eAlerta.Titulo = "Limpieza de Bitácora";
                        // Only placeholder {0} appears in the format string, so the text is the
                        // log label followed by the size.
                        eAlerta.Valor = string.Format("Bitácora AuditaNET: {0}", clSpace, Environment.NewLine);
                        eAlerta.Instrucciones = "Limpiar Ahora";
                        eAlerta.IdProceso = eButton.Id;
                        // The alert is saved as inactive by default. The class-level ParameterList
                        // can turn it on: any positive number gives 1, zero or negative gives 0,
                        // and text that cannot be parsed keeps 0.
                        eAlerta.Activo = 0;
                        if (ParameterList != null && ParameterList.Count > 0)
                        {
                            try
                            {
                                eAlerta.Activo = Convert.ToInt32(ParameterList[0]);
                                if (eAlerta.Activo > 0)
                                    eAlerta.Activo = 1;
                                else
                                    eAlerta.Activo = 0;
                            }
                            catch { }
                        }
                        // The alert id is looked up by its title, so the save updates the existing
                        // "Limpieza de Bitácora" alert. performCleanBitacora relies on that same
                        // title to switch it off.
                        eAlerta.Id = blAlerta.GetId(eAlerta.Titulo);
                        blAlerta.Save(eAlerta);
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                // The wait form is closed before the message box so the message is not hidden
                // behind it. The finally block checks again and disposes the manager.
                if (splashScreenMng.IsSplashFormVisible) splashScreenMng.CloseWaitForm();
                MessageBox.Show(e.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (splashScreenMng != null)
                {
                    if (splashScreenMng.IsSplashFormVisible) splashScreenMng.CloseWaitForm();
                    splashScreenMng.Dispose();
                }
            }
        }
        /// <summary>
        /// Deletes SAT log records older than the configured age, switches off the cleaning alert,
        /// and shows a tray notification when it is done.
        /// </summary>
        private void performCleanBitacora()
        {
            SplashScreenManager splashScreenMng = new SplashScreenManager(ParentForm, typeof(WaitForm1), false, false);
            NotifyIcon nif = null;
            try
            {
                var blPermission = new CLS_PermissionBAL();
                var eUserPermission = blPermission.GetUserPermissionsOverAuditaNet();
                // Permission slot 4 is required. A null permission result is refused in the same
                // way, and the early return still goes through the finally block, which disposes
                // the wait form manager.
                if (eUserPermission == null || !eUserPermission[4])
                {
                    MessageBox.Show("No tiene los permisos necesarios para realizar esta acción. Favor de notificar al administrador.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                var blGeneralConfig = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_GeneralConfig_BAL();
                var oGeneralConfig = blGeneralConfig.GetGeneralConfigInfo();
                // When LimpiarBitacora is off, nothing is deleted and no notification is shown.
                if (oGeneralConfig.LimpiarBitacora)
                {
                    splashScreenMng.ShowWaitForm();
                    splashScreenMng.SetWaitFormCaption("Espere un momento");
                    splashScreenMng.SetWaitFormDescription("Limpiando Bitácora SAT...");

                    var clsBitacoraBAL = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.CLS_Bitacora_BAL();
                    // The cut-off is today at 00:00 minus the absolute value of DiasAntiguedad,
                    // the same as the check in
                    // performBitacoraCleaningAlert.
                    clsBitacoraBAL.CleanOldFromDate(DateTime.Now.Date.AddDays(-Math.Abs(oGeneralConfig.DiasAntiguedad)));
                    CLS_AlertasConfigBAL blAlerta = new CLS_AlertasConfigBAL();
                    // The alert is found by the same title that performBitacoraCleaningAlert
                    // saves. If it exists, it is set inactive so the prompt stops appearing after
                    // cleaning.
                    var eAlerta = blAlerta.GetEntityObject("Limpieza de Bitácora");
                    if (eAlerta != null)
                    {
                        eAlerta.Activo = 0;
                        blAlerta.Save(eAlerta);
                    }
                    // A temporary tray icon shows the completion balloon. The sleep keeps the icon
                    // alive long enough for the balloon to appear before finally hides and
                    // disposes it, and it blocks the calling thread for that time.
                    nif = new NotifyIcon();
                    nif.Icon = SystemIcons.Information;
                    nif.Visible = true;
                    nif.BalloonTipTitle = "AuditaNET";
                    nif.BalloonTipText = "Limpieza de Bitácora SAT completa.";
                    nif.ShowBalloonTip(1000);
                    System.Threading.Thread.Sleep(1500);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (splashScreenMng != null)
                {
                    if (splashScreenMng.IsSplashFormVisible) splashScreenMng.CloseWaitForm();
                    splashScreenMng.Dispose();
                }
                if (nif != null)
                {
                    nif.Visible = false;
                    nif.Dispose();
                }
            }
        }

        /// <summary>
        /// Tests the SAT web service connection: it gets or creates the certificate file and then
        /// requests a token with it.
        /// </summary>
        private void TestWSSAT()
        {
            try
            {
                // The certificate file name is saved on CLS_SATWSProcess before the token call,
                // and the token call reads it back from there together with the stored password.
                CLS_SATWSProcess.FileNamePfX = CLS_SATWSProcess.GetOrCreatePFX();
                CLS_SATWSProcess.GetToken(CLS_SATWSProcess.FileNamePfX, CLS_SATWSProcess.PasswordPfx);

                MessageBox.Show("Prueba finalizada correctamente [TestWSLorvavex]");
            }
            catch (Exception e1)
            {
                // Any failure, whether creating the certificate or getting the token, is shown
                // with its message and stack trace.
                MessageBox.Show("Error en la prueba TestWSSAT:" + e1.Message + "\n" + e1.StackTrace);
            }
        }
        /// <summary>
        /// Sends a sample request with fixed RFC values and the current time to the request
        /// service, and reports whether the response came back without comments.
        /// </summary>
        private void TestWSLorvavex()
        {
            try
            {
                var info = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess.CLS_SolicitudInfo
                {
                    FechaInicial = DateTime.Now,
                    FechaFinal = DateTime.Now,
                    RFCSolicitante = "AAA010101AAA",
                    RFCEmisor = "AAA010101AAA",
                    TipoSolicitud = "CFDI",
                };

                var parameters = new Dictionary<string, string>();
                // Dates are sent as "yyyy-MM-dd H:mm:ss", so hours have no leading zero: 9:05 is
                // sent as "9:05:00". RFCReceiver takes whatever value the info object starts with,
                // because it is not set above.
                parameters.Add("InitialDate", info.FechaInicial.ToString("yyyy-MM-dd H:mm:ss"));
                parameters.Add("FinalDate", info.FechaFinal.ToString("yyyy-MM-dd H:mm:ss"));
                parameters.Add("RFCRequest", info.RFCSolicitante);
                parameters.Add("RFCSender", info.RFCEmisor);
                parameters.Add("RFCReceiver", info.RFCReceptor);
                parameters.Add("RequestType", info.TipoSolicitud);
                CLS_RequestService cls_RequestService = new CLS_RequestService();
                // The "Solicitud" call is built as XML from the parameter dictionary, sent with
                // GetRequestSAT, and its answer is read as attributes along the
                // Response/Answer/Result path.
                XDocument doc = cls_RequestService.CreateXML_Call("Solicitud", parameters);
                var xmlResult = cls_RequestService.GetRequestSAT(doc);

                string valResult = cls_RequestService.GetValueAttrib(xmlResult, "Response", "Answer", "Result", "Value");
                string categoryResult = cls_RequestService.GetValueAttrib(xmlResult, "Response", "Answer", "Result", "Message");
                string message = cls_RequestService.GetValueAttrib(xmlResult, "Response", "Answer", "Result", "Comments");
                // A non-empty Comments attribute counts as a failure and is rethrown, so the
                // success message shows only when Comments is empty.
                if (!string.IsNullOrEmpty(message)) throw new Exception(message);

                MessageBox.Show("Prueba finalizada correctamente [TestWSLorvavex]" + message);
            }
            catch (Exception e1)
            {
                MessageBox.Show("Error en la prueba TestWSLorvavex:" + e1.Message + "\n" + e1.StackTrace);
            }
        }

        /// <summary>
        /// Opens the invoice viewer for exactly one UUID. UUID must not be null, and satellite is
        /// compared with the numeric value of the Guardata enum member.
        /// </summary>
        private void VerFacturas(string UUID, int satellite)
        {
            string[] arrayUUID = null;
            // Splitting on commas only counts the entries: "a,b" gives two and "a," also gives two
            // (the second empty), and both cases lead to the message below.
            if (UUID.Contains(","))
            {
                char delimiter = ',';
                string[] substrings = UUID.Split(delimiter);
                arrayUUID = new string[substrings.Length];
                for (int i = 0; i < substrings.Length; i++)
                {
                    arrayUUID[i] = substrings[i];
                }
            }
            else
            {
                arrayUUID = new string[1];
                arrayUUID[0] = UUID;
            }
            // An empty UUID also goes to the message, because it has no comma but fails the empty
            // check.
            if (arrayUUID.Length == 1 && !string.IsNullOrEmpty(UUID))
            {
                xANC500010 frm = new xANC500010();
                // Only the Guardata value selects Guardata; any other number opens the viewer in
                // AuditaNET mode and adds that name to the title.
                if (satellite == Convert.ToInt32(xANC500010.SatelliteType.Guardata))
                {
                    frm.UUID = UUID;
                    frm.CurrentSatellite = xANC500010.SatelliteType.Guardata;
                    frm.Text += " Guardata";
                    frm.ShowDialog();
                }
                else
                {
                    frm.UUID = UUID;
                    frm.CurrentSatellite = xANC500010.SatelliteType.AuditaNET;
                    frm.Text += " AuditaNET";
                    frm.ShowDialog();
                }
            }
            else
            {
                MessageBox.Show("solo se puede seleccionar un pago para visualizar sus facturas", "Visualizar", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Subconjunto de comprobantes que tienen registro de modificaciones en paper.
        /// </summary>
        private void performSubsetBitacoraModificaciones()
        {
            // Gets the subset definition for paper records with changes. Its process list is
            // reloaded by id only when Processes is already non-null, and the subset is then run
            // with an empty parameter table and true.
            LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL blBitacoraUpdateExclude = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL();

            CLS_SubsetInfo esubset = blBitacoraUpdateExclude.GetSubsetBitacoraModificaciones();

            CLS_SubSet blSubset = new CLS_SubSet();
            if (esubset.Processes != null)
                esubset.Processes = blSubset.GetSubsetProcessList(esubset.Id);

            CLS_Subset oSubset = new CLS_Subset();
            oSubset.PerformSubSet(esubset.Id, new System.Collections.Hashtable(), true);
        }

        /// <summary>
        /// Subconjunto de comprobantes que tienen registro de exclusiones en paper.
        /// </summary>
        private void performSubsetBitacoraExclusiones()
        {
            // Same sequence as the changes subset, but it starts from the subset definition for
            // paper exclusions.
            LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL blBitacoraUpdateExclude = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL();

            CLS_SubsetInfo esubset = blBitacoraUpdateExclude.GetSubsetBitacoraExclusiones();

            CLS_SubSet blSubset = new CLS_SubSet();
            if (esubset.Processes != null)
                esubset.Processes = blSubset.GetSubsetProcessList(esubset.Id);

            CLS_Subset oSubset = new CLS_Subset();
            oSubset.PerformSubSet(esubset.Id, new System.Collections.Hashtable(), true);
        }

        /// <summary>
        /// Llama la forma que realiza la corrección de indices entre Guardata y AuditaNET
        /// </summary>
        /// <param name="ParameterList"></param>
        private void performUtileriaIndices(List<string> ParameterList)
        {
            // ParameterList must not be null. "1" selects AuditaNET and "0" selects Guardata; any
            // other value opens the form with its default satellite.
            if (ParameterList.Count > 0)
            {
                xANU200010 frm = new xANU200010();
                if (ParameterList[0] == "1") frm.CurrentSatellite = xANU200010.SatelliteType.AuditaNET;
                else if (ParameterList[0] == "0") frm.CurrentSatellite = xANU200010.SatelliteType.Guardata;
                performForm(frm);
            }
            else
            {
                MessageBox.Show("Faltan parámetros (0=Guardata, 1=AuditaNET)", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Subconjunto de proveedores paper que provienen de CFDI y están asociados a un solo contacto.
        /// </summary>
        private void performSubsetProveedores()
        {
            // Same subset sequence, starting from the definition for paper suppliers that come
            // from CFDI.
            LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL blBitacoraUpdateExclude = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL();

            CLS_SubsetInfo esubset = blBitacoraUpdateExclude.GetSubsetProveedoresPaper();

            CLS_SubSet blSubset = new CLS_SubSet();
            if (esubset.Processes != null)
                esubset.Processes = blSubset.GetSubsetProcessList(esubset.Id);

            CLS_Subset oSubset = new CLS_Subset();
            oSubset.PerformSubSet(esubset.Id, new System.Collections.Hashtable(), true);
        }

        /// <summary>
        /// Subconjunto de contactos generados en Paper a partir de registros generados por CFDI.
        /// </summary>
        private void performSubsetContactos()
        {
            // Same subset sequence, starting from the definition for contacts created in paper
            // from CFDI records.
            LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL blBitacoraUpdateExclude = new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper.CLS_Bitacora_UpdateAndExclude_PaperBAL();

            CLS_SubsetInfo esubset = blBitacoraUpdateExclude.GetSubsetContactosPaper();

            CLS_SubSet blSubset = new CLS_SubSet();
            if (esubset.Processes != null)
                esubset.Processes = blSubset.GetSubsetProcessList(esubset.Id);

            CLS_Subset oSubset = new CLS_Subset();
            oSubset.PerformSubSet(esubset.Id, new System.Collections.Hashtable(), true);
        }

        /// <summary>
        /// Llama la forma que realiza la carga de facturas FenreVik por metodo Webservices.
        /// </summary>
        private void PerforImport_FenreVik(int MultiEmpresa)
        {
            // The multi-company value is passed to the form unchanged before it opens modally.
            xANC540010 frm = new xANC540010();
            frm.m_MultiEmpresa = MultiEmpresa;

            frm.ShowDialog();
        }

        /// <summary>
        /// SolicitudesAutomaticas
        /// </summary>
        private void PerformSolicitudesAutomaticas()
        {
            // Opens the automatic requests form modally with no parameters.
            xANC570010 frm = new xANC570010();
            frm.ShowDialog();
        }

        //------------- INICIA PROCESO DE SOLICITUDES AUTOMATICAS WS------------
        /// <summary>
        /// SolicitudesAutomaticas
        /// </summary>
        private void PerformSolicitudesAutomaticasWS()
        {
            // Opens the web-service automatic requests form modally with no parameters.
            xANC640010 frm = new xANC640010();
            frm.ShowDialog();
        }
        //------------- TERMINA PROCESO DE SOLICITUDES AUTOMATICAS WS------------

        //------------- INICIA COMPROBANTES AUTOTIMBRADOS DE NOMINA------------
        private void PerformComprobantesAutoTimbrados()
        {
            // Opens the self-stamped payroll receipts form modally with no parameters.
            xANC590010 frm = new xANC590010();
            frm.ShowDialog();
        }
        //------------- TERMINA  COMPROBANTES AUTOTIMBRADOS DE NOMINA------------
    }

}
