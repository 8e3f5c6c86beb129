/*
 * Shows, for one company and year, a grid of monthly counts per TIPO, and flags rows where the
 * metadata counts disagree with each other or with CANTIDAD_SAT. It can also re-download the
 * metadata of the month in the focused row by one of two routes. Load fills the project picker for
 * the active multi-company mode and fills the year list. Verify resolves the connection and RFC,
 * queries the counts, adds difference and status columns, and binds the table to the grid. Both
 * ribbon buttons read the focused grid row, so they stay disabled until Verify returns rows. Each
 * download handler works in temporary folders under the current directory, deletes them in its
 * finally block, and then clicks Verify to refresh the grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using static LORVAVEX.PROCNASA.GLOBAL;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.SATWSProcess;
using System.IO;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.SATWSProcess;
using ConnectorSATCore.EntityObjects.SATWSProcess;
using SATDownloaderCore.Entities;
using SATDownloaderCore.Classes;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess {
    public partial class xANC720010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm {
        #region "Constructor"

        public xANC720010() { InitializeComponent();}

        #endregion
        #region "Global Variables"
        //Informacion para el tema del Spash
        DevExpress.XtraSplashScreen.SplashFormProperties splashProperties;
        /// <summary>
        /// One wait-form manager is created in Load and shared by every handler. Each handler opens
        /// it only if it is not already visible and closes it in a finally block, so a handler that
        /// fails never leaves it open.
        /// </summary>
        DevExpress.XtraSplashScreen.SplashScreenManager splashScreen;

        /// <summary>
        /// ProjectId and strConnection are overwritten by whichever handler ran last, so each
        /// handler sets them again before use and never relies on an earlier click.
        /// </summary>
        int ProjectId = 0;
        string strConnection = string.Empty;

        //Globales
        CLS_AnalisisMetadatos AnalisisMetadatos;
        /// <summary>
        /// These objects are rebuilt inside every handler on the current connection, so an object
        /// built for one project never serves a later click made for another project.
        /// </summary>
        CLS_dbMetadatos_DAL dbMetadatosDAL;
        CLS_MetadatosSAT_BAL gMetadatosSATBAL;
        CLS_PHPMetadatos_BAL gPHPMetadatosSATBAL;
        CLS_CompaniaInfo CompanyInfo;
        /// <summary>
        /// Load creates CompanyBAL on the system connection, and the handlers replace it with one
        /// bound to the selected project's connection.
        /// </summary>
        CLS_CompaniaBAL CompanyBAL;
        #endregion
        #region "Evenetos de forma"
        /// <summary>
        /// Runs once when the form opens. It fills the project picker and the year list, then
        /// disables both ribbon buttons. Any exception, including the ones rewrapped by the project
        /// loaders, ends in a single error box.
        /// </summary>
        private void xANC720010_Load(object sender, EventArgs e) {
            try {
                FormNameBarStaticItem.Caption = Name;
                //Configuracion del Splash
                splashProperties = new DevExpress.XtraSplashScreen.SplashFormProperties {
                    UseFadeInEffect = true,
                    UseFadeOutEffect = true
                };
                // WaitForm1 is the form type the manager shows while a query or download runs.
                splashScreen = new DevExpress.XtraSplashScreen.SplashScreenManager(typeof(WaitForm1), splashProperties);

                // CompanyInfo has to be loaded here, before the project picker is filled, because
                // SetProjectDefault reads its RazonSocial and NombreComercial.
                CompanyBAL = new CLS_CompaniaBAL { ConnectionString = CONFIG.SystemConnectionString };
                CompanyInfo = CompanyBAL.GetCompaniaInfo();

                //Cargamos los proyectos dependiendo de la configuración de Satelites

                if (CLS_Funciones.EsMultiEmpresaByMinetraCorpSys()) LoadProjects();
                else if(CLS_Funciones.EsMultiEmpresaByProjectsSys()) LoadProjectsByProjectsSys();
                else SetProjectDefault();

                //Configuramos el comboBox de años
                if (YearComboBoxEdit.Properties.Items.Count > 0)
                    YearComboBoxEdit.Properties.Items.Clear();
                else
                    for (int i = 2010; i <= DateTime.Today.Year; i++)
                        YearComboBoxEdit.Properties.Items.Add(i);

                // The list holds the years from 2010 to the current year in order, so the index of
                // a year is that year minus 2010. For a current year of 2010 + n there are n + 1
                // items, and index n selects the last one, which is the current year.
                YearComboBoxEdit.SelectedIndex = DateTime.Today.Year - 2010;

                //Deshabilitamos los Botones
                DDBMetadatosbarButtonItem.Enabled = false;
                // Both download handlers read the focused grid row, so the buttons are only
                // enabled once Verify has bound rows.
                DPHPMetadatosbarButtonItem.Enabled = false;
            } catch(Exception ex) { MessageBox.Show("xANC720010_Load: " + ex.Message, "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }

        /// <summary>
        /// Verify: builds the date range for the selected year, picks the connection for the active
        /// mode, reads the company RFC, and loads the count table. It fills nulls with zero, works
        /// out a difference and two status flags per row, then binds the table to the grid.
        /// </summary>
        private void VerificarSimpleButton_Click(object sender, EventArgs e) {
            try {
                //Get Dates
                int Anio = YearComboBoxEdit.SelectedIndex + 2010;
                // The year is recovered from the combo index with the same offset of 2010 that
                // Load used.
                DateTime FechaInicio = new DateTime(Anio, 1, 1);
                // For a past year the range ends at the last second of December 31. For the
                // current year it ends one second before the first day of the current month, so
                // that month is left out. If the current month is June, for example, the range
                // runs from January 1 to May 31 at 23:59:59.
                DateTime FechaFinal = (Anio == DateTime.Today.Year) ? new DateTime(Anio, DateTime.Today.Month, 1).AddSeconds(-1) : new DateTime(Anio + 1, 1, 1).AddSeconds(-1);

                //validamos si es alguno de esos escenarios 
                if (CLS_Funciones.EsMultiEmpresaByMinetraCorpSys()) {
                    // EditValue holds the PROJECTID value member set by LoadProjects. A null or
                    // non-numeric value makes this line throw, and the catch below reports it.
                    ProjectId = int.Parse(ProjectsLookUpEdit.EditValue.ToString());
                    strConnection = CLS_Solicitud_BAL.getConneccion(ProjectId);
                    dbMetadatosDAL = new CLS_dbMetadatos_DAL(strConnection);
                }
                else if (CLS_Funciones.EsMultiEmpresaByProjectsSys()) {
                    ProjectId = int.Parse(ProjectsLookUpEdit.EditValue.ToString());
                    // The filter matches one project row. If no row matches, indexing the empty
                    // array throws, and the error box reports it.
                    var projectinfoV1 = CLS_Funciones.GetProjectsEBookInfoByProjectSys().Select(string.Format("PROJECTID = '{0}'", ProjectId))?[0];
                    strConnection = projectinfoV1?["ConnectionString"]?.ToString();
                    dbMetadatosDAL = new CLS_dbMetadatos_DAL(strConnection);
                } else {
                    ProjectId = Convert.ToInt32(CONFIG.ProjectCode);
                    strConnection = CONFIG.SystemConnectionString;
                    // In single-company mode the data-access object gets an empty string, while
                    // strConnection still takes the system connection for the company lookup.
                    dbMetadatosDAL = new CLS_dbMetadatos_DAL("");
                }

                // The company is read again on the chosen connection, so the RFC passed to the
                // query belongs to the selected project and not to the system company loaded in
                // Load.
                CompanyBAL = new CLS_CompaniaBAL { ConnectionString = strConnection };
                CompanyInfo = CompanyBAL.GetCompaniaInfo();


                //muestra la ventana de espera
                if (!splashScreen.IsSplashFormVisible) splashScreen.ShowWaitForm();
                splashScreen.SetWaitFormCaption("Consultando información");
                splashScreen.SetWaitFormDescription("Cargando...");
                //Consultamos la información 
                DataTable dtResult = dbMetadatosDAL.GetCuadresResult(FechaInicio, FechaFinal, CompanyInfo.Rfc);

                //si obtenemos informacion la distribullmos y hacemos los calculos necesarios.
                if (dtResult != null && dtResult.Rows.Count > 0) {
                    //anexamos a las columnas las columnas que nos permitiran dictaminar si todo es correcto
                    dtResult.Columns.Add(new DataColumn { ColumnName = "DiferenciaXML", DataType = typeof(int) }); // esta columna tiene como proposito mostrar la cantidad de registros que faltan o sobran en la columna XML
                    dtResult.Columns.Add(new DataColumn { ColumnName = "EstatusMetadatos", DataType = typeof(bool) });// Esta columna tiene el proposito de mostrar el estado de la información de Metadatos, indicando si coincide la cantidad entre metatados y entre detalle de metadatos
                    dtResult.Columns.Add(new DataColumn { ColumnName = "EstatusXML", DataType = typeof(bool) });// esta columna tienen como proposito mostrar el estado de la información de xml, todo esto seria en base a cero las columnas de Diferencia XML, Meta XML, PHP y SAT XML

                    //conviertimos en cero los nulos y realizamos los calculos
                    foreach (DataRow row in dtResult.Rows) {
                        // Missing counts come back as DBNull. They are replaced with 0 here so
                        // that the Convert.ToInt32 calls below read plain numbers.
                        row["CANTIDAD_METADATOS"] = row["CANTIDAD_METADATOS"] == DBNull.Value ? 0 : row["CANTIDAD_METADATOS"];
                        row["Cantidad_DetMetadatos"] = row["Cantidad_DetMetadatos"] == DBNull.Value ? 0 : row["Cantidad_DetMetadatos"];
                        row["Cantidad_gMetadatosSAT"] = row["Cantidad_gMetadatosSAT"] == DBNull.Value ? 0 : row["Cantidad_gMetadatosSAT"];
                        row["Cantidad_gPHPMetadatosSAT"] = row["Cantidad_gPHPMetadatosSAT"] == DBNull.Value ? 0 : row["Cantidad_gPHPMetadatosSAT"];
                        row["CANTIDAD_SAT"] = row["CANTIDAD_SAT"] == DBNull.Value ? 0 : row["CANTIDAD_SAT"];
                        
                        int Diferencia = 0;
                        int MetadatosCount = Convert.ToInt32(row["CANTIDAD_METADATOS"]);
                        int DetMetadatosCount = Convert.ToInt32(row["Cantidad_DetMetadatos"]);
                        int gMetadatosSATCount = Convert.ToInt32(row["Cantidad_gMetadatosSAT"]);
                        int gPHPMetadatossATCount = Convert.ToInt32(row["Cantidad_gPHPMetadatosSAT"]);
                        int XMLCount = Convert.ToInt32(row["CANTIDAD_SAT"]);
                        // Cantidad_gMetadatosSAT joins the sort and so can set the maximum used
                        // for the XML difference, even though it is not part of the
                        // EstatusMetadatos test.
                        int[] cantidades = new int[] { MetadatosCount, DetMetadatosCount, gMetadatosSATCount, gPHPMetadatossATCount };
                        Array.Sort(cantidades);
                        // Cantidades holds the four metadata counts after sorting, so [3] is the
                        // largest, XML excluded. Abs turns a surplus of XML into a positive value.
                        // Example: 12, 12, 12, 12 with XML 9 gives 12 - 9 = 3. With XML 14 against
                        // 12s the difference is 2, so a surplus of XML is flagged.
                        Diferencia = Math.Abs(cantidades[3] - XMLCount);
                        
                        // Only CANTIDAD_METADATOS, Cantidad_DetMetadatos and
                        // Cantidad_gPHPMetadatosSAT are compared, and they must also be positive.
                        // Counts of 10, 10 and 10 give true. Counts of 0, 0 and 0 give false,
                        // because the count must be above zero. Counts of 10, 9 and 10 also give
                        // false.
                        if (MetadatosCount == DetMetadatosCount && MetadatosCount > 0 && MetadatosCount == gPHPMetadatossATCount && MetadatosCount > 0)
                            row["EstatusMetadatos"] = true;
                        else
                            row["EstatusMetadatos"] = false;

                        row["DiferenciaXML"] = Diferencia;
                        // EstatusXML is true only when the largest metadata count equals
                        // CANTIDAD_SAT exactly.
                        row["EstatusXML"] = Diferencia == 0 ? true : false;
                    }

                    // The view is grouped by one column and sorted by TIPO. ExpandAllGroups opens
                    // every group so the month rows show at once, and BestFitColumns sizes the
                    // columns to the new data.
                    ResultGridControl.DataSource = dtResult;
                    ResultGridView.ExpandAllGroups();
                    ResultGridView.BestFitColumns();

                    //Habilitamos los Botones
                    DDBMetadatosbarButtonItem.Enabled = true;
                    DPHPMetadatosbarButtonItem.Enabled = true;
                }
                else {
                    // An empty or null result clears the grid, and the buttons are disabled
                    // because there is no row to download.
                    ResultGridControl.DataSource = null;
                    //Deshabilitamos los Botones
                    DDBMetadatosbarButtonItem.Enabled = false;
                    DPHPMetadatosbarButtonItem.Enabled = false;
                }
            } catch (Exception ex) { MessageBox.Show("VerificarSimpleButton_Click: " + ex.Message, "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally { if (splashScreen.IsSplashFormVisible) splashScreen.CloseWaitForm(); }
        }
        #endregion
        #region "Eventos de botones"

        /// <summary>
        /// Downloads metadata for the month and TIPO of the focused row using
        /// CLS_AnalisisMetadatos. It bulk-inserts the rows it gets through dbMetadatosDAL and
        /// imports them through gMetadatosSATBAL. The finally block always deletes TempMetadata,
        /// closes the wait form and reruns Verify, even when the user answers No, because the
        /// return inside try still runs it.
        /// </summary>
        private void DDBMetadatosbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {

                if (CLS_Funciones.EsMultiEmpresaByMinetraCorpSys()) {
                    ProjectId = int.Parse(ProjectsLookUpEdit.EditValue.ToString());
                    strConnection = CLS_Solicitud_BAL.getConneccion(ProjectId);
                    AnalisisMetadatos = new CLS_AnalisisMetadatos(strConnection, ProjectId.ToString());
                    dbMetadatosDAL = new CLS_dbMetadatos_DAL(strConnection);
                    gMetadatosSATBAL = new CLS_MetadatosSAT_BAL(strConnection);
                }
                else if (CLS_Funciones.EsMultiEmpresaByProjectsSys()) {
                    ProjectId = int.Parse(ProjectsLookUpEdit.EditValue.ToString());
                    var projectinfoV1 = CLS_Funciones.GetProjectsEBookInfoByProjectSys().Select(string.Format("PROJECTID = '{0}'", ProjectId))?[0];
                    strConnection = projectinfoV1?["ConnectionString"]?.ToString();
                    AnalisisMetadatos = new CLS_AnalisisMetadatos(strConnection, ProjectId.ToString());
                    dbMetadatosDAL = new CLS_dbMetadatos_DAL(strConnection);
                    gMetadatosSATBAL = new CLS_MetadatosSAT_BAL(strConnection);
                }
                else {
                    ProjectId = Convert.ToInt32(CONFIG.ProjectCode);
                    strConnection = CONFIG.SystemConnectionString;
                    // In single-company mode every object here gets empty strings, just as Verify
                    // does for its data-access object.
                    AnalisisMetadatos = new CLS_AnalisisMetadatos("", "");
                    dbMetadatosDAL = new CLS_dbMetadatos_DAL("");
                    gMetadatosSATBAL = new CLS_MetadatosSAT_BAL("");
                }

                CompanyBAL = new CLS_CompaniaBAL { ConnectionString = strConnection };
                // The RFC read here fills RFCSolicitante and either RFCEmisor or RFCReceptor of
                // the request.
                CompanyInfo = CompanyBAL.GetCompaniaInfo();

                // The working folder sits under TempMetadata, which the finally block deletes
                // recursively, so nothing kept there survives the click.
                AnalisisMetadatos.ExecutionPath = Path.Combine(Environment.CurrentDirectory, "TempMetadata", "dbMetadatos");
                // The month name and TIPO come from the focused data row. Only the year is taken
                // from the combo, again as index plus 2010.
                DataRow drFocus = ResultGridView.GetFocusedDataRow();
                string mes = drFocus["Mes"].ToString();
                int year = YearComboBoxEdit.SelectedIndex + 2010;
                string tipo = drFocus["TIPO"].ToString();

                DialogResult pregunta = MessageBox.Show($"¿Desea descargar los metadatos del mes de {mes} de {year}?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (pregunta == DialogResult.Yes) {
                    //cargamos la solicitud
                    CLS_SolicitudInfo Solicitud = new CLS_SolicitudInfo();
                    // SetMonth turns the Spanish month name into a number. An unknown name gives
                    // 0, which makes the DateTime constructor throw, and the catch reports it.
                    Solicitud.FechaInicial = new DateTime(year, SetMonth(mes), 1);
                    // SetMonth + 1 would be 13 for December, so December takes the other branch
                    // and ends at the last second of the year. For "Febrero" the range runs from
                    // February 1 to the last second of February, including February 29 in leap
                    // years.
                    Solicitud.FechaFinal = (mes != "Diciembre") ? new DateTime(year, SetMonth(mes) + 1, 1).AddSeconds(-1) : new DateTime(year + 1, 1, 1).AddSeconds(-1);
                    Solicitud.FechaSolicitud = DateTime.Now;
                    Solicitud.RFCSolicitante = CompanyInfo.Rfc;
                    // TIPO is compared without regard to case. Any value other than EMITIDOS is
                    // treated as received, so the RFC goes to RFCReceptor.
                    if (tipo.ToUpper() == "EMITIDOS") {
                        Solicitud.RFCEmisor = CompanyInfo.Rfc;
                        AnalisisMetadatos.Tipo = LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess.CLS_SatCfdiDiarioInfo.Tipo.Emitidos;
                    }
                    else {
                        Solicitud.RFCReceptor = CompanyInfo.Rfc;
                        AnalisisMetadatos.Tipo = LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess.CLS_SatCfdiDiarioInfo.Tipo.Recibidos;
                    }

                    if (!splashScreen.IsSplashFormVisible) splashScreen.ShowWaitForm();
                    splashScreen.SetWaitFormCaption("Importando Metadatos");
                    splashScreen.SetWaitFormDescription($"{tipo} del mes de {mes} de {year}");
                    AnalisisMetadatos.StartProcess(Solicitud);

                    // Whatever the process leaves in TablaTemporal is what gets stored. When it is
                    // null or empty, nothing is written.
                    DataTable dtTemp = AnalisisMetadatos.TablaTemporal;

                    if (dtTemp != null && dtTemp.Rows.Count > 0) {
                        // The rows are stored twice: bulk-inserted for the request's period, and
                        // then imported through the gMetadatosSAT business object.
                        dbMetadatosDAL.InsertBulk(dtTemp, Solicitud.FechaInicial, Solicitud.FechaFinal);
                        gMetadatosSATBAL.ImportMetadata(dtTemp);
                    }
                    // Clearing the table stops its rows from being carried into the next run of
                    // the same object.
                    AnalisisMetadatos.TablaTemporal.Clear();
                }
                else return;

            } catch (Exception ex) { MessageBox.Show("DDBMetadatosbarButtonItem_ItemClick: " + ex.Message, "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally {
                //Eiminamos el directorio de Metadatos 
                var pathTempMetadata = Path.Combine(Environment.CurrentDirectory, "TempMetadata");
                // The directory is deleted recursively, including the ExecutionPath subfolder and
                // any gPHPMetadatos files left by the other handler.
                if (Directory.Exists(pathTempMetadata))
                    Directory.Delete(pathTempMetadata, true);

                if (splashScreen.IsSplashFormVisible) splashScreen.CloseWaitForm();

                //Clic en Verificar para que se recargue el grid
                VerificarSimpleButton.PerformClick();
            }
        }

        /// <summary>
        /// Downloads metadata for the focused month through the PHP process. It first sets the
        /// static Global connection, password, name and id values for the chosen project, then
        /// tries the download once and retries up to three more times. It cleans up the temporary
        /// folders and the cookie file in its finally block and reruns Verify.
        /// </summary>
        private void DPHPMetadatosbarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e) {
            try {
                #region "Cofiguracion para descarga por SATDownloader"
                if (CLS_Funciones.EsMultiEmpresaByMinetraCorpSys()) {
                    ProjectId = int.Parse(ProjectsLookUpEdit.EditValue.ToString());
                    strConnection = CLS_Solicitud_BAL.getConneccion(ProjectId);
                    gPHPMetadatosSATBAL = new CLS_PHPMetadatos_BAL(strConnection);

                    // ConfigureConnectionString runs before the Global assignments, so the
                    // per-project values set just after it are the ones that remain.
                    SysFunctions.ConfigureConnectionString();
                    Global.EbookConnectionString = CLS_Solicitud_BAL.GetConnectionStringByProjectId(ProjectId);
                    Global.PasswordConnectionString = CLS_Solicitud_BAL.GetConnectionStringPass(ProjectId);
                    Global.ProjectName = ProjectsLookUpEdit.Text;
                    Global.ProjectId = ProjectId;
                }
                else if (CLS_Funciones.EsMultiEmpresaByProjectsSys()) {
                    ProjectId = int.Parse(ProjectsLookUpEdit.EditValue.ToString());
                    var projectinfoV1 = CLS_Funciones.GetProjectsEBookInfoByProjectSys().Select(string.Format("PROJECTID = '{0}'", ProjectId))?[0];
                    // A second lookup supplies the password connection for the same PROJECTID. As
                    // with the first lookup, no matching row makes the indexing throw.
                    var projectinfoV2 = CLS_Funciones.GetProjectsPasswordInfoByProjectSys().Select(string.Format("PROJECTID = '{0}'", ProjectId))?[0];
                    strConnection = projectinfoV1?["ConnectionString"]?.ToString();
                    gPHPMetadatosSATBAL = new CLS_PHPMetadatos_BAL(strConnection);

                    SysFunctions.ConfigureConnectionString();
                    Global.EbookConnectionString = strConnection;
                    Global.PasswordConnectionString = projectinfoV2?["ConnectionString"]?.ToString();
                    Global.ProjectName = projectinfoV1?["PROJECTNAME"]?.ToString();
                    Global.ProjectId = ProjectId;
                }
                else {
                    gPHPMetadatosSATBAL = new CLS_PHPMetadatos_BAL("");
                    strConnection = CONFIG.SystemConnectionString;
                    SysFunctions.ConfigureConnectionString();
                    Global.EbookConnectionString = CONFIG.SystemConnectionString;
                    Global.PasswordConnectionString = CONFIG.CONN_STRING_PASS;
                    Global.ProjectName = CONFIG.ProjectName;
                    // In single-company mode every Global value comes from CONFIG.
                    Global.ProjectId = Convert.ToInt32(CONFIG.ProjectCode);
                }
                #endregion

                CompanyBAL = new CLS_CompaniaBAL { ConnectionString = strConnection };
                // CompanyInfo must hold the selected project's company here, because the download
                // RFC and the cookie file name in finally both use its Rfc.
                CompanyInfo = CompanyBAL.GetCompaniaInfo();

                DataRow drFocus = ResultGridView.GetFocusedDataRow();
                string mes = drFocus["Mes"].ToString();
                int year = YearComboBoxEdit.SelectedIndex + 2010;
                string tipo = drFocus["TIPO"].ToString();

                DialogResult pregunta = MessageBox.Show($"¿Desea descargar los metadatos del mes de {mes} de {year}?", "Pregunta", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (pregunta == DialogResult.Yes) {
                    //cargamos la solicitud
                    DownloadInfo downloadSettings = new DownloadInfo {
                        StartDate = new DateTime(year, SetMonth(mes), 1),
                        OutputFolder = Path.Combine(Environment.CurrentDirectory, "TempPHP"),
                        Rfc = CompanyInfo.Rfc,
                        CerFolder = Path.Combine(Environment.CurrentDirectory, "TempPHP", "FIEL"),
                        Ciec = AuditaNETFunctions.GetCiec(),
                        TypeDownloand = TypeDownloand.Metadata
                    };

                    downloadSettings.EndDate = (mes != "Diciembre") ? new DateTime(year, SetMonth(mes) + 1, 1).AddSeconds(-1) : new DateTime(year + 1, 1, 1).AddSeconds(-1);

                    if (tipo.ToUpper() == "EMITIDOS") {
                        downloadSettings.Emited = true;
                        downloadSettings.Received = false;
                    }
                    else {
                        downloadSettings.Emited = false;
                        downloadSettings.Received = true;
                    }

                    if (!splashScreen.IsSplashFormVisible) splashScreen.ShowWaitForm();
                    splashScreen.SetWaitFormCaption("Importando Metadatos");
                    splashScreen.SetWaitFormDescription($"{tipo} del mes de {mes} de {year}");

                    // Fiel.DownloadLocal is given the same CerFolder path that downloadSettings
                    // points at, and this happens before the first download attempt.
                    Fiel.DownloadLocal(downloadSettings.CerFolder);
                    //obtenemos los metadatos por PHP
                    bool emitidos = DownloadByPHPProcess(downloadSettings);
                    if (!emitidos) {
                        // The retry loop runs at most three more times, each after a 60-second
                        // pause on the calling thread. Trace: the first try fails, then retries 1
                        // and 2 fail and raise the counter to 3, and retry 3 fails and throws.
                        // That makes four downloads at most before the error box appears.
                        int attemp = 1;
                        do {
                            splashScreen.SetWaitFormCaption("Reintentando Descarga");
                            splashScreen.SetWaitFormDescription($"Intento {attemp} de 3");
                            System.Threading.Thread.Sleep(60000);
                            bool execute = DownloadByPHPProcess(downloadSettings);
                            if (execute == true)
                                break;
                            else if (!execute && attemp == 3)
                                throw new Exception("No se pudo completar la descarga de metatados mediante esta opción");
                            else attemp++;
                        } while (attemp < 4);
                    }
                }
                else return;

            } catch (Exception ex) { MessageBox.Show("DPHPMetadatosbarButtonItem_ItemClick: " + ex.Message, "Error.", MessageBoxButtons.OK, MessageBoxIcon.Error); }
            finally {
                //Eiminamos el directorio de Metadatos 
                var pathTempPHP = Path.Combine(Environment.CurrentDirectory + "", "TempPHP");
                // The folder name is built from CurrentDirectory, so it resolves to the same
                // TempPHP folder that the download settings used.
                if (Directory.Exists(pathTempPHP))
                    Directory.Delete(pathTempPHP, true);

                //Eiminamos el directorio de Metadatos 
                var pathTempMetadata = Path.Combine(Environment.CurrentDirectory, "TempMetadata");
                if (Directory.Exists(pathTempMetadata))
                    Directory.Delete(pathTempMetadata, true);

                // The cookie file name uses the lowercased RFC, so it is found in the scripts
                // folder whatever the case of the stored RFC.
                string cookie_filename = Path.Combine(Environment.CurrentDirectory + "", "scripts", "cookie-" + CompanyInfo.Rfc.ToLower() + "-fiel.json");
                if (File.Exists(cookie_filename)) File.Delete(cookie_filename);

                if (splashScreen.IsSplashFormVisible) splashScreen.CloseWaitForm();

                //Clic en Verificar para que se recargue el grid
                VerificarSimpleButton.PerformClick();
            }
        }

        #endregion
        #region "Eventos del grid"
        /// <summary>
        /// Colors each data row green when both status flags are true and salmon otherwise. Group
        /// rows have negative handles, so they are skipped. A DBNull status counts as false, which
        /// makes the row salmon.
        /// </summary>
        private void ResultGridView_RowStyle(object sender, RowStyleEventArgs e) {
            try {
                if (e.RowHandle >= 0) //if row is not group row
                {
                    bool EstatusMetadatos = ResultGridView.GetRowCellValue(e.RowHandle, ResultGridView.Columns["EstatusMetadatos"]) != DBNull.Value ? Convert.ToBoolean(ResultGridView.GetRowCellValue(e.RowHandle, ResultGridView.Columns["EstatusMetadatos"])) : false;
                    bool EstatusXML = ResultGridView.GetRowCellValue(e.RowHandle, ResultGridView.Columns["EstatusXML"]) != DBNull.Value ? Convert.ToBoolean(ResultGridView.GetRowCellValue(e.RowHandle, ResultGridView.Columns["EstatusXML"])) : false;

                    if (EstatusMetadatos && EstatusXML)
                        e.Appearance.BackColor = Color.LightGreen;
                    else
                        e.Appearance.BackColor = Color.Salmon;
                }
            } catch (Exception) { throw; }
        }
        #endregion
        #region "Métodos"
        /// <summary>
        /// Binds the project picker to the list from CLS_Solicitud_BAL and selects the first row.
        /// Its PROJECTID value member becomes the EditValue that the handlers parse. Errors are
        /// rethrown with the method name in front, so the error box from Load names where they
        /// happened.
        /// </summary>
        private void LoadProjects() {
            try {
                CLS_Solicitud_BAL Solicitud_BAL = new CLS_Solicitud_BAL();
                DataTable dtprojects_info = Solicitud_BAL.getAllUserDBMINETRAconAuditaNet();
                ProjectsLookUpEdit.Properties.DataSource = dtprojects_info;
                ProjectsLookUpEdit.Properties.DisplayMember = "PROJECTNAME";
                ProjectsLookUpEdit.Properties.ValueMember = "PROJECTID";
                ProjectsLookUpEdit.ItemIndex = 0;
            } catch (System.Exception ex) { throw new Exception("LoadProjects: " + ex.Message); }
        }
        /// <summary>
        /// Same binding as LoadProjects, but the list comes from GetProjectsEBookInfoByProjectSys.
        /// The handlers query that same source again to find the connection string for the selected
        /// PROJECTID.
        /// </summary>
        private void LoadProjectsByProjectsSys() {
            try {
                var dtprojects_info = CLS_Funciones.GetProjectsEBookInfoByProjectSys();
                ProjectsLookUpEdit.Properties.DataSource = dtprojects_info;
                ProjectsLookUpEdit.Properties.DisplayMember = "PROJECTNAME";
                ProjectsLookUpEdit.Properties.ValueMember = "PROJECTID";
                ProjectsLookUpEdit.ItemIndex = 0;
            } catch (Exception ex) { throw new Exception("LoadProjectsByProjectsSys: " + ex.Message); }
        }

        /// <summary>
        /// Single-company mode: the picker is disabled and gets a one-row table holding
        /// CONFIG.ProjectCode. The display name is RazonSocial, or NombreComercial when RazonSocial
        /// is blank or whitespace.
        /// </summary>
        private void SetProjectDefault() {

            try {
                ProjectsLookUpEdit.Enabled = false;
                string companyname = !string.IsNullOrWhiteSpace(CompanyInfo.RazonSocial) ? CompanyInfo.RazonSocial : CompanyInfo.NombreComercial;
                DataTable dtcomp = new DataTable { Columns = { new DataColumn { ColumnName = "PROJECTID" }, new DataColumn { ColumnName = "PROJECTNAME" } } };
                DataRow dr = dtcomp.NewRow();
                dr["PROJECTID"] = CONFIG.ProjectCode;
                dr["PROJECTNAME"] = companyname;
                dtcomp.Rows.Add(dr);
                ProjectsLookUpEdit.Properties.DataSource = dtcomp;
                ProjectsLookUpEdit.Properties.DisplayMember = "PROJECTNAME";
                ProjectsLookUpEdit.ItemIndex = 0;
            } catch (System.Exception ex) { throw new Exception("SetProjectDefault: " + ex.Message); }
        }

        /// <summary>
        /// Maps a Spanish month name to its number, ignoring case, so "marzo" gives 3. Any other
        /// text gives 0. Callers pass the grid's Mes value straight into a DateTime, so a 0
        /// surfaces there as an exception.
        /// </summary>
        private int SetMonth(string Month) {
            int month = 0;
            switch (Month.ToUpper()) {
                case "ENERO":
                    month = 1;
                    break;
                case "FEBRERO":
                    month = 2;
                    break;
                case "MARZO":
                    month = 3;
                    break;
                case "ABRIL":
                    month = 4;
                    break;
                case "MAYO":
                    month = 5;
                    break;
                case "JUNIO":
                    month = 6;
                    break;
                case "JULIO":
                    month = 7;
                    break;
                case "AGOSTO":
                    month = 8;
                    break;
                case "SEPTIEMBRE":
                    month = 9;
                    break;
                case "OCTUBRE":
                    month = 10;
                    break;
                case "NOVIEMBRE":
                    month = 11;
                    break;
                case "DICIEMBRE":
                    month = 12;
                    break;
                default:
                    month = 0;
                    break;
            }
            return month;
        }

        /// <summary>
        /// Runs the PHP download once and judges its text output. It returns false for an empty
        /// result, for output containing "ERROR" or for output containing "TOTAL FOUND: 0".
        /// Otherwise it moves the metadata*.txt files from the current directory into
        /// TempMetadata/gPHPMetadatos, imports each one, and returns true. Exceptions are rethrown
        /// with the method name added.
        /// </summary>
        private bool DownloadByPHPProcess(DownloadInfo downloadInfo) {
            try {
                string resultados = PhpProcess.RunProcess(downloadInfo, false, false);
                resultados?.Trim();
                if (!string.IsNullOrWhiteSpace(resultados)) {
                    if (!resultados.Contains("ERROR")) {
                        if (!resultados.Contains("TOTAL FOUND: 0")) {
                            var nu = new DirectoryInfo(Environment.CurrentDirectory);
                            // The PHP process leaves its metadata*.txt files in the current
                            // directory. Only files matching that pattern are moved.
                            var files = nu.GetFiles("metadata*.txt");
                            string temporal = Path.Combine(Environment.CurrentDirectory, "TempMetadata", "gPHPMetadatos");
                            if (!Directory.Exists(temporal)) Directory.CreateDirectory(temporal);
                            if (files != null && files.Length != 0) {
                                foreach (var file in files) {
                                    // A file with the same name left in the target folder is
                                    // deleted first, because File.Move fails when the destination
                                    // already exists.
                                    if (File.Exists(temporal + "\\" + file.Name))
                                        File.Delete(temporal + "\\" + file.Name);

                                    File.Move(file.FullName, temporal + "\\" + file.Name);
                                }
                            }

                            //asignamos los datos a gMetadatosSAT_PHP
                            files = new DirectoryInfo(temporal).GetFiles("metadata*.txt");
                            // The target folder is listed again, so files from an earlier attempt
                            // that stayed in it are imported as well.
                            if (files != null && files.Length != 0) {
                                foreach (var file in files) {
                                    // Each file is turned into a table and imported on its own.
                                    // TablaTemporal is cleared after each import so the rows of
                                    // one file are not carried into the next.
                                    gPHPMetadatosSATBAL.ImportMetadata(gPHPMetadatosSATBAL.FileToTable(file.FullName));
                                    gPHPMetadatosSATBAL.TablaTemporal.Clear();
                                }
                            }
                            // This returns true even when no files were found, because output
                            // without an error or zero-records marker counts as success.
                            return true;
                        }
                        else return false;
                    }
                    else return false;
                } else return false;
            } catch (Exception ex) { throw new Exception("DownloadByPHPProcess: " + ex.Message); }
        }
        #endregion
    }
}
