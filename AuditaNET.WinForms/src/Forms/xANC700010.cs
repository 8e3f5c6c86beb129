/*
 * Imports payment rows from an external SQL Server table into the ERP payment store, reconciles
 * them, and can write a TXT file of payments that were not issued. A ribbon click, or the load
 * handler when IsAutomatic is set, reads the connection and column settings, builds a filter for
 * unprocessed rows and hands RunImport to CallBack on a separate thread. RunImport pulls batches
 * for each origin, passes each batch through CLS_PagosERP and ImportData, and only then flags the
 * batch's ids in the source table. Progress, errors and completion all travel as CallBack events
 * keyed by StepCustom, which CallBack_GralCallBack turns into splash, grid, message and close
 * actions. bEnableEvents blocks re-entry while work is running. LoadPagosERP, CompanyInfo and
 * ExternalConnectionString are set by the click handler and must exist before RunImport and the
 * import methods run.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.PROCNASA.DataAccess;
using static LORVAVEX.PROCNASA.GLOBAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC700010 : eBookGeneralRibbonForm
    {
        private List<List<String>> listaDt;
        /// <summary>
        /// Holds the most recent batch read from the external table. RunImport overwrites it on
        /// each pass of its loop.
        /// </summary>
        private DataTable td;
        /// <summary>
        /// Grid data source. CargarEstructuraTabla recreates it on every import click, so rows from
        /// an earlier run are dropped once the next REFRESHSOURCE event rebinds the grid.
        /// </summary>
        private DataTable tbpagos;
        private CLS_ConfigERP_BAL ConfigBAL;
        private CLS_ConfigERPInfo ConfigInfo;
        private CLS_CompaniaBAL CompanyBAL;
        private CLS_CompaniaInfo CompanyInfo;
        private CLS_BackgroundCallBack CallBack;
        private CTRL_LoadingSplash LoadingSplash;
        
        /// <summary>
        /// Built in SaveBarButtonItem_ItemClick from the saved server settings. RunImport reads
        /// this field for its queries instead of its own Conection argument, so the field must be
        /// set before the thread starts.
        /// </summary>
        private string ExternalConnectionString;
        /// <summary>
        /// Created on each import click from the current config and company. GenerateReportNoCRP
        /// also creates one when it is called with this still null.
        /// </summary>
        private CLS_PagosERP LoadPagosERP;
        private CLS_PagosERP_BAL PagosERPBAL;
        /// <summary>
        /// Set by ImportData when the import it wraps throws. RunImport checks it right after
        /// ImportData so the batch is not flagged in the source table.
        /// </summary>
        private bool importFailed;
        /// <summary>
        /// When true, the load handler starts the import by itself, message boxes are suppressed,
        /// ERROR and FINISHEDALL events close the form, and reconciliation is skipped in
        /// ImportarDatos.
        /// </summary>
        public Boolean IsAutomatic = false;
        public Boolean SaveLog = false;
        /// <summary>
        /// Hides the report group on load. Together with a non-empty dtEmpresas, it routes
        /// ImportData to the per-company path, and it stops RunImport from adding the company RFC
        /// condition.
        /// </summary>
        public Boolean Multiempresa = false;

        /// <summary>
        /// Checked only in ImportarDatos. When true in interactive mode, the not-issued TXT is
        /// written after reconciliation.
        /// </summary>
        public Boolean SavePaymentsNotIssued { get; set; }

        /// <summary>
        /// Written by ImportarDatos and GenerateReportNoCRP. It is "P" when the company RFC matches
        /// the first layout row's RFCEmisor, and "C" otherwise.
        /// </summary>
        public string tipo { get; set; }
        public bool SaveResult { get; set; }

        public xANC700010()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets up the callback, splash and bulk-import object before anything else can fire
        /// events. That is why the automatic click comes last: the click handler fires events
        /// through CallBack straight away.
        /// </summary>
        private void xANC700010_Load(object sender, EventArgs e)
        {
            try
            {
                FormNameBarStaticItem.Caption = this.Name;
                if (Multiempresa)
                {
                    ReporteRibbonPageGroup.Visible = false;
                }
                CallBack = new CLS_BackgroundCallBack();
                CallBack.GralCallBack += CallBack_GralCallBack;
                LoadingSplash = new CTRL_LoadingSplash(this, CTRL_LoadingSplash.eLoadingType.eSimple, HorzAlignment.Default);
                PagosERPBAL = new CLS_PagosERP_BAL();
                PagosERPBAL.CallBack = CallBack;
                
                // PerformClick runs SaveBarButtonItem_ItemClick through the normal ItemClick
                // handler, so automatic and manual runs take the same path.
                if (IsAutomatic)
                {

                    SaveBarButtonItem.PerformClick();
                }
                
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Prepares one import run and starts it in the background. It returns early, firing
        /// FINISHED so the splash closes, when the server settings or the "Procesado" column
        /// mapping are missing.
        /// </summary>
        private void SaveBarButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // BEGIN is handled in CallBack_GralCallBack by clearing bEnableEvents and showing
                // the splash. SHOWSPLASH then sets its caption.
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor espere..." });

                var ServerInfo = new CLS_ExternalTable_Info();
                CLS_ExternalTable_InfoServerConfig ServerInfo2 = new CLS_ExternalTable_InfoServerConfig();
                var form = new xANC690010();
                List<CLS_ExternalTable_InfoBindingFieldsField> values = new List<CLS_ExternalTable_InfoBindingFieldsField>();
                // The field list maps logical names to source columns. Only the "Procesado" entry
                // is used here, to find the flag column.
                values = form.LoadFieldsConfig();

                ConfigBAL = new CLS_ConfigERP_BAL();
                ConfigInfo = ConfigBAL.GetEntityObjectTopOne();

                CompanyBAL = new CLS_CompaniaBAL();
                CompanyInfo = CompanyBAL.GetCompaniaInfo();

                LoadPagosERP = new CLS_PagosERP
                {
                    EsMultiempresa = Multiempresa,
                    ConfigInfo = ConfigInfo,
                    CompanyInfo = CompanyInfo,
                    CallBack = CallBack
                };

                // Rebuilds the empty grid table before any REFRESHSOURCE event can append rows to
                // it.
                CargarEstructuraTabla();
                ServerInfo2 = form.LoadConfig();

                if(ServerInfo2 == null)
                {
                    if(!IsAutomatic)
                    {
                        MessageBox.Show("No se encontró la configuración de conexión", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", MssgGral = "" });
                    return;
                }

                // A null list and a list without "Procesado" are treated alike, because without
                // that column the filter for unprocessed rows cannot be built.
                if (values == null || !values.Exists(x => x.FieldName == "Procesado"))
                {
                    if (!IsAutomatic)
                    {
                        MessageBox.Show("No se encontró la configuración de las columnas", "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", MssgGral = "" });
                    return;
                }

                ExternalConnectionString = SqlHelper.BuildSQLConnectionString(ServerInfo2.Server, ServerInfo2.UserName, ServerInfo2.Password, ServerInfo2.DataBaseName);
                var field = values.Find(x => x.FieldName == "Procesado");
                // Selects only rows whose flag is null or zero. For a mapped column named Proc the
                // filter becomes "ISNULL(Proc, 0) = 0".
                var Filter = string.Format("ISNULL({0}, 0) = 0", field.BindingFieldName);

                // The import thread is started only while bEnableEvents is true.
                // CallBack.RunMethod receives the thread that runs RunImport.
                if (bEnableEvents)
                    CallBack.RunMethod(new Thread(() => RunImport(ServerInfo2.TableName, Filter,ExternalConnectionString)));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Processes origin "C" and then "P". For each origin it repeats count, fetch, import and
        /// flag until the count query returns zero, so each pass relies on the flagging step
        /// removing its batch from the filter's matches. total accumulates the counts of the passes
        /// that completed and is shown at the end.
        /// </summary>
        private void RunImport(string tableName, string filter, string Conection)
        {
            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor espere..." });

            var gMaestraBAL = new CLS_gMaestraSAT_BAL();
            List<string> listTipo = new List<string>();
            listTipo.Add("C");
            listTipo.Add("P");
            int total = 0;
            string ids = null;
            foreach (string item in listTipo)
            {

                bool pasa = true;
                while (pasa)
                {
                    if (!Multiempresa)
                    {
                        // Single quotes in the RFC are doubled so the value stays one SQL literal.
                        // This condition is appended again on every pass, and each copy is
                        // identical.
                        filter += string.Format(" And RFCEmisor = '{0}'", (CompanyInfo.Rfc ?? string.Empty).Replace("'", "''"));
                    }

                    int GetTotalPagos = 0;
                    try
                    {
                        // On a database error a message is shown and the count stays 0, which ends
                        // the loop for this origin instead of stopping the run.
                        GetTotalPagos = gMaestraBAL.GetTotalCFDIExternalBD(tableName, filter + " and OrigenComprobante = '" + item + "'", ExternalConnectionString);
                    }
                    catch (Exception)
                    {
                        MessageBox.Show("Error en la base de datos  ");
                    }
                    if (GetTotalPagos > 0)
                    {
                        try
                        {
                            // Ordering by Id keeps rows in source order for CreateRowSQL.
                            td = gMaestraBAL.GetImportPagosSQL(tableName, filter + " and OrigenComprobante = '" + item + "' order by Id asc", ExternalConnectionString);

                            foreach (DataRow item2 in td.Rows)
                            {
                            
                                    // Builds a comma-separated list from the first column of each
                                    // row. For rows with first values 5, 7 and 9, ids becomes
                                    // "5,7,9".
                                    if (string.IsNullOrEmpty(ids))
                                    {
                                        ids = string.Format("{0}", item2[0]);
                                    }
                                    else
                                    {
                                        ids += string.Format(",{0}", item2[0]);
                                    }
                          
                            }
                        
                        
                            LoadPagosERP.CreateRowSQL(td);
                            ImportData(item);
                            // This return skips the FINISHED event and the final summary. The
                            // ERROR event that ImportData already fired has hidden the splash and
                            // re-enabled events.
                            if (importFailed)
                                return;

                            // Runs after the import and reconciliation of the batch, so source rows
                            // are flagged only once ImportData has returned. ImportData reports its
                            // own failures through the callback instead of throwing; after a failed
                            // import the rows stay unflagged and the run stops.
                            gMaestraBAL.UpdatePagosExterno(tableName, ids, ExternalConnectionString);
                        }
                        catch (Exception ex)
                        {
                            // Any failure in fetching, building or flagging ends the whole run,
                            // and origins not yet processed are skipped.
                            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("RunImport: {0}", ex.Message) });
                            return;
                        }
                        // Cleared so the next pass starts a new id list instead of appending to
                        // the ids already flagged.
                        ids = null;
                        total += GetTotalPagos;
                    }
                    else
                    {
                        pasa = false;
                    }
                }
                
            }

            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", MssgGral = "" });
            if (!IsAutomatic)
            {
                string message = string.Format("Proceso finalizado {0}Importados: {1}", Environment.NewLine, total.ToString());
                MessageBox.Show(message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Wraps both import paths and turns any exception into an ERROR event plus importFailed,
        /// rather than letting it reach the thread. The tipo argument is used only by the
        /// multi-company path.
        /// </summary>
        private void ImportData(string tipo = "")
        {
            try
            {
                importFailed = false;
                if (LoadPagosERP.dtLayoutPagos != null)
                {
                    // The per-company path is chosen only when Multiempresa is set and dtEmpresas
                    // has at least one row. Otherwise every row is imported for the current
                    // company.
                    if (LoadPagosERP.dtEmpresas != null && LoadPagosERP.dtEmpresas.Rows.Count > 0 && Multiempresa)
                        ImportarDatosMultiempresa(tipo);
                    else
                        ImportarDatos();
                }
                else
                {
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", MssgGral = "Tabla sin registros favor de cargar primero los datos" });
                }
            }
            catch (Exception ex)
            {
                importFailed = true;
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("ImportData: {0}", ex.Message) });
            }
        }

        private void ImportarDatos()
        {
            try
            {
                // The RFC is inserted unescaped into a DataTable.Select expression. An empty match
                // leaves the method without importing, reconciling or reporting.
                var filter = string.Format("RFCEMISOR = '{0}'", CompanyInfo.Rfc); 
                var tabla = LoadPagosERP.dtLayoutPagos.Select(filter);

                if (tabla.Length != 0)
                {
                    // The type is taken from the first row of the whole layout table, not from the
                    // filtered rows. A company RFC of "abc " against "ABC" gives "P", because both
                    // sides are trimmed and upper-cased.
                    if (CompanyInfo.Rfc.ToUpper().Trim() == LoadPagosERP.dtLayoutPagos.Rows[0]["RFCEmisor"].ToString().Trim().ToUpper())
                        tipo = "P";
                    else
                        tipo = "C";

                    // CopyToDataTable is safe here because the length check guarantees at least
                    // one row.
                    var result = PagosERPBAL.ImportBulkERPOfSQL(tabla.CopyToDataTable(), tipo);

                    if (!IsAutomatic)
                    {
                        var CBPagoConciliado = new CLS_PagoConciliado_BAL
                        {
                            CallBack = CallBack
                        };
                        // Reconciliation runs after the bulk insert so the rows just imported are
                        // included. In automatic mode neither reconciliation nor the TXT report
                        // runs.
                        CBPagoConciliado.ConciliarPagos("", "", tipo, "", "0", false);

                        if (SavePaymentsNotIssued)
                            GenerateReportNoCRP();
                    }
                }
            }
            catch (Exception ex)
            {
                
                // Rewrapping adds the method name, so ImportData reports a message such as
                // "ImportData: ImportarDatos: <original message>".
                throw new Exception(string.Format("ImportarDatos: {0}", ex.Message));
            }
            finally
            {

            }
        }
        /// <summary>
        /// Opens the payment report modally for "P" or "C". Any exception, including one thrown by
        /// the dialog, is swallowed without a message.
        /// </summary>
        private void generateReport(string tipo)
        {
            try
            {
                var form = new xERP130010();
                form.isAuto = false;
                form.Tipo = tipo;
                form.ShowDialog();
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Produces the TXT of payments returned by GetReportPagosERPNoEmitidos. It fires its own
        /// BEGIN and FINISHED events, so when called from an import the splash is hidden before
        /// RunImport has flagged the batch.
        /// </summary>
        private void GenerateReportNoCRP()
        {
            try
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor espere...", MssgDet = "Obteniendo pagos no emitidos" });
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "PROGRAMMESSAGE", MssgGral = "Obteniendo Pagos No Emitidos" });

                var PBAL = new CLS_PagosERP_BAL();
                // With no layout loaded, the report defaults to type "P". Otherwise the first
                // layout row decides, and an empty layout table throws at Rows[0] and goes to the
                // catch.
                if (LoadPagosERP == null)
                {                   
                    tipo = "P";
                }
                else
                {
                    if (CompanyInfo.Rfc.ToUpper().Trim() == LoadPagosERP.dtLayoutPagos.Rows[0]["RFCEmisor"].ToString().Trim().ToUpper())
                        tipo = "P";
                    else
                        tipo = "C";
                }

                CLS_PagoConciliado_BAL BAL = new CLS_PagoConciliado_BAL();
                DataTable dtNoEmitidos = BAL.GetReportPagosERPNoEmitidos("", "", tipo);

                if (LoadPagosERP == null)
                {
                    LoadPagosERP = new CLS_PagosERP
                    {
                        EsMultiempresa = Multiempresa,
                        ConfigInfo = ConfigInfo,
                        CompanyInfo = CompanyInfo,
                        CallBack = CallBack
                    };
                }

                LoadPagosERP.CreateTXTPagosERPNoEmitidos(dtNoEmitidos);
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED", MssgGral = "Generado correctamente"});
            }
            catch (Exception ex)
            {
                // Interactive runs report the failure as an event. Automatic runs rethrow it with
                // the method name prefixed.
                if (!IsAutomatic)
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("GenerateReportNoCRP: {0}", ex.Message) });
                else
                    throw new Exception(string.Format("GenerateReportNoCRP: {0}", ex.Message));
            }

        }

        /// <summary>
        /// Imports and reconciles the rows of each company in dtEmpresas under that company's
        /// project. Rows with a null or empty RFC are skipped, and so is any company with no rows
        /// of the given origin.
        /// </summary>
        private void ImportarDatosMultiempresa(string tipo)
        {
            // The active project code is saved before the loop switches projects and is restored
            // in finally. Later work therefore runs against the original project even when a
            // company fails partway through.
            var projectCode = CONFIG.ProjectCode;
            try
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Por favor espere..." });

                int countRegistros = 0;
                foreach (DataRow item in LoadPagosERP.dtEmpresas.Rows)
                {
                    if (item["RFC"] != DBNull.Value && !string.IsNullOrEmpty(item["RFC"].ToString()))
                    {
                        LoadPagosERP.VerifySelectProject(item["Proyecto"].ToString());
                        var cbPagos_ERP_BAL = new CLS_PagosERP_BAL();
                        // A separate BAL is made for each company but shares the form's callback,
                        // so its events reach CallBack_GralCallBack.
                        cbPagos_ERP_BAL.CallBack = this.PagosERPBAL.CallBack;

                        // Unlike ImportarDatos, this path also filters by the origin passed in.
                        // Rows of the other origin are therefore left for that origin's pass of
                        // RunImport.
                        var filter = string.Format("RFCEMISOR = '{0}' AND OrigenComprobante = '{1}'", item["RFC"], tipo);
                        var rows = LoadPagosERP.dtLayoutPagos.Select(filter);

                        if (rows == null || rows.Length == 0)
                        {
                            continue;
                        }
                        var cuentaImporte = cbPagos_ERP_BAL.ImportBulkERPOfSQL(rows.CopyToDataTable(), tipo);
                        countRegistros += cuentaImporte;


                        // Reconciliation runs once for each company, after that company's bulk
                        // insert and while its project is selected.
                        var cbConciliacion = new CLS_PagoConciliado_BAL
                        {
                            CallBack = this.CallBack
                        };

                        try
                        {
                            cbConciliacion.ConciliarPagos("", "", tipo, "", "0", false);
                        }
                        catch (Exception)
                        {
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("ImportarDatosMultiempresa: {0}", ex.Message));
            }
            finally
            {
                LoadPagosERP.VerifySelectProject(projectCode);
            }
        }
        /// <summary>
        /// Single dispatcher for every background event. Unknown StepCustom values fall through the
        /// switch with no effect.
        /// </summary>
        private void CallBack_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    // Clears bEnableEvents so the config button and the guarded import start are
                    // ignored until ERROR, FINISHED or FINISHEDALL sets it back.
                    case "BEGIN":
                        bEnableEvents = false;
                        LoadingSplash.Show();
                        break;
                    case "SHOWSPLASH":
                        LoadingSplash.SetCaption(e.Response.MssgGral);
                        LoadingSplash.SetDescription(e.Response.MssgDet);
                        break;
                    // Appends the event's rows to tbpagos and rebinds the grid. Repeated events
                    // therefore accumulate rows until the next import click rebuilds the table.
                    case "REFRESHSOURCE":
                        agregarFilas(e.Response.TableValue);
                        LayoutGridControl.DataSource = tbpagos;
                        LayoutGridControl.Refresh();
                        break;
                    case "ERROR":
                        bEnableEvents = true;
                        LoadingSplash.Hide();

                        if(!IsAutomatic)
                        MessageBox.Show(string.Format("El proceso termino con errores: {0}", e.Response.MssgError), "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        else
                        {
                            // Automatic runs close the form on error instead of waiting for a user
                            // to dismiss a dialog.
                            Close();
                        }
                        break;
                    case "ASKFORREPORT":
                        break;
                    // Unlike FINISHEDALL, this does not close the form in automatic mode, so an
                    // automatic run stays open after RunImport fires FINISHED.
                    case "FINISHED":
                        bEnableEvents = true;
                        LoadingSplash.Hide();

                        if (!IsAutomatic)
                        {
                            // An empty message is used when the splash only needs to close.
                            // RunImport then shows its own summary afterwards.
                            if (!string.IsNullOrEmpty(e.Response.MssgGral))
                                MessageBox.Show(e.Response.MssgGral, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    case "FINISHEDALL":
                        bEnableEvents = true;
                        LoadingSplash.Hide();
                        if (!IsAutomatic)
                        {
                            if (!string.IsNullOrEmpty(e.Response.MssgGral))
                                MessageBox.Show(e.Response.MssgGral, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            Close();
                        }
                        break;
                    case "PROGRAMMESSAGE":
                        SetProgramMessage(e.Response.MssgGral);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors raised while handling an event are shown here instead of propagating to
                // the code that fired the event.
                MessageBox.Show(string.Format("CallBack_GralCallBack: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Copies values by column name into new tbpagos rows. Every column of tableValue must also
        /// exist in tbpagos, or the indexer throws, and values must convert to typed columns such
        /// as No (int) or MontoPago (double). Columns of tbpagos that the incoming table lacks stay
        /// DBNull.
        /// </summary>
        private void agregarFilas(DataTable tableValue)
        {
            foreach (DataRow row in tableValue.Rows)
            {
                DataRow nRow = tbpagos.NewRow();
                foreach (DataColumn col in tableValue.Columns)
                {
                    String nombre = col.ColumnName.ToString();
                    nRow[nombre] = row[nombre];
                }
                tbpagos.Rows.Add(nRow);
            }
        }

        /// <summary>
        /// Column names must match the FieldName values of the grid columns, or those grid columns
        /// show nothing. HasError and NUM_DOC have no grid column, and Errores has no column here.
        /// The designer groups the view by NombreArchivoOrigen and shows Observaciones as a preview
        /// line.
        /// </summary>
        private void CargarEstructuraTabla()
        {

            tbpagos = new DataTable();
            tbpagos.Columns.Add("No", typeof(int));
            tbpagos.Columns.Add("Version");
            tbpagos.Columns.Add("RFCEmisor");
            tbpagos.Columns.Add("OrigenComprobante");
            tbpagos.Columns.Add("TipoComprobante");
            tbpagos.Columns.Add("NoDocumentoPago");
            tbpagos.Columns.Add("SeriePago");
            tbpagos.Columns.Add("FolioPago");
            tbpagos.Columns.Add("UUIDPago");
            tbpagos.Columns.Add("ClaveProveedor");
            tbpagos.Columns.Add("RFCProveedor");
            tbpagos.Columns.Add("RazonSocialProveedor");
            tbpagos.Columns.Add("FechaPago");
            tbpagos.Columns.Add("FormaPago");
            tbpagos.Columns.Add("Moneda");
            tbpagos.Columns.Add("TipoCambio", typeof(double));
            tbpagos.Columns.Add("MontoPago", typeof(double));
            tbpagos.Columns.Add("FechaRegistro");
            tbpagos.Columns.Add("SerieFactura");
            tbpagos.Columns.Add("FolioFactura");
            tbpagos.Columns.Add("UUIDFactura");
            tbpagos.Columns.Add("FechaFacturacion");
            tbpagos.Columns.Add("MonedaDR");
            tbpagos.Columns.Add("TipoCambioDR", typeof(double));
            tbpagos.Columns.Add("Parcialidad");
            tbpagos.Columns.Add("ImporteFactura", typeof(double));
            tbpagos.Columns.Add("ImportePagado", typeof(double));
            tbpagos.Columns.Add("SaldoFactura", typeof(double));
            tbpagos.Columns.Add("Departamento");
            tbpagos.Columns.Add("ReferenciaERP");
            tbpagos.Columns.Add("NombreArchivoOrigen");
            tbpagos.Columns.Add("HasError", typeof(Boolean));
            tbpagos.Columns.Add("Observaciones");
            tbpagos.Columns.Add("NUM_DOC", typeof(int));
            tbpagos.Columns.Add("MetodoPago");
            tbpagos.Columns.Add("Comentarios");

        }

        /// <summary>
        /// Bound to the "Pagos Proveedores" button, so it opens the report with type "P".
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            generateReport("P");
        }

        /// <summary>
        /// Bound to the "Pagos Clientes" button, so it opens the report with type "C".
        /// </summary>
        private void ClientesBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            generateReport("C");
        }

        /// <summary>
        /// Opens the ERP configuration dialog only when no work is running. The finally block turns
        /// events back on even if the dialog throws.
        /// </summary>
        private void ConfigBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {

            if (bEnableEvents)
            {
                try
                {
                    bEnableEvents = false;
                    var configForm = new xERP110010();
                    configForm.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(string.Format("SettingbarButtonItem_ItemClick: {0}", ex.Message), "Informacion", MessageBoxButtons.OK, MessageBoxIcon.Information);

                }
                finally
                {
                    bEnableEvents = true;
                }
            }
        }
    }
}
