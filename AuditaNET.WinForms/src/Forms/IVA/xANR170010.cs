/*
 * Lets the user pick a year and month, read the stored IVA detail per CFDI for that period into a
 * grid, and show totals for IVA a cargo, acreditable and retenido. It can also run the yearly IVA
 * calculation, open a CFDI's XML or PDF, and export the XML of the checked rows. When the form is
 * shown it fills the year and month lists and shows the company name and the portal's last update
 * date. The search handler reports LOADING through the callback, awaits LoadCFDIToGrid and then
 * LoadGlobalSummary on worker threads, and reports DONE. Callback_GralCallBack reacts to each step
 * by locking or unlocking controls, toggling bEnableEvents and showing or hiding the splash.
 * Setting Year and Month before showing the form opens it on that period, runs the search and
 * locks the period selectors.
 */
using DevExpress.XtraBars;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Declaracion;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Declaracion;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.VisoresSAT;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.IVA
{
    public partial class xANR170010 : eBookGeneralRibbonForm
    {
        #region MIEMBROS
        /// <summary>
        /// Single channel for progress and errors: handlers and background tasks fire
        /// CLS_BackgroundResponseInfo objects through it, and the constructor routes them to
        /// Callback_GralCallBack.
        /// </summary>
        protected CLS_BackgroundCallBack callback;

        //Capa BUSINESS LAYER
        protected CLS_IVA_BAL IVA_BAL;

        /// <summary>
        /// Loading overlay; it is shown on LOADING and hidden on DONE and MSG_ERR in
        /// Callback_GralCallBack.
        /// </summary>
        private CTRL_LoadingSplash splash;
        #endregion

        #region PROPIEDADES
        /// <summary>
        /// Year to open the form on; 0 means the current year. It becomes a list index as Year -
        /// YEAR_MIN, so it must lie within the listed years.
        /// </summary>
        public int Year { get; set; }
        /// <summary>
        /// Month to open the form on, 1 to 12; 0 means the current month. Only when both Year and
        /// Month are above 0 does Shown run the search by itself.
        /// </summary>
        public int Month { get; set; }
        #endregion

        #region METODOS

        /// <summary>
        /// Reads the company record, turning a missing record into an error; any failure is
        /// rethrown with the method name in front of the message.
        /// </summary>
        public CLS_CompaniaInfo GetCompanyInfo()
        {
            try
            {
                CLS_CompaniaInfo info = new CLS_CompaniaBAL().GetCompaniaInfo();
                if (info == null) throw new Exception("No existe información de la empresa, por favor configure...");
                return info;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetCompanyInfo: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Returns the portal's last update time; Shown and the sync handler use it to fill both
        /// the hidden date editor and the visible label.
        /// </summary>
        public DateTime LastUpdateOfVisores()
        {
            try
            {
                return new CLS_VisoresSATBAL().GetVarEnvLastUpdate();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("LastUpdateOfVisores: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Returns a started task that reads the period's CFDI rows, computes the distinct counts
        /// and binds the grid; exceptions thrown inside the task surface at the caller's await, not
        /// in this catch.
        /// </summary>
        public Task LoadCFDIToGrid()
        {
            Task task;
            try
            {
                task = Task.Run(() =>
                {
                    // The years list holds plain integers, so the text parses directly.
                    int year = int.Parse(YearsComboBoxEdit.Text);
                    int month = MonthsComboBoxEdit.Properties.Items.IndexOf(MonthsComboBoxEdit.Text);

                    // The table stays null when neither branch below matches.
                    DataTable dtCFDI = null;

                    // Filtrar desde y hasta el mes y año seleccionado
                    if (month > 0) { dtCFDI = IVA_BAL.GetStoredDetailPerCFDI(new DateTime(year, month, 1), new DateTime(year, month, DateTime.DaysInMonth(year, month))); };

                    // Filtrar desde y hasta el año seleccionado (filtra todo el año del mes 1 a 12)
                    if (month == 0) { dtCFDI = IVA_BAL.GetStoredDetailPerCFDI(new DateTime(year, 1, 1), new DateTime(year, 12, 31)); };

                    //Columnas existen 
                    if (!dtCFDI.Columns.Contains(fieldNameCounter)) fieldNameCounter = "UUID";

                    // Counts distinct values, so a CFDI whose key repeats over several detail rows
                    // counts once; three rows sharing one UUID add 1.
                    if (dtCFDI.Columns.Contains(fieldNameCounter)) 
                    {                         
                        //Contar los UUID's o REGISTROS en total 
                        countUniqueID = dtCFDI.AsEnumerable().Select(r => r[fieldNameCounter]).Distinct().Count();                        
                    }

                    // CFDI_ORIGEN "proveedores" rows count as acreditable and "clientes" rows as a
                    // cargo, each split by CFDI_TIPO into ingreso and pago, compared in lower
                    // case.
                    if (dtCFDI.Columns.Contains(fieldNameCounter) && dtCFDI.Columns.Contains("CFDI_ORIGEN") && dtCFDI.Columns.Contains("CFDI_TIPO"))
                    {
                        //Contar los UUID's o REGISTROS con condición
                        countAcreditableIngreso = dtCFDI.AsEnumerable().Where(r => r.Field<string>("CFDI_ORIGEN").ToLower() == "proveedores" && r.Field<string>("CFDI_TIPO").ToLower() == "ingreso").Select(r => r[fieldNameCounter]).Distinct().Count();
                        countAcreditablePago = dtCFDI.AsEnumerable().Where(r => r.Field<string>("CFDI_ORIGEN").ToLower() == "proveedores" && r.Field<string>("CFDI_TIPO").ToLower() == "pago").Select(r => r[fieldNameCounter]).Distinct().Count();
                        countAcargoIngreso = dtCFDI.AsEnumerable().Where(r => r.Field<string>("CFDI_ORIGEN").ToLower() == "clientes" && r.Field<string>("CFDI_TIPO").ToLower() == "ingreso").Select(r => r[fieldNameCounter]).Distinct().Count();
                        countAcargoPago = dtCFDI.AsEnumerable().Where(r => r.Field<string>("CFDI_ORIGEN").ToLower() == "clientes" && r.Field<string>("CFDI_TIPO").ToLower() == "pago").Select(r => r[fieldNameCounter]).Distinct().Count();
                    }

                    // The task runs off the UI thread, so the grid is changed through Invoke.
                    CFDIGridControl.Invoke(new Action(() =>
                    {
                        // Columns are built before the data is assigned so the configured columns
                        // are in place when the rows bind; BuildGridStructure skips columns that
                        // already exist, so repeated searches add none.
                        BuildGridStructure(IVA_BAL.GetStructureDetailPerCFDI());
                        CFDIGridControl.DataSource = dtCFDI;
                    }));
                });                
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("LoadCFDIToGrid: {0}", ex.Message));
            }
            return task;
        }

        /// <summary>
        /// Re-reads the same period as LoadCFDIToGrid and fills the three total labels; it runs as
        /// a separate query, after the grid load.
        /// </summary>
        public Task LoadGlobalSummary()
        {
            Task task;
            try
            {
                task = Task.Run(() =>
                {
                    // Same year and month decoding as in LoadCFDIToGrid: month index 0 selects the
                    // whole year.
                    int year = int.Parse(YearsComboBoxEdit.Text);
                    int month = MonthsComboBoxEdit.Properties.Items.IndexOf(MonthsComboBoxEdit.Text);

                    DataTable dtCFDI = null;

                    // Filtrar desde y hasta el mes y año seleccionado
                    if (month > 0) { dtCFDI = IVA_BAL.GetStoredDetailPerCFDI(new DateTime(year, month, 1), new DateTime(year, month, DateTime.DaysInMonth(year, month))); };

                    // Filtrar desde y hasta el año seleccionado (filtra todo el año del mes 1 a 12)
                    if (month == 0) { dtCFDI = IVA_BAL.GetStoredDetailPerCFDI(new DateTime(year, 1, 1), new DateTime(year, 12, 31)); };

                    // A cargo total is the IVA 16% plus IVA 8% of rows whose CFDI_ASPECTO is "a
                    // cargo", skipping null cells; a cargo rows with 160 and 80 at 16% and 8 at 8%
                    // give 248.
                    decimal sumTotalAcargo = dtCFDI.AsEnumerable().Where(x => x["CFDI_ASPECTO"].ToString().ToLower() == "a cargo" && !x.IsNull("IVA_IMPUESTO_16")).Sum(x => Convert.ToDecimal(x["IVA_IMPUESTO_16"]));
                    sumTotalAcargo += dtCFDI.AsEnumerable().Where(x => x["CFDI_ASPECTO"].ToString().ToLower() == "a cargo" && !x.IsNull("IVA_IMPUESTO_8")).Sum(x => Convert.ToDecimal(x["IVA_IMPUESTO_8"]));

                    // Acreditable total uses the same two columns over rows whose aspect is
                    // "acreditable".
                    decimal sumTotalAcreditable = dtCFDI.AsEnumerable().Where(x => x["CFDI_ASPECTO"].ToString().ToLower() == "acreditable" && !x.IsNull("IVA_IMPUESTO_16")).Sum(x => Convert.ToDecimal(x["IVA_IMPUESTO_16"]));
                    sumTotalAcreditable += dtCFDI.AsEnumerable().Where(x => x["CFDI_ASPECTO"].ToString().ToLower() == "acreditable" && !x.IsNull("IVA_IMPUESTO_8")).Sum(x => Convert.ToDecimal(x["IVA_IMPUESTO_8"]));

                    // Retenido total sums IVA_RETENIDO over the "a cargo" rows only.
                    decimal sumTotalRetenido = dtCFDI.AsEnumerable().Where(x => x["CFDI_ASPECTO"].ToString().ToLower() == "a cargo" && !x.IsNull("IVA_RETENIDO")).Sum(x => Convert.ToDecimal(x["IVA_RETENIDO"]));

                    // Each label is written through its own Invoke from the worker thread; {0:C}
                    // formats with the current culture's currency.
                    SumAcargoLabelControl.Invoke(new Action(() => { SumAcargoLabelControl.Text = string.Format("{0:C}", sumTotalAcargo); }));
                    SumAcreditableLabelControl.Invoke(new Action(() => { SumAcreditableLabelControl.Text = string.Format("{0:C}", sumTotalAcreditable); }));
                    SumRetenidoLabelControl.Invoke(new Action(() => { SumRetenidoLabelControl.Text = string.Format("{0:C}", sumTotalRetenido); }));
                });
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("LoadGlobalSummary: {0}", ex.Message));
            }
            return task;
        }
         
        /// <summary>
        /// Runs the stored IVA calculation for the whole selected year, whatever month is chosen,
        /// on a worker thread, and reports LOADING before and DONE after through the callback.
        /// </summary>
        private Task RunCalc()
        {
            Task task;
            try
            {
                task = Task.Run(() =>
                {
                    int year = int.Parse(YearsComboBoxEdit.Text);

                    //Cambiar el mensaje inferior
                    SetProgramMessage("");

                    // LOADING makes the callback handler lock the controls and show the splash
                    // with these texts.
                    callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "LOADING", MssgDet = "Calculando y almacenando IVA ...", MssgGral = "Por favor espere..." });

                    //El tiempo en segundos para realizar todo el proceso del cálculo del IVA
                    IVA_BAL.TimeoutQuery = 9999;

                    // A result of 1 or more counts as success and 0 or less as failure; in both
                    // cases DONE is fired afterwards, which unlocks the form.
                    int result = IVA_BAL.StartProcessIVA(new DateTime(year, 1, 1), new DateTime(year, 12, 31));

                    if (result <= 0)
                    {
                        SetProgramMessage("No se ha podido realizar el cálculo...");
                    }

                    if (result >= 1)
                    {
                        SetProgramMessage("Cálculo finalizado...");
                    }

                    callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "DONE" });
                });            
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("RunCalc: {0}", ex.Message));
            }
            return task;
        }

        /// <summary>
        /// Adds one grid column per row of the structure table, with footer summary, formatting,
        /// grouping and group summary taken from that row's fields; a null or empty table raises an
        /// error.
        /// </summary>
        public void BuildGridStructure(DataTable dtStructure)
        {
            try
            {
                if (dtStructure == null) throw new Exception("Estructura a generar nula...");
                if (dtStructure.Rows.Count == 0) throw new Exception("No hay registros de la estructura a generar...");

                DevExpress.XtraGrid.Columns.GridColumn coreColumn = null;
                DevExpress.XtraGrid.Columns.GridColumn newColumn = null;
                DevExpress.XtraGrid.GridColumnSummaryItem coreSummaryColumn = null;
                DevExpress.XtraGrid.GridGroupSummaryItem newSummaryGroup = null;

                // Each row describes one column by FIELD_NAME, DISPLAY_NAME, VISIBLE, _INDEX,
                // summary fields, FIELD_TYPE, FORMAT_STRING and grouping fields; empty fields
                // leave the grid defaults.
                foreach (DataRow row in dtStructure.Rows)
                {
                    //## Ignorar el item si el nombre de campo ya existe
                    coreColumn = CFDIGridView.Columns.ColumnByFieldName(row["FIELD_NAME"].ToString());
                    // Skipping existing field names lets this run on every load without
                    // duplicating columns or summaries.
                    if (coreColumn != null) continue;

                    //## Nueva columna
                    newColumn = new DevExpress.XtraGrid.Columns.GridColumn()
                    {
                        FieldName = row["FIELD_NAME"].ToString(),
                        Caption = row["DISPLAY_NAME"].ToString(),
                        Visible = bool.Parse(row["VISIBLE"].ToString()),
                    };

                    // A position is applied only to visible columns; hidden ones keep their
                    // default index.
                    if (!string.IsNullOrEmpty(row["_INDEX"].ToString()))
                    {
                        if (newColumn.Visible)
                        {
                            newColumn.VisibleIndex = int.Parse(row["_INDEX"].ToString());
                        }
                    }

                    // The grid is read-only and its columns are kept out of the expression editor.
                    newColumn.OptionsColumn.AllowEdit = false;
                    newColumn.OptionsColumn.ShowInExpressionEditor = false;

                    //## Columna item para totales
                    coreSummaryColumn = new DevExpress.XtraGrid.GridColumnSummaryItem();
                    if (!string.IsNullOrEmpty(row["SUMMARY_FIELD_NAME"].ToString()))
                    {
                        coreSummaryColumn.FieldName = row["SUMMARY_FIELD_NAME"].ToString();
                    }
                    if (!string.IsNullOrEmpty(row["SUMMARY_FORMAT_STRING"].ToString()))
                    {
                        coreSummaryColumn.DisplayFormat = row["SUMMARY_FORMAT_STRING"].ToString();
                    }
                    if (!string.IsNullOrEmpty(row["SUMMARY_TYPE"].ToString()))
                    {
                        // Parsing ignores case, so a stored "sum" maps to SummaryItemType.Sum; an
                        // unknown name throws and ends up in the wrapped error below.
                        coreSummaryColumn.SummaryType = (DevExpress.Data.SummaryItemType)Enum.Parse(typeof(DevExpress.Data.SummaryItemType), row["SUMMARY_TYPE"].ToString(), true);
                    }

                    //Asignando el tipo de dato, es obligatorio
                    if (!string.IsNullOrEmpty(row["FIELD_TYPE"].ToString()))
                    {
                        // FIELD_TYPE is parsed the same way, ignoring case, into the display
                        // format type.
                        newColumn.DisplayFormat.FormatType = (DevExpress.Utils.FormatType)Enum.Parse(typeof(DevExpress.Utils.FormatType), row["FIELD_TYPE"].ToString(), true);
                    }
                    if (!string.IsNullOrEmpty(row["FORMAT_STRING"].ToString()))
                    {
                        newColumn.DisplayFormat.FormatString = row["FORMAT_STRING"].ToString();
                    }
                    newColumn.Summary.Add(coreSummaryColumn);

                    //Añadiendo al grid por último
                    CFDIGridView.Columns.Add(newColumn);

                    //## Agrumpación X campo
                    if (!string.IsNullOrEmpty(row["GROUP_INDEX"].ToString()))
                    {
                        // Grouping is set after Add and looked up by field name, so the column is
                        // already part of the view.
                        CFDIGridView.Columns[newColumn.FieldName].GroupIndex = int.Parse(row["GROUP_INDEX"].ToString());
                    }

                    //## Totales X grupo
                    if (!string.IsNullOrEmpty(row["GROUP_ALLOW_SUMMARY"].ToString()) && bool.Parse(row["GROUP_ALLOW_SUMMARY"].ToString()))
                    {
                        // The group summary reuses the footer item's type and format and is shown
                        // under this column in group footers.
                        newSummaryGroup = new DevExpress.XtraGrid.GridGroupSummaryItem()
                        {
                            FieldName = newColumn.FieldName,
                            SummaryType = coreSummaryColumn.SummaryType,
                            DisplayFormat = coreSummaryColumn.DisplayFormat,
                            ShowInGroupColumnFooter = newColumn
                        };
                        CFDIGridView.GroupSummary.Add(newSummaryGroup);
                    }
                }
                // Set once after the loop, placing group summaries inside the group rows.
                CFDIGridView.OptionsBehavior.AlignGroupSummaryInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("BuildGridStructure: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Runs a command line option through CLS_Execute, for example to open a CFDI's XML; it
        /// returns at once while bEnableEvents is false, which is also the case during a loading
        /// step.
        /// </summary>
        private void ExecuteOption(string option, string path = "")
        {
            //EXAMPLE : VERXML 2758B0D7-D6CC-4372-9E05-C9227A83F14D

            if (!bEnableEvents) return;

            // Blocks re-entry and shows the wait cursor until the finally block restores both,
            // whether the option succeeds or throws.
            bEnableEvents = false;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Default working path is the current directory with a trailing backslash.
                if (string.IsNullOrEmpty(path)) path = Environment.CurrentDirectory + "\\";
                // The final line is "login password option", each part separated by one space.
                option = GLOBAL.gUsuario.Login + " " + GLOBAL.gUsuario.Password + " " + option; //User and Password are neccesary

                CLS_Execute execute = new CLS_Execute();
                execute.ExecuteOption(null, option, path);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ExecuteOption: {0}", ex.Message));
            }
            finally
            {
                //Cambiar el mensaje inferior
                SetProgramMessage("");

                bEnableEvents = true;
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Collects one column's value from each checkbox-selected row and removes duplicates, so
        /// ten checked rows sharing three UUIDs yield three entries.
        /// </summary>
        public List<string> GetListOfColumn(string columnName)
        {
            try
            {
                int[] rowsSelected = CFDIGridView.GetSelectedRows();                
                // No checked rows raises the message asking to mark at least one CFDI.
                if (rowsSelected == null || rowsSelected.Length == 0) throw new Exception("Marca uno o más comprobantes para iniciar el proceso de exportación...");
                
                List<string> response = new List<string>();
                foreach (var rowSelected in rowsSelected)
                {
                    response.Add(CFDIGridView.GetDataRow(rowSelected)[columnName].ToString());
                }

                return response.Distinct().ToList();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("GetListOfColumn: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Disables the period selectors, search button and every ribbon action; called on LOADING.
        /// </summary>
        public void LockControlsForm()
        {
            try
            {                
                YearsComboBoxEdit.Enabled = false;
                MonthsComboBoxEdit.Enabled = false;
                CalculateSimpleButton.Enabled = false;

                ExportXMLBarButtonItem.Enabled = false;
                ExportPDFBarButtonItem.Enabled = false;
                OpenPDFBarButtonItem.Enabled = false;
                OpenXMLBarButtonItem.Enabled = false;

                RunCalcBarButtonItem.Enabled = false;
                SyncPortalBarButtonItem.Enabled = false;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("LockControlsForm: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Re-enables the controls disabled on LOADING, except that the year and month selectors
        /// stay disabled when the form was opened on a preset period. Calculate and RunCalc stay
        /// hidden in that case, because Shown hid them.
        /// </summary>
        public void UnlockControlsForm()
        {
            try
            {
                if (!isExternalCall)
                {
                    YearsComboBoxEdit.Enabled = true;
                    MonthsComboBoxEdit.Enabled = true;
                }

                CalculateSimpleButton.Enabled = true;

                ExportXMLBarButtonItem.Enabled = true;
                ExportPDFBarButtonItem.Enabled = true;
                OpenPDFBarButtonItem.Enabled = true;
                OpenXMLBarButtonItem.Enabled = true;

                RunCalcBarButtonItem.Enabled = true;
                SyncPortalBarButtonItem.Enabled = true;
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("UnlockControlsForm: {0}", ex.Message));
            }
        }
        #endregion

        #region EVENTOS Y DELEGADOS
        /// <summary>
        /// Central handler for the callback steps: MSG_OK shows information, MSG_ERR unlocks and
        /// reports the error, LOADING locks and shows the splash, DONE unlocks and hides it;
        /// unknown steps are ignored.
        /// </summary>
        private void Callback_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "MSG_OK":
                        MessageBox.Show(e.Response.MssgDet, e.Response.MssgGral, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    // Errors unlock the form and re-enable events, so a failed step never leaves
                    // it locked; MssgError goes to the status bar and MssgDet to the dialog.
                    case "MSG_ERR":
                        UnlockControlsForm();
                        bEnableEvents = true;
                        splash.Hide();
                        if (!string.IsNullOrWhiteSpace(e.Response.MssgError)) SetProgramMessage(e.Response.MssgError);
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
            catch (Exception ex)
            {
                // If the handler itself fails, the controls are unlocked and the message is shown
                // directly.
                UnlockControlsForm();
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// First year offered in the list; index arithmetic in Shown relies on it, as Year -
        /// YEAR_MIN.
        /// </summary>
        private int YEAR_MIN = 2024;
        /// <summary>
        /// Distinct counts filled by LoadCFDIToGrid and shown by the custom summary text.
        /// </summary>
        int countUniqueID = 0;
        int countAcreditableIngreso = 0;
        int countAcreditablePago = 0;
        int countAcargoIngreso = 0;
        int countAcargoPago = 0;

        /// <summary>
        /// Key column for the distinct counts; LoadCFDIToGrid switches it to "UUID" when the result
        /// has no such column, and the switch persists for later loads.
        /// </summary>
        string fieldNameCounter = "ID_MAESTRA";

        /// <summary>
        /// Set by Shown when the form opens on a preset Year and Month; it keeps the period locked.
        /// </summary>
        bool isExternalCall = false;
    

        /// <summary>
        /// Builds the controls, then the splash, callback wiring and business object; any error is
        /// reported through the callback as MSG_ERR.
        /// </summary>
        public xANR170010()
        {
            InitializeComponent();

            try
            {
                //Slpash
                splash = new CTRL_LoadingSplash(this);       

                //LLama a Task
                callback = new CLS_BackgroundCallBack();
                // Subscribing here means every step fired by this form is handled by
                // Callback_GralCallBack.
                callback.GralCallBack += Callback_GralCallBack;

                //Obtiene una Nueva Instancia de la Clase CLS_IVA_BAL 
                IVA_BAL = new CLS_IVA_BAL();                            

                // The status bar shows the form's name, and the PDF export button is hidden from
                // the ribbon.
                FormNameBarStaticItem.Caption = Name;
                ExportPDFBarButtonItem.Visibility = BarItemVisibility.Never;
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        /// <summary>
        /// Load does no work; setup happens in the constructor and in Shown.
        /// </summary>
        private void xANR170010_Load(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        /// <summary>
        /// Fills the lists, selects the period, shows company and portal date, and runs the search
        /// by itself when a preset period was given.
        /// </summary>
        private void xANR170010_Shown(object sender, EventArgs e)
        {
            try
            {
                //Llenar el combobox de los años
                YearsComboBoxEdit.Properties.Items.AddRange(Enumerable.Range(YEAR_MIN, Math.Max(5, DateTime.Now.Year - YEAR_MIN + 1)).ToArray());

                //Llenar el combobox de los meses
                CLS_MesesBAL meses = new CLS_MesesBAL();

                //Para poder consultar el IVA de todos los meses o como si se tratara de un XEJERCICIO
                MonthsComboBoxEdit.Properties.Items.Add("Todos");


                MonthsComboBoxEdit.Properties.Items.AddRange(
                    (System.Data.DataTableExtensions.AsEnumerable(meses.GetSimpleHelpTable())
                        .OfType<DataRow>()
                        .OrderBy(m => m["NumeroMes"])
                        .Select(m => m["NombreMes"].ToString())
                    )
                    .ToArray());

                // Defaults: index 0 holds YEAR_MIN, so the current year sits at Now.Year -
                // YEAR_MIN; the current month's number is its index.
                if (Year == 0) YearsComboBoxEdit.SelectedIndex = DateTime.Now.Year - YEAR_MIN;
                if (Month == 0) MonthsComboBoxEdit.SelectedIndex = DateTime.Now.Month;

                // Preset values override the defaults with the same index arithmetic.
                if (Year > 0) YearsComboBoxEdit.SelectedIndex = Year - YEAR_MIN;
                if (Month > 0) MonthsComboBoxEdit.SelectedIndex = Month;

                CompanyNameComboBoxEdit.Text = GetCompanyInfo().RazonSocial;

                //SET REFRESH DATETIME OF VISORES
                GenerateAtDateEdit.DateTime = LastUpdateOfVisores();
                // Visible date of the portal's last update, as day/month/year.
                LastUpdateLabelControl.Text = LastUpdateOfVisores().ToString("dd/MM/yyyy");

                //Hacer click al botón de buscar si obtiene el año y mes
                if (Year > 0 && Month > 0)
                {
                    // The flag is set before the click so the UnlockControlsForm call on DONE
                    // keeps the year and month selectors disabled.
                    isExternalCall = true;
                    CalculateSimpleButton.PerformClick();
                }

                // A preset period also hides the search button and the calculation action.
                if (isExternalCall)
                {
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
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Mostrar xANR170010 ", MssgDet = ex.Message });
            }
        }

        /// <summary>
        /// Shows the splash, awaits the grid load and then the totals, in that order, and then
        /// fires DONE; exceptions thrown inside either task are rethrown by await and reported as
        /// MSG_ERR.
        /// </summary>
        private async void CalculateSimpleButton_Click(object sender, EventArgs e)
        {
            try
            {
                //Cambiar el mensaje inferior
                SetProgramMessage("");

                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "LOADING", MssgDet = $"Consultando IVA del año {int.Parse(YearsComboBoxEdit.Text)} y mes {MonthsComboBoxEdit.Text} ...", MssgGral = "Por favor espere..." });

                await LoadCFDIToGrid();
                await LoadGlobalSummary();

                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "DONE" });

                //Cambiar el mensaje inferior
                SetProgramMessage($"Se ha consultado el IVA del año {int.Parse(YearsComboBoxEdit.Text)} y mes {MonthsComboBoxEdit.Text} ...");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Calcular", MssgDet = ex.Message });
            }
        }

        //Sincronizar con el Portal
        private void SyncPortalBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Opens the sync dialog modally, passing the selected year as its minimum year;
                // the button is hidden in the ribbon by the designer settings.
                xANC130010 syncPortal = new xANC130010()
                {
                    EjercicioMinYear = int.Parse(YearsComboBoxEdit.Text)
                };
                // After the dialog closes, the portal date is read again so both displays reflect
                // the new sync.
                syncPortal.ShowDialog();

                //Actualiza nuevamente la fecha ultima actualización del portal
                GenerateAtDateEdit.DateTime = LastUpdateOfVisores();
                LastUpdateLabelControl.Text = LastUpdateOfVisores().ToString("dd/MM/yyyy");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Sincronizar", MssgDet = ex.Message });
            }
        }

        // >>---> Click en Run Calc
        private async void RunCalcBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only the grid is reloaded after the calculation; the total labels change on the next
            // search.
            try
            {
                // The grid loads only after the calculation finishes.
                await RunCalc();
                await LoadCFDIToGrid();
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgDet = ex.Message });
            }
        }

        //Cálculo de totales personalizados
        private void CFDIGridView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            //https://docs.devexpress.com/WindowsForms/DevExpress.XtraGrid.Views.Grid.GridView.CustomSummaryCalculate
            //https://supportcenter.devexpress.com/ticket/details/a631/how-to-create-custom-summaries-for-the-xtragrid-control
            //https://supportcenter.devexpress.com/ticket/details/e4811/xtragrid-how-to-correctly-generate-custom-summaries-for-grouped-data


            try
            {
                // DevExpress calls this once with Start, then per row, then with Finalize; Start
                // zeroes the counters and Finalize writes them as a multi-line summary text.
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
                {
                    //Alama lo que tendrá la columna antes de los sumarios
                    countUniqueID = 0;

                    countAcreditableIngreso = 0;
                    countAcreditablePago = 0;

                    countAcargoIngreso = 0;
                    countAcargoPago = 0;
                }

                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
                {
                    //Le mando el resumen a la columna de los sumarios
                    e.TotalValue =
                        $"Total: {countUniqueID} ..." + Environment.NewLine +
                        $"Acreditable Pago: {countAcreditablePago}" + Environment.NewLine +
                        $"Acreditable Ingreso: {countAcreditableIngreso}" + Environment.NewLine +                        
                        $"Cargo Pago: {countAcargoPago}" + Environment.NewLine +                        
                        $"Cargo Ingreso: {countAcargoIngreso}";
                }
            }
            catch (Exception)
            {
                // A failure here only re-enables the controls; the summary keeps its previous
                // value.
                UnlockControlsForm();
            }
        }


        /// <summary>
        /// Opens the focused row's XML through ExecuteOption with "VERXML" and its UUID; it does
        /// nothing when the result has no UUID column.
        /// </summary>
        private void OpenXMLBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //## Get the current row
                DataRow row = CFDIGridView.GetDataRow(CFDIGridView.FocusedRowHandle);
                // No focused data row, for example with an empty grid, raises the selection
                // message.
                if (row == null) throw new Exception("Selecciona un comprobante...");

                //## Only run when has UUID's
                if (!row.Table.Columns.Contains("UUID")) return;

                //## Execute line command option
                ExecuteOption($"VERXML {row["UUID"]}");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Abrir XML", MssgDet = ex.Message });
            }
        }

        /// <summary>
        /// Same as the XML viewer, with the "VERPDF" option.
        /// </summary>
        private void OpenPDFBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                //## Get the current row
                DataRow row = CFDIGridView.GetDataRow(CFDIGridView.FocusedRowHandle);
                if (row == null) throw new Exception("Selecciona un comprobante...");

                //## Only run when has UUID's
                if (!row.Table.Columns.Contains("UUID")) return;

                //## Execute line command option
                ExecuteOption($"VERPDF {row["UUID"]}");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Abrir PDF", MssgDet = ex.Message });
            }
        }

        //Exportar XML CFDI(s)
        private async void ExportXMLBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Asks for a folder and writes the XML of each distinct checked UUID there; the data
            // layer receives the form's callback so its progress goes to the same handler.
            try
            {
                //## Select the folder path
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                // The dialog result is not checked; an empty SelectedPath, such as after
                // cancelling, is what raises the error.
                folderBrowser.ShowDialog();
                if (string.IsNullOrEmpty(folderBrowser.SelectedPath)) throw new Exception("Selecciona una ubicación valida");

                //Cambiar el mensaje inferior
                SetProgramMessage("");


                //## Export XML(s) by columnName and path
                await new CLS_IVA_DAL() { Callback = callback }.ExportXML(GetListOfColumn("UUID"), folderBrowser.SelectedPath, CLS_IVA_DAL.ColumnBy.UUID);

                //Cambiar el mensaje inferior
                SetProgramMessage("Se ha exportado los XML's");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Exportar XML", MssgDet = ex.Message });
            }
        }

        //Exportar PDF CFDI(s)
        private void ExportPDFBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Asks for a target folder and reports an error through the callback when none is
            // chosen; the constructor hides this button from the ribbon.
            try
            {
                //## Select the folder path
                FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
                folderBrowser.ShowDialog();
                if (string.IsNullOrEmpty(folderBrowser.SelectedPath)) throw new Exception("Selecciona una ubicación valida");
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "MSG_ERR", MssgError = "Error al Exportar PDF", MssgDet = ex.Message });
            }
        }
    }
}
