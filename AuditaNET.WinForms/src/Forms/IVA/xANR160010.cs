/*
 * Shows a grouped IVA tax summary for a chosen year and month in a DevExpress dashboard viewer. It
 * can also run the stored yearly IVA calculation and then reload the summary. On Shown the year
 * and month lists are filled and the dashboard layout is read as XML, with its SQL data source
 * swapped for an object data source; LoadData later gives that source a DataTable from CLS_IVA_BAL
 * through the viewer's DataLoading event. When a caller sets Year and Month before showing, the
 * form loads design and data at once and keeps its filter and calculate controls locked. Long
 * steps run in Task.Run, change the viewer through Invoke, and report LOADING, DONE or MSG_ERR
 * through the callback, whose handler locks or unlocks the controls and shows the splash.
 */
using DevExpress.DashboardCommon;
using DevExpress.DataAccess.ConnectionParameters;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Declaracion;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Declaracion;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.VisoresSAT;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.Controls;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.IVA
{
    /// <summary>
    /// Parent level of a drill-down: PerformNextLevel opens a detail form, setting the same kind of
    /// Year and Month properties this form reads in its Shown handler.
    /// </summary>
    public class xANR160010 : eBookGeneralRibbonForm
    {
        /// <summary>
        /// Route for progress and error steps; its GralCallBack event is handled by
        /// Callback_GralCallBack, subscribed in the constructor.
        /// </summary>
        protected CLS_BackgroundCallBack callback;
        protected CLS_IVA_BAL IVA_BAL;
        /// <summary>
        /// Created once in the constructor and only shown or hidden by Callback_GralCallBack.
        /// </summary>
        protected CTRL_LoadingSplash splash;

        /// <summary>
        /// First year in the year list. The list holds five years from here, or runs up to the
        /// current year if that is later, and a year maps to the index year minus 2024, so 2026 is
        /// index 2.
        /// </summary>
        private const int YEAR_MIN = 2024;

        /// <summary>
        /// Key passed to GetDashboardXML to fetch the stored dashboard layout.
        /// </summary>
        private const string DASHBOARD_NAME = "Dashboard_IVA_Calculo_Detalle_Impuestos_Group";

        /// <summary>
        /// Underlying rows of the last clicked or double-clicked dashboard item; it stays null
        /// until the first click, which DetailPerCFDIBarButtonItem_ItemClick checks.
        /// </summary>
        private DashboardUnderlyingDataSet currentUnderlying;
        /// <summary>
        /// Built by LoadDesign off the UI thread and handed to the viewer through Invoke; LoadData
        /// assigns it again on external calls.
        /// </summary>
        private Dashboard dashboard;

        /// <summary>
        /// Set in the Shown handler when both Year and Month were given, and cleared by the Buscar
        /// button; it keeps the year and month combos disabled in UnlockControlsForm and selects
        /// how LoadData refreshes the viewer.
        /// </summary>
        private bool isExternalCall = false;
        
        public xANR160010()
        {
            InitializeComponent();

            try
            {
                splash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.Wait_Detailed, DevExpress.Utils.HorzAlignment.Default);
                callback = new CLS_BackgroundCallBack();
                callback.GralCallBack += Callback_GralCallBack;
                IVA_BAL = new CLS_IVA_BAL();
                FormNameBarStaticItem.Caption = Name;
                // Object data sources in loaded layouts get their rows through the DataLoading
                // handler added in LoadData.
                SummaryDashboardViewer.DataSourceOptions.ObjectDataSourceLoadingBehavior = DevExpress.DataAccess.DocumentLoadingBehavior.LoadAsIs;
            }
            catch (Exception ex)
            {
                // Errors here go through the callback as MSG_ERR, which unlocks the controls and
                // shows a message box.
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        #region Properties

        /// <summary>
        /// Preset by a caller before showing; zero means not given, and values above zero select
        /// combo items and take the external-call path in the Shown handler.
        /// </summary>
        public int Year { get; set; }
        public int Month { get; set; }

        #endregion

        #region Methods

        public CLS_CompaniaInfo GetCompanyInfo()
        {
            try
            {
                var companyInfo = new CLS_CompaniaBAL().GetCompaniaInfo();

                // A missing company record is an error; every failure is rethrown with the method
                // name as a prefix, which the Shown handler turns into MSG_ERR.
                if (companyInfo == null)
                    throw new Exception("No existe información de la empresa, por favor configure...");

                return companyInfo;
            }
            catch (Exception ex)
            {
                throw new Exception("GetCompanyInfo: " + ex.Message);
            }
        }

        /// <summary>
        /// Date shown in the last-update label, read at Shown and again after the portal sync
        /// dialog closes.
        /// </summary>
        public DateTime LastUpdateOfVisores()
        {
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
        /// Returns a started task; exceptions thrown inside the lambda only reach whoever awaits
        /// it, so the catch here covers task creation alone.
        /// </summary>
        private Task LoadDesign()
        {
            Task task;

            try
            {
                task = Task.Run(() => {
                    dashboard = new Dashboard();

                    string DashboardXML = new CLS_IVA_DAL().GetDashboardXML(DASHBOARD_NAME);

                    //Update Dashboard DataSource(s)
                    DataTable dtView = new DataTable();
                    // The layout's dashboardSqlDataSource1 is replaced by
                    // dashboardObjectDataSource1, and LoadData matches that same component name to
                    // hand in its table, so both names must stay in step.
                    List<ReplaceDataSource> ReplaceDataSourceList = new List<ReplaceDataSource>()
                    {
                        new ReplaceDataSource()
                        {
                            OldDataSource = "dashboardSqlDataSource1",
                            NewDataSource = "dashboardObjectDataSource1"
                        }
                    };

                    //Add New DataSources
                    List<XElement> NewDataSources = new List<XElement>()
                    {
                        new DashboardObjectDataSource("Data Source 1", dtView)
                        {
                            ComponentName = "dashboardObjectDataSource1"
                        }.SaveToXml()
                    };

                    // The rewritten XML is what gets parsed below, so the swap takes effect before
                    // the viewer ever sees the layout.
                    DashboardXML = new CLS_IVA_DAL().UpdateDashboardDataSources(DashboardXML, ReplaceDataSourceList, NewDataSources);

                    //Load Dashboard
                    dashboard.LoadFromXml(new MemoryStream(Encoding.UTF8.GetBytes(DashboardXML)));

                    // The dashboard is built off the UI thread, so only the assignment to the
                    // viewer goes through Invoke.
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

            return task;
        }
        private Task LoadData()
        {
            Task task;

            try
            {
                task = Task.Run(() => {

                    int year = int.Parse(YearsComboBoxEdit.Text);
                    // Month is the position of the selected name plus one, e.g. the third item
                    // gives 3; text not in the list gives IndexOf -1 and month 0.
                    int month = MonthsComboBoxEdit.Properties.Items.IndexOf(MonthsComboBoxEdit.Text) + 1;
                    // Summary rows for the chosen period, captured by the DataLoading handler
                    // below.
                    DataTable dtSummaryPerTax = IVA_BAL.GetStoredDetailPerTaxesGrouped(year, month);

                    if (isExternalCall)
                    {
                        // On an external call the viewer gets the dashboard assigned again before
                        // the data handler is attached.
                        SummaryDashboardViewer.Invoke(new Action(() =>
                        {
                            SummaryDashboardViewer.Dashboard = dashboard;
                        }));
                    }

                    SummaryDashboardViewer.Invoke(new Action(() =>
                    {
                        SummaryDashboardViewer.DataLoading += (s, ev) =>
                        {
                            // Only the object source created in LoadDesign receives the table;
                            // requests for other sources are left untouched.
                            if (ev.DataSourceComponentName == "dashboardObjectDataSource1") ev.Data = dtSummaryPerTax;
                        };

                        if (isExternalCall == false)
                        {
                            // Outside an external call the layout stays and the viewer just
                            // requests its data again, which runs the handler above.
                            SummaryDashboardViewer.ReloadData();
                        }

                        if (Year > 0 && Month > 0 && isExternalCall)
                        {
                            // On an external call the dashboard is saved to XML and loaded back,
                            // so the viewer does a full load that asks the handler for data.
                            SummaryDashboardViewer.LoadDashboard(new MemoryStream(Encoding.UTF8.GetBytes(SummaryDashboardViewer.Dashboard.SaveToXDocument().ToString())));
                        }
                    }));
                });
            }
            catch (Exception ex)
            {
                throw new Exception("LoadData: " + ex.Message);
            }

            return task;
        }
        private Task RunCalc()
        {
            Task task;
            
            try
            {
                task = Task.Run(() => {

                    int year = int.Parse(YearsComboBoxEdit.Text);

                    SetProgramMessage("");
                    // Fired from the worker task, so the form is locked and the splash shown while
                    // the calculation runs.
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = "Calculando y almacenando IVA ...", MssgGral = "Por favor espere..." });

                    // Long timeout for the query that covers a whole year.
                    IVA_BAL.TimeoutQuery = 9999;
                    // Always recalculates the whole selected year, whatever month is chosen; year
                    // 2025 runs from 2025-01-01 to 2025-12-31.
                    int rowaffected = IVA_BAL.StartProcessIVA(new DateTime(year, 1, 1), new DateTime(year, 12, 31));
                    // A count of zero or less reports failure and a positive count reports
                    // success; DONE is fired after either.
                    if (rowaffected <= 0) { SetProgramMessage("No se ha podido realizar el cálculo..."); }
                    if (rowaffected > 0) { SetProgramMessage("Cálculo finalizado..."); }

                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                });
            }
            catch (Exception ex)
            {
                throw new Exception("RunCalc: " + ex.Message);
            }

            return task;
        }

        public void PerformNextLevel(DashboardUnderlyingDataSet underlying)
        {
            try
            {
                // Only the first underlying row is read; MES is cut to its first run of two
                // digits, e.g. "03 - Marzo" gives "03" and month 3. A value with no such run gives
                // an empty match, which int.Parse rejects, and the error is rethrown with this
                // method's name.
                string month = ((DashboardDataRow)underlying[0])["MES"].ToString();
                Regex regex = new Regex(@"\d{2}");
                month = regex.Match(month).Value;

                // The detail form gets the row's ANIO and MES and is shown modeless, so this form
                // stays usable.
                xANR170010 win = new xANR170010()
                {
                    Year = int.Parse(((DashboardDataRow)underlying[0])["ANIO"].ToString()),
                    Month = int.Parse(month)
                };
                win.Show();
            }
            catch (Exception ex)
            {
                throw new Exception("PerformNextLevel: " + ex.Message);
            }
        }

        /// <summary>
        /// Paired with UnlockControlsForm by the callback handler around each long operation.
        /// </summary>
        public void LockControlsForm()
        {
            try
            {
                YearsComboBoxEdit.Enabled = false;
                MonthsComboBoxEdit.Enabled = false;
                CalculateSimpleButton.Enabled = false;
                SyncPortalBarButtonItem.Enabled = false;
                RunCalcBarButtonItem.Enabled = false;
                DetailPerCFDIBarButtonItem.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception("LockControlsForm: " + ex.Message);
            }
        }
        public void UnlockControlsForm()
        {
            try
            {
                // Year and month stay disabled on external calls so the preset period cannot be
                // changed.
                if (isExternalCall == false)
                {
                    YearsComboBoxEdit.Enabled = true;
                    MonthsComboBoxEdit.Enabled = true;
                }

                CalculateSimpleButton.Enabled = true;
                SyncPortalBarButtonItem.Enabled = true;
                RunCalcBarButtonItem.Enabled = true;
                DetailPerCFDIBarButtonItem.Enabled = true;
            }
            catch (Exception ex)
            {
                throw new Exception("UnlockControlsForm: " + ex.Message);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// StepCustom drives the form state. LOADING locks the controls, turns bEnableEvents off
        /// and shows the splash; DONE reverses all three. MSG_ERR also reverses all three and shows
        /// the error. Any other value is ignored.
        /// </summary>
        private void Callback_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    // MSG_OK only shows the message and leaves controls and splash as they are.
                    case "MSG_OK":
                        MessageBox.Show(e.Response.MssgDet, e.Response.MssgGral, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case "MSG_ERR":
                        UnlockControlsForm();
                        bEnableEvents = true;
                        splash.Hide();
                        // MssgError, when present, goes to the status message, while MssgDet
                        // becomes the text of the box.
                        if (string.IsNullOrWhiteSpace(e.Response.MssgError) == false) SetProgramMessage(e.Response.MssgError);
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
                }
            }
            catch (Exception ex)
            {
                // If a step itself throws, the controls are still unlocked so the form is not left
                // disabled.
                UnlockControlsForm();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void xANR150010_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        private async void xANR150010_Shown(object sender, EventArgs e)
        {
            try
            {
                //Add Years
                YearsComboBoxEdit.Properties.Items.AddRange(Enumerable.Range(YEAR_MIN, Math.Max(5, DateTime.Now.Year - YEAR_MIN + 1)).ToArray());

                //Add Months
                CLS_MesesBAL MonthsBAL = new CLS_MesesBAL();
                // Month names come from the NombreMes column in table order; LoadData and the
                // index lines below map a position to a month number by that order.
                MonthsComboBoxEdit.Properties.Items.AddRange(MonthsBAL.GetSimpleHelpTable().Rows.OfType<DataRow>().Select(m => m["NombreMes"].ToString()).ToArray());

                //Set General Info
                CompanyNameComboBoxEdit.Text = GetCompanyInfo().RazonSocial;
                LastUpdateLabelControl.Text = LastUpdateOfVisores().ToString("dd/MM/yyyy");

                //Repository ComboBox Years
                if (Year == 0) YearsComboBoxEdit.SelectedIndex = DateTime.Now.Year - YEAR_MIN;
                // With no preset, the current year and month are selected, e.g. in 2026 year index
                // 2026 - 2024 = 2, and in March month index 2.
                if (Month == 0) MonthsComboBoxEdit.SelectedIndex = DateTime.Now.Month - 1;

                // A preset replaces that choice: Year 2025 selects index 1 and Month 7 selects
                // index 6.
                if (Year > 0) YearsComboBoxEdit.SelectedIndex = Year - YEAR_MIN;
                if (Month > 0) MonthsComboBoxEdit.SelectedIndex = Month - 1;

                //Load Design
                if (Year == 0 && Month == 0)
                {
                    // Without a preset only the layout loads; data arrives when Buscar is clicked.
                    await LoadDesign();
                }

                //Load data, if the form is called externally
                if (Year > 0 && Month > 0)
                {
                    // Reached only when both values are set; with just one of them set, neither
                    // branch runs and no layout is loaded.
                    isExternalCall = true;

                    SetProgramMessage("");
                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = $"Consultando IVA del año {int.Parse(YearsComboBoxEdit.Text)} ...", MssgGral = "Por favor espere..." });
                    
                    Task seqTask = LoadDesign();
                    await seqTask;
                    // The design is awaited first because LoadData assigns the dashboard it
                    // builds.
                    await LoadData();


                    callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                    SetProgramMessage($"Se ha consultado el IVA del año {int.Parse(YearsComboBoxEdit.Text)} ...");
                }

                if (isExternalCall == true)
                {
                    // The calculate button and ribbon item are also hidden, so a form opened with
                    // a preset only displays that period.
                    YearsComboBoxEdit.Enabled = false;
                    MonthsComboBoxEdit.Enabled = false;
                    CalculateSimpleButton.Enabled = false;
                    CalculateSimpleButton.Visible = false;
                    RunCalcBarButtonItem.Enabled = false;
                    RunCalcBarButtonItem.Visibility = BarItemVisibility.Never;
                }
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        private async void CalculateSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Clearing the flag makes LoadData use ReloadData and lets UnlockControlsForm
                // enable the combos again.
                isExternalCall = false;

                SetProgramMessage("");
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "LOADING", MssgDet = $"Consultando IVA del año {int.Parse(YearsComboBoxEdit.Text)} ...", MssgGral = "Por favor espere..." });

                await LoadData();

                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "DONE" });
                SetProgramMessage($"Se ha consultado el IVA del año {int.Parse(YearsComboBoxEdit.Text)} ...");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        private void SyncPortalBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The dialog gets the selected year and is modal, so the label refresh below runs
                // only after it closes.
                xANC130010 win = new xANC130010() { EjercicioMinYear = int.Parse(YearsComboBoxEdit.Text) };
                win.ShowDialog();
                LastUpdateLabelControl.Text = LastUpdateOfVisores().ToString("dd/MM/yyyy");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }
        private void DetailPerCFDIBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // currentUnderlying is only set by a single or double click on a dashboard item.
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
        private async void RunCalcBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The stored calculation is awaited before the summary is read, so the read sees
                // the new figures.
                Task seqTask = RunCalc();

                await seqTask;
                await LoadData();
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        private void SummaryDashboardViewer_DashboardItemDoubleClick(object sender, DevExpress.DashboardWin.DashboardItemMouseActionEventArgs e)
        {
            try
            {
                // Double click also stores the rows, so the ribbon detail button can reuse them
                // later; errors here are swallowed without a message.
                currentUnderlying = e.GetUnderlyingData();
                PerformNextLevel(currentUnderlying);
            }
            catch (Exception) { }
        }
        private void SummaryDashboardViewer_DashboardItemClick(object sender, DevExpress.DashboardWin.DashboardItemMouseActionEventArgs e)
        {
            try
            {
                currentUnderlying = e.GetUnderlyingData();
            }
            catch (Exception) { }
        }
        private void SummaryDashboardViewer_ConfigureDataConnection(object sender, DashboardConfigureDataConnectionEventArgs e)
        {
            try
            {   
                // Only SQL Server parameters are rewritten with the CONFIG database, server and
                // credentials; other connection types and any error are left alone.
                if (e.ConnectionParameters is SqlServerConnectionParametersBase sqlConnection)
                {
                    sqlConnection.DatabaseName = CONFIG.DbSystem;
                    sqlConnection.UserName = CONFIG.Username;
                    sqlConnection.Password = CONFIG.Password;
                    sqlConnection.ServerName = CONFIG.Server;
                }
            }
            catch (Exception) {}
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer container before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: wires the Load and Shown handlers and the viewer's connection and click
        /// events, and hides the portal sync item and the date edit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANR160010));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.CompanyNameComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.YearsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.MonthsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.CalculateSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.LastUpdateLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.SummaryDashboardViewer = new DevExpress.DashboardWin.DashboardViewer(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.RunCalcBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SyncPortalBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DetailPerCFDIBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.GenerateAtDateEdit = new DevExpress.XtraEditors.DateEdit();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyNameComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YearsComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthsComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDashboardViewer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateAtDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateAtDateEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.RunCalcBarButtonItem,
            this.SyncPortalBarButtonItem,
            this.DetailPerCFDIBarButtonItem});
            this.RibbonControl.MaxItemId = 14;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(1296, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.tableLayoutPanel1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 130);
            this.ClientPanel.Size = new System.Drawing.Size(1296, 547);
            // 
            // GeneralSmallImageCollection
            // 
            this.GeneralSmallImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.SummaryDashboardViewer, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1290, 535);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.labelControl1);
            this.flowLayoutPanel1.Controls.Add(this.CompanyNameComboBoxEdit);
            this.flowLayoutPanel1.Controls.Add(this.labelControl2);
            this.flowLayoutPanel1.Controls.Add(this.YearsComboBoxEdit);
            this.flowLayoutPanel1.Controls.Add(this.labelControl4);
            this.flowLayoutPanel1.Controls.Add(this.MonthsComboBoxEdit);
            this.flowLayoutPanel1.Controls.Add(this.CalculateSimpleButton);
            this.flowLayoutPanel1.Controls.Add(this.labelControl3);
            this.flowLayoutPanel1.Controls.Add(this.LastUpdateLabelControl);
            this.flowLayoutPanel1.Controls.Add(this.GenerateAtDateEdit);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1284, 31);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(41, 13);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Empresa";
            // 
            // CompanyNameComboBoxEdit
            // 
            this.CompanyNameComboBoxEdit.Location = new System.Drawing.Point(50, 3);
            this.CompanyNameComboBoxEdit.MenuManager = this.RibbonControl;
            this.CompanyNameComboBoxEdit.Name = "CompanyNameComboBoxEdit";
            this.CompanyNameComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.CompanyNameComboBoxEdit.Properties.ReadOnly = true;
            this.CompanyNameComboBoxEdit.Size = new System.Drawing.Size(180, 20);
            this.CompanyNameComboBoxEdit.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(236, 3);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(19, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Año";
            // 
            // YearsComboBoxEdit
            // 
            this.YearsComboBoxEdit.Location = new System.Drawing.Point(261, 3);
            this.YearsComboBoxEdit.MenuManager = this.RibbonControl;
            this.YearsComboBoxEdit.Name = "YearsComboBoxEdit";
            this.YearsComboBoxEdit.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.YearsComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.YearsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.YearsComboBoxEdit.Properties.CaseSensitiveSearch = true;
            this.YearsComboBoxEdit.Properties.EditFormat.FormatString = "n0";
            this.YearsComboBoxEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.YearsComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.YearsComboBoxEdit.Size = new System.Drawing.Size(111, 20);
            this.YearsComboBoxEdit.TabIndex = 7;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(378, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(19, 13);
            this.labelControl4.TabIndex = 8;
            this.labelControl4.Text = "Mes";
            // 
            // MonthsComboBoxEdit
            // 
            this.MonthsComboBoxEdit.Location = new System.Drawing.Point(403, 3);
            this.MonthsComboBoxEdit.MenuManager = this.RibbonControl;
            this.MonthsComboBoxEdit.Name = "MonthsComboBoxEdit";
            this.MonthsComboBoxEdit.Properties.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            this.MonthsComboBoxEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.MonthsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.MonthsComboBoxEdit.Properties.CaseSensitiveSearch = true;
            this.MonthsComboBoxEdit.Properties.EditFormat.FormatString = "n0";
            this.MonthsComboBoxEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.MonthsComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.MonthsComboBoxEdit.Size = new System.Drawing.Size(111, 20);
            this.MonthsComboBoxEdit.TabIndex = 9;
            // 
            // CalculateSimpleButton
            // 
            this.CalculateSimpleButton.Location = new System.Drawing.Point(520, 3);
            this.CalculateSimpleButton.Name = "CalculateSimpleButton";
            this.CalculateSimpleButton.Size = new System.Drawing.Size(150, 20);
            this.CalculateSimpleButton.TabIndex = 4;
            this.CalculateSimpleButton.Text = "Buscar";
            this.CalculateSimpleButton.Click += new System.EventHandler(this.CalculateSimpleButton_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(676, 3);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(148, 13);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Última actualización del portal: ";
            // 
            // LastUpdateLabelControl
            // 
            this.LastUpdateLabelControl.Location = new System.Drawing.Point(830, 3);
            this.LastUpdateLabelControl.Name = "LastUpdateLabelControl";
            this.LastUpdateLabelControl.Size = new System.Drawing.Size(60, 13);
            this.LastUpdateLabelControl.TabIndex = 10;
            this.LastUpdateLabelControl.Text = "dd/MM/yyyy";
            // 
            // SummaryDashboardViewer
            // 
            this.SummaryDashboardViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SummaryDashboardViewer.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.SummaryDashboardViewer.Appearance.Options.UseBackColor = true;
            this.SummaryDashboardViewer.AsyncMode = true;
            this.SummaryDashboardViewer.Location = new System.Drawing.Point(3, 40);
            this.SummaryDashboardViewer.Name = "SummaryDashboardViewer";
            this.SummaryDashboardViewer.Size = new System.Drawing.Size(1284, 492);
            this.SummaryDashboardViewer.TabIndex = 1;
            this.SummaryDashboardViewer.UseNeutralFilterMode = true;
            this.SummaryDashboardViewer.ConfigureDataConnection += new DevExpress.DashboardCommon.DashboardConfigureDataConnectionEventHandler(this.SummaryDashboardViewer_ConfigureDataConnection);
            this.SummaryDashboardViewer.DashboardItemClick += new DevExpress.DashboardWin.DashboardItemMouseActionEventHandler(this.SummaryDashboardViewer_DashboardItemClick);
            this.SummaryDashboardViewer.DashboardItemDoubleClick += new DevExpress.DashboardWin.DashboardItemMouseActionEventHandler(this.SummaryDashboardViewer_DashboardItemDoubleClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "General";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.RunCalcBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.SyncPortalBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.DetailPerCFDIBarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Acciones";
            // 
            // RunCalcBarButtonItem
            // 
            this.RunCalcBarButtonItem.Caption = "Calcular IVA";
            this.RunCalcBarButtonItem.Id = 11;
            this.RunCalcBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("RunCalcBarButtonItem.ImageOptions.SvgImage")));
            this.RunCalcBarButtonItem.Name = "RunCalcBarButtonItem";
            this.RunCalcBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            toolTipTitleItem1.Text = "Calcular IVA";
            toolTipItem1.Text = "Inicia el proceso de cálculo para el IVA";
            toolTipTitleItem2.Text = "LORVAVEX Tecnología";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem2);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.RunCalcBarButtonItem.SuperTip = superToolTip1;
            this.RunCalcBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RunCalcBarButtonItem_ItemClick);
            // 
            // SyncPortalBarButtonItem
            // 
            this.SyncPortalBarButtonItem.Caption = "Sincronizar con el Portal";
            this.SyncPortalBarButtonItem.Id = 12;
            this.SyncPortalBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("SyncPortalBarButtonItem.ImageOptions.SvgImage")));
            this.SyncPortalBarButtonItem.Name = "SyncPortalBarButtonItem";
            this.SyncPortalBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.SyncPortalBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.SyncPortalBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SyncPortalBarButtonItem_ItemClick);
            // 
            // DetailPerCFDIBarButtonItem
            // 
            this.DetailPerCFDIBarButtonItem.Caption = "Detalle por CFDI";
            this.DetailPerCFDIBarButtonItem.Id = 13;
            this.DetailPerCFDIBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("DetailPerCFDIBarButtonItem.ImageOptions.SvgImage")));
            this.DetailPerCFDIBarButtonItem.Name = "DetailPerCFDIBarButtonItem";
            this.DetailPerCFDIBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.All;
            this.DetailPerCFDIBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DetailPerCFDIBarButtonItem_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 10;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // GenerateAtDateEdit
            // 
            this.GenerateAtDateEdit.EditValue = null;
            this.GenerateAtDateEdit.Location = new System.Drawing.Point(896, 3);
            this.GenerateAtDateEdit.MenuManager = this.RibbonControl;
            this.GenerateAtDateEdit.Name = "GenerateAtDateEdit";
            this.GenerateAtDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GenerateAtDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.GenerateAtDateEdit.Properties.ReadOnly = true;
            this.GenerateAtDateEdit.Size = new System.Drawing.Size(149, 20);
            this.GenerateAtDateEdit.TabIndex = 6;
            this.GenerateAtDateEdit.Visible = false;
            // 
            // xANR160010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1296, 708);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANR160010.IconOptions.Icon")));
            this.Name = "xANR160010";
            this.Text = "Cálculo del IVA";
            this.Load += new System.EventHandler(this.xANR150010_Load);
            this.Shown += new System.EventHandler(this.xANR150010_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CompanyNameComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YearsComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MonthsComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryDashboardViewer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateAtDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenerateAtDateEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton CalculateSimpleButton;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.BarButtonItem RunCalcBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraBars.BarButtonItem SyncPortalBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DetailPerCFDIBarButtonItem;
        /// <summary>
        /// AsyncMode is on in the designer; its click events feed currentUnderlying, and its SQL
        /// connections pass through ConfigureDataConnection.
        /// </summary>
        private DevExpress.DashboardWin.DashboardViewer SummaryDashboardViewer;
        /// <summary>
        /// Its text editor is disabled, so the text is one of the listed years, which LoadData and
        /// RunCalc parse as an int.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit YearsComboBoxEdit;
        private DevExpress.XtraEditors.ComboBoxEdit MonthsComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.ComboBoxEdit CompanyNameComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl LastUpdateLabelControl;
        private DevExpress.XtraEditors.DateEdit GenerateAtDateEdit;

        #endregion
    }
}
