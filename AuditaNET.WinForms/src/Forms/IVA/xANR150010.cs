/*
 * Drives a yearly IVA summary dashboard. When the form is shown, it loads the company name and the
 * last portal sync date on a worker thread. It then either waits for the user to pick a year, or,
 * when a caller set Year beforehand, loads the dashboard layout and that year's data right away.
 * LoadDesign must finish before LoadData: it swaps the layout's SQL source for an object data
 * source named dashboardObjectDataSource1, and LoadData then feeds the queried table into that
 * source. Every long step fires LOADING and later DONE (or MSG_ERR) through callback, which locks
 * the controls, shows the splash and later undoes both. Clicks on the dashboard remember the
 * clicked rows so the ribbon detail buttons can open per-month forms.
 */
namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.IVA
{
    #region References
    using System;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using DevExpress.DashboardWin;
    using DevExpress.Utils;
    using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Declaracion;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Process;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Declaracion;
    using DevExpress.DashboardCommon;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Linq;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
    using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
    using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties;
    using DevExpress.DataAccess.ConnectionParameters;
    using static LORVAVEX.PROCNASA.GLOBAL;
    using DevExpress.XtraEditors;
    #endregion

    public partial class xANR150010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        #region Properties
        /// <summary>
        /// Shared event channel: LOADING, DONE, MSG_ERR and MSG_OK fired here are routed to
        /// Callback_GralCallBack, which toggles the splash and the control lock.
        /// </summary>
        protected CLS_BackgroundCallBack callback;
        /// <summary>
        /// Business object that computes and stores IVA, returns the grouped monthly summary and
        /// clears earlier portal syncs.
        /// </summary>
        protected CLS_IVA_BAL IVA_BAL;
        /// <summary>
        /// Overlay shown on LOADING or SHOWLOADING and hidden on DONE, HIDELOADING or MSG_ERR.
        /// </summary>
        protected PROCNASA.Controls.CTRL_LoadingSplash splash;
        /// <summary>
        /// Set by a caller before showing the form. A value above zero selects that year and loads
        /// it at once; zero leaves the current year selected with only the layout loaded.
        /// </summary>
        public int Year { get; set; }
        /// <summary>
        /// Runs the portal sync; its OnCallback events go to the same handler as callback.
        /// </summary>
        private CLS_RPTVisor_BAL RPTVisorBAL;
        #endregion

        #region Constants
        /// <summary>
        /// Se utiliza para llenar el año2024 combobox
        /// </summary>
        private const int YEAR_MIN = 2024;
        /// <summary>
        /// Nombre del dashboard a cargar
        /// </summary>
        private const string DASHBOARD_NAME = "Dashboard_IVA_Calculo_Resumen_Mensual_Group";
        /// <summary>
        /// Días, si el SAT no ha generado el visor se quita este número de días
        /// </summary>
        private const int DELAY_DAYS_SAT = 1;
        #endregion

        #region Fields
        /// <summary>
        /// Rows behind the last clicked dashboard element; null until the user clicks, which is
        /// what the detail buttons check.
        /// </summary>
        private DashboardUnderlyingDataSet currentUnderlying;
        /// <summary>
        /// Built on a worker thread by LoadDesign and then handed to the viewer on the UI thread.
        /// </summary>
        private Dashboard dashboard;
        /// <summary>
        /// True only while the Shown handler loads a preset Year. It makes LoadData reload the
        /// whole dashboard instead of calling ReloadData.
        /// </summary>
        private bool isExternalCall = false;
        /// <summary>
        /// Dashboard layout XML after the data source swap. LoadDesign fills it.
        /// </summary>
        private string xmlDashboard = string.Empty;
        #endregion

        #region Constructor
        /// <summary>
        /// Builds the controls first, because the splash and the viewer settings below need them to
        /// exist.
        /// </summary>
        public xANR150010()
        {
            InitializeComponent();
            // A failure here is reported through callback as MSG_ERR, so the form still opens and
            // shows the error box.
            try
            {
                // Splash covering this form, using the Panel2x2 loading style with default
                // horizontal alignment.
                splash = new PROCNASA.Controls.CTRL_LoadingSplash(
                    this, PROCNASA.Controls.CTRL_LoadingSplash.eLoadingType.Panel2x2, DevExpress.Utils.HorzAlignment.Default);
                callback = new CLS_BackgroundCallBack();
                callback.GralCallBack += Callback_GralCallBack;

                IVA_BAL = new CLS_IVA_BAL();
                // Shows the form's Name in the status item that FormNameBarStaticItem holds.
                FormNameBarStaticItem.Caption = Name;

                RPTVisorBAL = new CLS_RPTVisor_BAL(null, "");
                RPTVisorBAL.OnCallback += Callback_GralCallBack;

                // Object data sources in the loaded layout are kept as declared. LoadData supplies
                // their rows through DataLoading.
                this.SummaryDashboardViewer.DataSourceOptions.ObjectDataSourceLoadingBehavior = DevExpress.DataAccess.DocumentLoadingBehavior.LoadAsIs;
                // The tab control has a single page, so its header is hidden.
                this.SummaryXtraTabControl.ShowTabHeader = DefaultBoolean.False;
            }
            catch (Exception f)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = f.Message });
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Obtiene la información de la empresa
        /// </summary>
        /// <returns></returns>
        public CLS_CompaniaInfo GetCompanyInfo()
        {
            // When no company exists, the exception thrown in the try is caught and wrapped by the
            // catch below. The message reads "GetCompanyInfo: No existe información de la empresa,
            // ...".
            try
            {
                CLS_CompaniaInfo info = new CLS_CompaniaBAL().GetCompaniaInfo();
                if (info == null)
                    throw new Exception("No existe información de la empresa, por favor configure...");

                return info;
            }
            catch (Exception ex)
            {
                throw new Exception("GetCompanyInfo: " + ex.Message);
            }
        }

        /// <summary>
        /// Obtiene la fecha con la que fueron sincronizados los visores
        /// </summary>
        /// <returns></returns>
        public DateTime LastUpdateOfVisores()
        {
            // Returns the date the portal viewers were last synced. Any failure is rethrown with
            // the prefix "LastUpdateOfVisores: ".
            try
            {
                return new CLS_VisoresSATBAL().GetVarEnvLastUpdate();
            }
            catch (Exception ex)
            {
                throw new Exception("LastUpdateOfVisores: " + ex.Message);
            }
        }

        /// <summary>
        /// Carga el diseño del dashboard
        /// </summary>
        /// <returns></returns>
        private Task LoadDesign()
        {
            // Returns the task without awaiting it. Errors inside the lambda come out when the
            // caller awaits; the catch below only covers creating the task.
            Task xTask;
            try
            {
                xTask = Task.Run(() =>
                {
                    // Replaced on every call, so each load starts from a fresh layout.
                    dashboard = new Dashboard();

                    // Reads the stored layout by DASHBOARD_NAME and rewrites it. Each reference to
                    // dashboardSqlDataSource1 now points to dashboardObjectDataSource1, whose XML
                    // is built from an empty DataTable. The component name must match the one
                    // LoadData checks in DataLoading, or that source gets no rows.
                    this.xmlDashboard = new CLS_IVA_DAL().GetDashboardXML(DASHBOARD_NAME);
                    this.xmlDashboard = new CLS_IVA_DAL().UpdateDashboardDataSources(this.xmlDashboard,
                        new List<ReplaceDataSource>()
                        {
                            new ReplaceDataSource(){ OldDataSource = "dashboardSqlDataSource1", NewDataSource = "dashboardObjectDataSource1" }
                        },
                        new List<XElement>(){
                            new DashboardObjectDataSource("Data Source 1", new DataTable(){}){ ComponentName ="dashboardObjectDataSource1" }.SaveToXml()
                        });
                    // Parses the rewritten XML as UTF-8 into the dashboard object.
                    dashboard.LoadFromXml(new MemoryStream(Encoding.UTF8.GetBytes(this.xmlDashboard)));

                    // The viewer belongs to the UI thread, so the dashboard is assigned through
                    // Invoke.
                    SummaryDashboardViewer.Invoke(new Action(() =>
                    {
                        SummaryDashboardViewer.Dashboard = dashboard;
                    }));
                });
            }
            catch (Exception ex)
            {
                throw new Exception("LoadDesign: " + ex.Message);
            }

            return xTask;
        }
        /// <summary>
        /// Carga los datos para el dashboard
        /// </summary>
        /// <returns></returns>
        private Task LoadData()
        {
            // Needs LoadDesign to have run first: the external-call branch reads
            // SummaryDashboardViewer.Dashboard.
            Task xTask;
            try
            {
                xTask = Task.Run(() =>
                {
                    // Takes the year from the combo text. The text must be a plain integer, or
                    // Parse throws and the awaiting caller gets the error.
                    var xYear = Int32.Parse(YearsComboBoxEdit.Text);
                    // Runs the summary query off the UI thread; dt is captured by the DataLoading
                    // handler below.
                    var dt = IVA_BAL.GetStoredSummaryPerMonthGrouped(xYear);

                    SummaryDashboardViewer.Invoke(new Action(() =>
                    {
                        // Supplies dt whenever the viewer asks for rows of
                        // dashboardObjectDataSource1. Other data sources are left alone.
                        this.SummaryDashboardViewer.DataLoading += delegate (object s, DataLoadingEventArgs ev) {
                            if (ev.DataSourceComponentName == "dashboardObjectDataSource1")
                                ev.Data = dt;
                        };
                        // A year picked by the user only needs the viewer to ask again for its
                        // data, which raises DataLoading.
                        if (!this.isExternalCall)
                        {
                            this.SummaryDashboardViewer.ReloadData();
                        }
                        // For a preset Year, the current layout is saved to XML and loaded again,
                        // so the viewer rebuilds from the layout and asks for the data through
                        // DataLoading.
                        if (this.Year > 0 && this.isExternalCall)
                        {
                            this.SummaryDashboardViewer.LoadDashboard(
                                new MemoryStream(Encoding.UTF8.GetBytes(this.SummaryDashboardViewer.Dashboard.SaveToXDocument().ToString())));
                        }
                    }));
                });
            }
            catch (Exception ex)
            {
                throw new Exception("LoadData: " + ex.Message);
            }

            return xTask;
        }
        /// <summary>
        /// Ejecuta el proceso de cálculo del IVA
        /// </summary>
        /// <returns></returns>
        private Task RunCalc()
        {
            // The calculation runs on a worker thread. The LOADING and DONE events fired inside
            // also reach the handler from that thread.
            Task xTask;
            try
            {
                xTask = Task.Run(() =>
                {
                    var xYear = Int32.Parse(YearsComboBoxEdit.Text);
                    SetProgramMessage("");
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = "Calculando y almacenando IVA ...", MssgGral = "Por favor espere..." });
                    // Sets TimeoutQuery on IVA_BAL to 9999 before the long process starts.
                    IVA_BAL.TimeoutQuery = 9999;

                    // Covers the whole selected year: for 2025 that is 1 January 2025 to 31
                    // December 2025. A result of zero or less is shown as a failed calculation,
                    // and a positive one as finished.
                    int y = IVA_BAL.StartProcessIVA(new DateTime(xYear, 1, 1), new DateTime(xYear, 12, 31));
                    if (y <= 0)
                    {
                        SetProgramMessage("No se ha podido realizar el cálculo...");
                    }
                    if (y > 0)
                    {
                        SetProgramMessage("Cálculo finalizado...");
                    }
                    // Fired after either outcome, so the controls are unlocked and the splash
                    // hidden.
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                });
            }
            catch (Exception ex)
            {
                throw new Exception("RunCalc: " + ex.Message);
            }

            return xTask;
        }
        /// <summary>
        /// Ejecuta la sincronización con el portal
        /// </summary>
        private void LoadPortal()
        {
            // Runs on the calling thread, with no Task wrapper.
            try
            {
                // Cuts the time part off by formatting to yyyy-MM-dd and parsing back. The current
                // time becomes today at 00:00.
                var current = DateTime.Now;
                current = DateTime.Parse(current.ToString("yyyy-MM-dd"));
                var prevDay = current.AddDays(-DELAY_DAYS_SAT);
                // Syncs only when the stored date is older than the threshold. With DELAY_DAYS_SAT
                // at 1, prevDay is yesterday at 00:00. A last update from two days ago runs the
                // sync; one from yesterday morning skips it.
                if (GenerateAtDateEdit.DateTime < prevDay)
                {
                    SetProgramMessage("");
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = "Sincronizando información del Portal ...", MssgGral = "Por favor espere..." });

                    // Sets the auto, form and server-0 flags to false before starting the sync,
                    // the same sequence the ribbon sync button uses.
                    RPTVisorBAL.SetIsAuto(false);
                    RPTVisorBAL.SetWithForm(false);
                    RPTVisorBAL.SetWithServer0(false);
                    RPTVisorBAL.StartSyncVisoresSAT(0, false);
                    SetProgramMessage("Sincronización finalizada ...");
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                }
            }
            catch (Exception ex)
            {
                throw new Exception("LoadPortal: " + ex.Message);
            }
        }
        /// <summary>
        /// Ejecuta la acción del 1er nivel en el dashboard
        /// </summary>
        /// <param name="underlying"></param>
        public void PerformNextLevel(DashboardUnderlyingDataSet underlying)
        {
            // Uses only the first row of the clicked data. Empty data, a missing MES or ANIO
            // column, or a MES with no two-digit run makes this throw, and the error is rethrown
            // with the method prefix.
            try
            {
                var mes = underlying[0]["MES"].ToString();
                // Keeps the first two-digit run of MES. A value such as "03 Marzo" gives "03",
                // which parses to month 3.
                mes = new Regex(@"\d{2}").Match(mes).Value;

                // Opens xANR160010 without blocking, passing the clicked row's year and month.
                xANR160010 frm = new xANR160010()
                {
                    Year = Int32.Parse(underlying[0]["ANIO"].ToString()),
                    Month = Int32.Parse(mes)
                };
                frm.Show();
            }
            catch (Exception ex)
            {
                throw new Exception("PerformNextLevel: " + ex.Message);
            }
        }
        /// <summary>
        /// Ejecuta la acción del último nivel en el dashboard
        /// </summary>
        /// <param name="underlying"></param>
        public void PerformLastLevel(DashboardUnderlyingDataSet underlying)
        {
            // Same month extraction as PerformNextLevel, with the same failures on empty rows or a
            // MES lacking two digits.
            try
            {
                var mes = underlying[0]["MES"].ToString();
                mes = new Regex(@"\d{2}").Match(mes).Value;

                // Opens xANR170010 without blocking, with the same year and month.
                xANR170010 frm = new xANR170010()
                {
                    Year = Int32.Parse(underlying[0]["ANIO"].ToString()),
                    Month = Int32.Parse(mes),
                };
                frm.Show();
            }
            catch (Exception ex)
            {
                throw new Exception("PerformLastLevel: " + ex.Message);
            }
        }
        /// <summary>
        /// Desactiva controles principales del formulario
        /// </summary>
        public void LockControlsForm()
        {
            // Disables the year selector, the search button and the four ribbon actions. The
            // company combo and the date editor are read-only already and are not touched.
            try
            {
                YearsComboBoxEdit.Enabled = false;
                CalculateSimpleButton.Enabled = false;
                RunCalcBarButtonItem.Enabled = false;
                SyncPortalBarButtonItem.Enabled = false;
                DetailPerTaxesBarButtonItem.Enabled = false;
                DetailPerCFDIBarButtonItem.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception("LockControlsForm: " + ex.Message);
            }
        }
        /// <summary>
        /// Activa controles principales del formulario
        /// </summary>
        public void UnlockControlsForm()
        {
            // Undoes LockControlsForm on exactly the same six controls.
            try
            {
                YearsComboBoxEdit.Enabled = true;
                CalculateSimpleButton.Enabled = true;
                RunCalcBarButtonItem.Enabled = true;
                SyncPortalBarButtonItem.Enabled = true;
                DetailPerTaxesBarButtonItem.Enabled = true;
                DetailPerCFDIBarButtonItem.Enabled = true;
            }
            catch (Exception ex)
            {
                throw new Exception("UnlockControlsForm: " + ex.Message);
            }
        }


        /// <summary>
        /// Dispatches on Response.StepCustom. LOADING locks the controls, disables events and shows
        /// the splash with the given caption and detail. DONE and MSG_ERR undo that, and MSG_ERR
        /// also shows MssgError in the program message when it has one, then opens an error box.
        /// Unknown steps are ignored.
        /// </summary>
        private void Callback_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "MSG_OK":
                        MessageBox.Show(e.Response.MssgDet, e.Response.MssgGral, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        break;
                    case "MSG_ERR":
                        UnlockControlsForm();
                        bEnableEvents = true;
                        splash.Hide();
                        if (!string.IsNullOrWhiteSpace(e.Response.MssgError))
                            SetProgramMessage(e.Response.MssgError);
                        MessageBox.Show(e.Response.MssgDet, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        break;
                    case "LOADING":
                        LockControlsForm();
                        bEnableEvents = false;
                        splash.SetCaption(e.Response.MssgGral);
                        splash.SetDescription(e.Response.MssgDet);
                        splash.Show();
                        break;
                    case "DONE":
                        UnlockControlsForm();
                        bEnableEvents = true;
                        splash.Hide();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception error)
            {
                // If the handler itself fails, the controls are unlocked so the form stays usable,
                // but the splash state is left as it was.
                UnlockControlsForm();
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Overload that reads the info object directly. It only shows or hides the splash and
        /// toggles bEnableEvents; the controls are never locked here.
        /// </summary>
        private void Callback_GralCallBack(object sender, CLS_BackgroundResponseInfo e)
        {
            try
            {
                switch (e.StepCustom)
                {
                    case "SHOWLOADING":
                        bEnableEvents = false;
                        splash.SetCaption(e.MssgGral);
                        splash.SetDescription(e.MssgDet);
                        splash.Show();
                        break;
                    case "HIDELOADING":
                        bEnableEvents = true;
                        splash.Hide();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception error)
            {
                UnlockControlsForm();
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Windows Forms Events
        /// <summary>
        /// The try block is empty; all startup work happens in the Shown handler.
        /// </summary>
        private void xANR150010_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception error)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = error.Message });
            }
        }
        /// <summary>
        /// Evento Mostrado del formulario
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void xANR150010_Shown(object sender, EventArgs e)
        {
            try
            {
                // Fills five years starting at YEAR_MIN, 2024 to 2028, or up to the current year if
                // that is later. Each item's index equals year minus YEAR_MIN, which the
                // SelectedIndex assignments below rely on.
                YearsComboBoxEdit.Properties.Items.AddRange(Enumerable.Range(YEAR_MIN, Math.Max(5, DateTime.Now.Year - YEAR_MIN + 1)).ToArray());
                // Exceptions inside the worker lambda are stored here as text. They are rethrown
                // after the await so the outer catch handles them on the UI thread.
                var msg_error = "";

                await Task.Run(() =>
                {
                    try
                    {
                        // Both lookups throw with a method prefix, so msg_error shows which one
                        // failed.
                        var company_info = GetCompanyInfo();
                        var last_update_of_viewers = LastUpdateOfVisores();

                        // The worker thread cannot touch controls, so each value is set through
                        // Invoke on its own control.
                        CompanyNameComboBoxEdit.Invoke(new Action(() => CompanyNameComboBoxEdit.Text = company_info.RazonSocial));
                        // The hidden date editor keeps the last sync date that LoadPortal compares
                        // against.
                        GenerateAtDateEdit.Invoke(new Action(() => GenerateAtDateEdit.DateTime = last_update_of_viewers));
                        LastUpdateLabelControl.Invoke(new Action(() => LastUpdateLabelControl.Text = last_update_of_viewers.ToString("dd/MM/yyyy")));
                    }
                    catch (Exception error)
                    {
                        msg_error = error.Message;
                    }
                });
                if (!string.IsNullOrWhiteSpace(msg_error))
                    throw new Exception(msg_error);

                // A preset year picks its item by offset: Year 2026 gives index 2. Year must lie
                // within the filled range for the index to be valid.
                if (Year > 0)
                    YearsComboBoxEdit.SelectedIndex = Year - YEAR_MIN;
                // Opened standalone: the current year is selected and only the layout is loaded.
                // Data waits for the search button.
                if (Year == 0)
                {
                    YearsComboBoxEdit.SelectedIndex = YearsComboBoxEdit.SelectedIndex = DateTime.Now.Year - YEAR_MIN;
                    await LoadDesign();
                }

                if (Year > 0)
                {
                    // Set before LoadData so it takes the full reload branch rather than
                    // ReloadData.
                    this.isExternalCall = true;
                    SetProgramMessage("");
                    callback.FireEvent(new CLS_BackgroundResponseInfo()
                    {
                        StepCustom = "LOADING",
                        MssgDet = String.Format("Consultando IVA del año {0} ...", Int32.Parse(YearsComboBoxEdit.Text)),
                        MssgGral = "Por favor espere..."
                    });

                    // The layout load is awaited before the data load, since LoadData reuses the
                    // viewer's dashboard.
                    var seqTask = LoadDesign();
                    await seqTask;
                    await LoadData();

                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                    SetProgramMessage(String.Format("Se ha consultado el IVA del año {0} ...", Int32.Parse(YearsComboBoxEdit.Text)));
                }

                // Fired on every path, so the splash and the control lock are always cleared when
                // startup ends.
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
            }
            catch (Exception ex)
            {
                // Clears the loading state before the warning box, so the form is not left locked
                // behind the message.
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                MessageBox.Show(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Consulta el IVA desde la base de datos
        /// </summary>
        private async void CalculateSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // A year picked by the user makes LoadData call ReloadData. This relies on the
                // layout loaded during Shown.
                this.isExternalCall = false;
                SetProgramMessage("");
                // Parsing the year text here throws before LoadData runs when the text is not
                // numeric, and the error is reported as MSG_ERR.
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = String.Format("Consultando IVA del año {0} ...", Int32.Parse(YearsComboBoxEdit.Text)), MssgGral = "Por favor espere..." });

                await LoadData();

                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                SetProgramMessage(String.Format("Se ha consultado el IVA del año {0} ...", Int32.Parse(YearsComboBoxEdit.Text)));
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        /// <summary>
        /// Inicia el proceso de sincronización con el portal
        /// </summary>
        private void SyncPortalBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The whole sync runs on the UI thread, not on a worker.
            try
            {
                SetProgramMessage("");
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = "Limpiando sincronización previa ...", MssgGral = "Por favor espere..." });
                // Clears the previous sync before the new one starts; the two LOADING events
                // update the splash text between the steps.
                IVA_BAL.CleanPortalSync();

                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = "Sincronizando información del Portal ...", MssgGral = "Por favor espere..." });
                RPTVisorBAL.SetIsAuto(false);
                RPTVisorBAL.SetWithForm(false);
                RPTVisorBAL.SetWithServer0(false);
                RPTVisorBAL.StartSyncVisoresSAT(0, false);
                SetProgramMessage("Sincronización finalizada ...");
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });

                // Reads the new sync date back so the hidden editor used by LoadPortal and the
                // visible label both show it.
                GenerateAtDateEdit.DateTime = LastUpdateOfVisores();
                LastUpdateLabelControl.Text = LastUpdateOfVisores().ToString("dd/MM/yyyy");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        /// <summary>
        /// Genera el detalle al último nivel en el dashboard
        /// </summary>
        private void DetailPerCFDIBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Needs a click on the dashboard first; otherwise the user is told to click a
                // month.
                if (currentUnderlying == null)
                {
                    MessageBox.Show("Para ver el detalle da clic en el mes...", "Información");
                    return;
                }

                // Opens the last-level form for the remembered rows.
                PerformLastLevel(currentUnderlying);
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        /// <summary>
        /// Genera el detalle al siguiente nivel en el dashboard
        /// </summary>
        private void DetailPerTaxesBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Same guard as the CFDI detail button.
                if (currentUnderlying == null)
                {
                    MessageBox.Show("Para ver el detalle da clic en el mes...", "Información");
                    return;
                }

                PerformNextLevel(currentUnderlying);
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        /// <summary>
        /// Inicia el proceso de cálculo del IVA
        /// </summary>
        private async void RunCalcBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Recalculates, then reloads the data for the selected year. LoadData uses whatever
            // isExternalCall is at this moment.
            try
            {
                var seqTask = RunCalc();
                await seqTask;
                await LoadData();
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        /// <summary>
        /// Evento doble clic sobre el dashboard
        /// </summary>
        private void SummaryDashboardViewer_DashboardItemDoubleClick(object sender, DashboardItemMouseActionEventArgs e)
        {
            // Remembers the rows and opens the next level. Any failure is ignored without a
            // message.
            try
            {
                currentUnderlying = e.GetUnderlyingData();
                PerformNextLevel(currentUnderlying);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Evento clic sobre el dashboard viewer
        /// </summary>
        private void SummaryDashboardViewer_DashboardItemClick(object sender, DashboardItemMouseActionEventArgs e)
        {
            try
            {
                // Only remembers the clicked rows for the detail buttons; failures are ignored.
                currentUnderlying = e.GetUnderlyingData();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Evento uso de la conexíon por parte del dashboard viewer
        /// </summary>
        private void SummaryDashboardViewer_ConfigureDataConnection(object sender, DashboardConfigureDataConnectionEventArgs e)
        {
            try
            {
                // Only SQL Server parameter types get the database, user, password and server from
                // CONFIG. Other connection types keep their stored settings.
                var parameters = e.ConnectionParameters as SqlServerConnectionParametersBase;
                if (parameters != null)
                {
                    parameters.DatabaseName = CONFIG.DbSystem;
                    parameters.UserName = CONFIG.Username;
                    parameters.Password = CONFIG.Password;
                    parameters.ServerName = CONFIG.Server;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Refreshes the last sync date each time the tab control is clicked.
        /// </summary>
        private void SummaryXtraTabControl_Click(object sender, EventArgs e)
        {
            try
            {
                GenerateAtDateEdit.DateTime = LastUpdateOfVisores();
                LastUpdateLabelControl.Text = LastUpdateOfVisores().ToString("dd/MM/yyyy");
                // For the calculation page, hides the sync action and shows both detail actions.
                if (SummaryXtraTabControl.SelectedTabPage.Name == CalcXtraTabPage.Name)
                {
                    SyncPortalBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    DetailPerCFDIBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    DetailPerTaxesBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        #endregion
    }
}
