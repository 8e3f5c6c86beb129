/*
 * Shows a status dashboard for the configured companies: a master grid of per-company status with
 * a detail row of warning text, plus one pivot tab per module. Loading runs on a background
 * thread. In mode "I" the LoadInfo methods read EmpresasProyectosConfig.xml, query each active
 * company through CLS_EstatusProyectos_BAL and may save the results with insertBulk; in mode "S"
 * they read the consolidated tables back. Progress and results travel as
 * CLS_BackgroundResponseInfo events, and CallBack_GralCallBack switches on their StepCustom string
 * to bind grids and drive the splash. RevisionEstado and VerificarErroresResumen turn date columns
 * into cell colours and warning text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraPrinting;
using System.IO;
using DevExpress.XtraPivotGrid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.PROCNASA.BackgroundTask;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Dalnolio
{
    /// <summary>
    /// Form derived from eBookGeneralRibbonForm, whose bEnableEvents flag serves here as a busy
    /// switch. SHOWLOADING and the export handler clear it. FINISHED, ERROR and the export's
    /// finally block set it again.
    /// </summary>
    public class xANC750010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Master table of per-company status rows. In the "I" path it starts empty and takes its
        /// columns from the first Merge; in the "S" path the consolidated table replaces it. It is
        /// added to a DataSet on every load, and a DataTable can belong to only one DataSet, so
        /// barButtonItem2_ItemClick assigns a new instance before reloading.
        /// </summary>
        private DataTable Estatus = new DataTable("Estatus");
        /// <summary>
        /// Runs the loader thread and carries every progress and data event to
        /// CallBack_GralCallBack. It is created and subscribed in the Load handler, so no loader
        /// may run before that handler.
        /// </summary>
        CLS_BackgroundCallBack CallBack;
        /// <summary>
        /// Current loader thread; the reload button checks IsAlive on it and refuses to start a
        /// second load while this one runs.
        /// </summary>
        private Thread hiloCarga;
        /// <summary>
        /// Name of the company being processed. LoadInfoGeneralProjects writes it just before it
        /// fires CargaEmpresa, and the handler reads it for the splash text. The module passes
        /// never change it, so CargaModulo shows the last company from the master pass.
        /// </summary>
        private string empresa = string.Empty;
        /// <summary>
        /// Splash shown by SHOWLOADING, CargaEmpresa and CargaModulo and hidden by FINISHED or
        /// ERROR.
        /// </summary>
        LORVAVEX.PROCNASA.Controls.CTRL_LoadingSplash LoadingSplash;
        public bool valorChange;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Selects the data source. "I" scans the configured databases, and "S" reads the
        /// consolidated tables for the master grid. The module passes treat any value other than
        /// "I" like "S", while LoadInfoGeneralProjects does nothing for other values.
        /// </summary>
        public string tipoconsulta { get; set; }
        /// <summary>
        /// Together with tipoconsulta "I", makes the FINISHAUTO step close the form once
        /// LoadProjects has run every pass.
        /// </summary>
        public bool isAuto { get; set; }

        public xANC750010()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets the captions, builds the callback and the splash, and subscribes to GralCallBack
        /// before the loader thread is handed to RunMethod, so the first SHOWLOADING event already
        /// has a listener. The first load uses whatever tipoconsulta the caller set before showing
        /// the form.
        /// </summary>
        private void xANC750010_Load(object sender, EventArgs e)
        {
            this.Text = "Reporte Estatus de Proyectos";
            this.FormNameBarStaticItem.Caption = "xANC750010";

            CallBack = new CLS_BackgroundCallBack();
            LoadingSplash = new PROCNASA.Controls.CTRL_LoadingSplash(this, PROCNASA.Controls.CTRL_LoadingSplash.eLoadingType.Normal, DevExpress.Utils.HorzAlignment.Default);
            CallBack.GralCallBack += new EventHandler<CLS_BackgroundResponse>(CallBack_GralCallBack);

            hiloCarga = new Thread(() =>
                LoadProjects()
                );
            CallBack.RunMethod(hiloCarga);
        }

        /// <summary>
        /// Writes the master grid and each module pivot to fixed .xlsx names under the Temp folder
        /// beside the executable, reusing the same file names on every export. The bEnableEvents
        /// check makes the click do nothing while a load or another export holds the flag. Any
        /// exception is shown in a message box, and the finally block restores the flag and the
        /// cursor.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (this.bEnableEvents)
                {
                    this.bEnableEvents = false;
                    this.Cursor = Cursors.WaitCursor;

                    // StartupPath is the executable's folder, which can differ from the
                    // Environment.CurrentDirectory the loaders use to find the XML config. This
                    // code does not create the Temp folder; if it is absent the first export
                    // throws and the catch reports it.
                    string RutaTemporal = string.Format(@"{0}\Temp\", System.Windows.Forms.Application.StartupPath);

                    if (this.ProyectosGridControl != null)
                    {
                        ExportToExceltoPdf(RutaTemporal + "EstatusProyectos.xlsx", this.ProyectosGridView, this.ProyectosGridControl, false);
                    }

                    if (this.AuditanetGC != null)
                    {
                        // Every pivot export passes ProyectosGridView as the view argument.
                        // ExportToExcelPivot applies its print options to that view, while the
                        // file content comes from the pivot control's own export.
                        ExportToExcelPivot(RutaTemporal + "AuditaNETEstatus.xlsx", this.ProyectosGridView, this.AuditanetGC, false);
                    }

                    if (this.GuardataGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "GuardataEstatus.xlsx", this.ProyectosGridView, this.GuardataGC, false);
                    }

                    if (this.ProveedoresGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "PagosProveedoresEstatus.xlsx", this.ProyectosGridView, this.ProveedoresGC, false);
                    }

                    if (this.ClientesGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "PagosClientesEstatus.xlsx", this.ProyectosGridView, this.ClientesGC, false);
                    }

                    if (this.CancelanetGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "CancelaNETEstatus.xlsx", this.ProyectosGridView, this.CancelanetGC, false);
                    }

                    if (this.ContanetGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "ContaNETEstatus.xlsx", this.ProyectosGridView, this.ContanetGC, false);
                    }
                    if (this.ValidanetGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "ValidaNETEstatus.xlsx", this.ProyectosGridView, this.ValidanetGC, false);
                    }
                    if (this.InvertGC != null)
                    {
                        ExportToExcelPivot(RutaTemporal + "InvertEstatus.xlsx", this.ProyectosGridView, this.InvertGC, false);
                    }

                    MessageBox.Show("Exportación Terminada", "Exportación", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("ExportarbarButtonItem_ItemClick: {0}", ex.Message), "Informacion", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            finally
            {
                this.bEnableEvents = true;
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The grid calls this for each cell it paints. For every watched column of the row it
        /// reads the value, skips blanks and placeholder texts, and classifies the rest with
        /// RevisionEstado. It colours the cell only when the painted column is that watched column:
        /// Medium gives a yellow background, High gives red with white text, and Low or an empty
        /// result leaves the default look. As a result, painting one cell evaluates all eleven
        /// columns of its row.
        /// </summary>
        private void ProyectosGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {
                // Same order as the status columns arranged by OrderTablesResumen, without BD, RFC
                // and RAZONSOCIAL. ARTICULO69 and ARTICULO69B go through RevisionEstado's general
                // date branch.
                string[] Columnas = { "CORREO", "FIELVigencia", "CSDVigencia", "AUDITANET", "GUARDATA", "ARTICULO69", "ARTICULO69B", "CANCELANET", "CONTANET", "PagosErpProveedor", "PagosErpCliente" };
                string color;
                string valorDeCelda;
                string valorRegresarColor = "Low";
                foreach (string nombre in Columnas)
                {
                    // Convert.ToString turns a missing value or DBNull into an empty string, which
                    // the next test treats as blank and skips.
                    valorDeCelda = Convert.ToString(ProyectosGridView.GetRowCellValue(e.RowHandle, nombre));
                    // These placeholder texts are not dates and are left unstyled. MODULO SIN USO
                    // is compared untrimmed, while the other tests compare the trimmed value.
                    if (valorDeCelda != "MODULO SIN USO" && valorDeCelda.Trim() != "" && valorDeCelda.Trim() != "SIN SELLO DIGITAL" && valorDeCelda.Trim() != "SIN FIEL" && valorDeCelda.Trim() != "CONFIGURADO")
                    {
                        // RevisionEstado returns null after a parse error and an empty string when
                        // no threshold is crossed; neither matches any case below, so the cell
                        // keeps its look.
                        valorRegresarColor = RevisionEstado(nombre, valorDeCelda);

                        switch (valorRegresarColor)
                        {
                            case "Low":
                                break;

                            case "Medium":
                                if (e.Column.FieldName == nombre)
                                    e.Appearance.BackColor = Color.Yellow;

                                break;

                            case "High":
                                if (e.Column.FieldName == nombre)
                                {
                                    e.Appearance.BackColor = Color.Red;
                                    e.Appearance.ForeColor = Color.White;
                                }

                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("ProyectosGridView_RowCellStyle: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Entry point of the loader thread. It runs the master pass first and then each module
        /// pass in turn, and each pass fires its own SHOWLOADING, data and FINISHED events. A
        /// failure inside one pass is reported there as ERROR, and the next pass still runs.
        /// FINISHAUTO is fired last, so an automatic run closes the form only after every pass has
        /// fired its events.
        /// </summary>
        public void LoadProjects()
        {
            LoadInfoGeneralProjects();
            LoadInfoAuditaNET();
            LoadInfoGuardata();
            LoadInfoProveedores();
            LoadInfoClientes();
            LoadInfoCancelanet();
            LoadInfoContanet();

            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHAUTO" });
        }

        public void LoadInfoModulos()
        {
        }

        /// <summary>
        /// Builds the master-detail DataSet. In the "I" path each active Sucursal row of the config
        /// gives one company: its Resumen rows are merged into Estatus, and one DatosProyectos row
        /// holds the text from VerificarErroresResumen. In the "S" path both tables come from the
        /// consolidated store. In both paths the tables are related on BD = NOMBREBD and sent as
        /// SHOWPROYECTOS, followed by FINISHED.
        /// </summary>
        public void LoadInfoGeneralProjects()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;

            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Datos
                    // The config is looked up in the process's current directory. A missing file
                    // makes ReadXml throw, and the catch below reports it as an ERROR event.
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    DataSet DS = new DataSet();

                    // Detail table; NOMBREBD receives the company's EbookDatabase name and is the
                    // child side of the relation added further down.
                    DataTable dtTablaProyecto = DS.Tables.Add("DatosProyectos");
                    dtTablaProyecto.Columns.Add("NOMBREBD");
                    dtTablaProyecto.Columns.Add("CveProyecto");
                    dtTablaProyecto.Columns.Add("Proyecto");
                    dtTablaProyecto.Columns.Add("Mensajes");


                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                // Only rows whose Active value parses to 1 are processed. A value
                                // that is not a whole number makes Convert.ToInt16 throw, which
                                // ends the whole pass through the catch.
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    empresa = Row["Proyecto"].ToString();
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaEmpresa" });

                                    CLS_EstatusProyectos_BAL EstatusProyectos = new CLS_EstatusProyectos_BAL();
                                    // Resumen receives both the EbookDatabase and EstuderDatabase
                                    // names from the config row. A company whose summary comes
                                    // back without rows gets neither a status row nor a detail
                                    // row.
                                    DTInfoEmpresa = EstatusProyectos.Resumen(Row["EbookDatabase"].ToString(), Row["EstuderDatabase"].ToString());

                                    if (DTInfoEmpresa.Rows.Count >= 1)
                                    {
                                        List<string> ErrorResumen = new List<string>();

                                        // The list holds a single string that combines the
                                        // warnings for every row of DTInfoEmpresa, so index 0
                                        // below always exists. An empty string means no warning
                                        // was raised.
                                        ErrorResumen = VerificarErroresResumen(DTInfoEmpresa);

                                        DataRow InfoProject = dtTablaProyecto.NewRow();
                                        InfoProject[0] = Row["EbookDatabase"];
                                        InfoProject[1] = Row["CveProyecto"];
                                        InfoProject[2] = Row["Proyecto"];
                                        InfoProject[3] = ErrorResumen[0].ToString();


                                        dtTablaProyecto.Rows.Add(InfoProject);

                                        // Merge appends the company's rows. The first merge also
                                        // copies the source columns into the column-less Estatus,
                                        // and later merges add any column not yet present.
                                        Estatus.Merge(DTInfoEmpresa);
                                    }
                                }
                            }

                            // Moves the known status columns to fixed positions before the table
                            // is copied, saved or bound, so the bulk copy and the master grid
                            // share that column order.
                            OrderTablesResumen();

                            // When the consolidated store exists, this pass also saves the freshly
                            // collected tables into ESTATUSPROYECTOSGENERAL and PROYECTOSDETALLES,
                            // the tables the "S" path reads back.
                            if (consolidado())
                            {
                                CLS_EstatusProyectos_BAL Export = new CLS_EstatusProyectos_BAL();
                                // insertBulk is handed copies; the original Estatus and detail
                                // table are the instances added to DS below.
                                DataTable Dt1 = Estatus.Copy();
                                DataTable Dt2 = DS.Tables["DatosProyectos"].Copy();


                                Export.insertBulk(Dt1, "ESTATUSPROYECTOSGENERAL");
                                Export.insertBulk(Dt2, "PROYECTOSDETALLES");
                            }

                            // Estatus joins DS here. A DataTable can belong to a single DataSet,
                            // so a second load into the same instance would throw; the reload
                            // button prevents that by creating a new Estatus first.
                            DS.Tables.Add(this.Estatus);
                            // The parent is Estatus.BD and the child is DatosProyectos.NOMBREBD.
                            // With the default constraints, BD values must be unique and every
                            // NOMBREBD must match a BD. Otherwise Add throws and the pass ends
                            // with an ERROR event, for example when two active config rows name
                            // the same EbookDatabase.
                            DS.Relations.Add("RelacionProyecto", DS.Tables["Estatus"].Columns["BD"], DS.Tables["DatosProyectos"].Columns["NOMBREBD"]);

                            // The DataSet travels as the event's Obj; the handler casts it back
                            // and binds its parent table to the master grid.
                            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWPROYECTOS", Obj = DS });
                            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
                        }
                    }
                    #endregion Todos Los Datos
                }
                else if (tipoconsulta == "S")
                {

                    // If no consolidated store exists, the "S" path fires no event, so the master
                    // grid stays empty.
                    if (consolidado())
                    {
                        CLS_EstatusProyectos_BAL Import = new CLS_EstatusProyectos_BAL();
                        DataSet DS = new DataSet();
                        Estatus = Import.ResumenConsolidado("ESTATUSPROYECTOSGENERAL");
                        DS.Tables.Add(this.Estatus);
                        // The names are set here because the relation below addresses the tables
                        // as Estatus and DatosProyectos, whatever names ResumenConsolidado gave
                        // them.
                        DS.Tables[0].TableName = "Estatus";

                        DataTable Dt2 = Import.ResumenConsolidado("PROYECTOSDETALLES");
                        DS.Tables.Add(Dt2);
                        DS.Tables[1].TableName = "DatosProyectos";

                        DS.Relations.Add("RelacionProyecto", DS.Tables["Estatus"].Columns["BD"], DS.Tables["DatosProyectos"].Columns["NOMBREBD"]);

                        CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWPROYECTOS", Obj = DS });
                        CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception in either path ends the pass with one ERROR event that carries
                // only the message. This includes exceptions rethrown by VerificarErroresResumen
                // and OrderTablesResumen.
                CallBack.FireEvent(new CLS_BackgroundResponseInfo()
                {
                    StepCustom = "ERROR",
                    MssgError = ex.Message
                });
            }
        }

        /// <summary>
        /// Asks a new BAL instance whether the consolidated store exists. Each use calls it again,
        /// so every pass sees the answer at that moment.
        /// </summary>
        public bool consolidado()
        {
            CLS_EstatusProyectos_BAL ImportAuditanet = new CLS_EstatusProyectos_BAL();
            return ImportAuditanet.existConsolidado();
        }

        /// <summary>
        /// Module pass for the AuditaNET tab, and the pattern the next four passes follow with a
        /// different query, target table and module key. In "I" mode it merges the per-company
        /// ResumenAud tables into one and saves it to AUDITANETESTATUS when consolidation exists;
        /// any other mode reads that table back. The result goes to VerifyData under the key
        /// auditanet, which must match the case in ShowModulos.
        /// </summary>
        public void LoadInfoAuditaNET()
        {
            CLS_EstatusProyectos_BAL ImportAuditanet = new CLS_EstatusProyectos_BAL();
            DataSet myDataSet;


            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;
            DataTable AuditanetDT = new DataTable();


            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Modulo
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    // SHOWLOADING clears bEnableEvents and sets the wait cursor; the FINISHED
                    // fired after VerifyData restores both.
                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    // Fired once per active company, reusing the company name that
                                    // the master pass left in empresa.
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "AuditaNET" });
                                    DTInfoEmpresa = ImportAuditanet.ResumenAud(Row["EbookDatabase"].ToString());
                                    // The first merge gives the empty AuditanetDT its columns, and
                                    // each later company's rows are appended after it.
                                    AuditanetDT.Merge(DTInfoEmpresa);
                                }
                            }

                            if (consolidado())
                            {
                                DataTable Dt = AuditanetDT.Copy();
                                ImportAuditanet.insertBulk(Dt, "AUDITANETESTATUS");
                            }
                        }
                    }
                    #endregion Todos Lod Modulos AuditaNET
                }
                else
                {
                    // Every tipoconsulta other than "I" reaches this branch, including "S" and an
                    // unset value.
                    AuditanetDT = ImportAuditanet.ResumenConsolidado("AUDITANETESTATUS");
                }

                // A null or empty result makes VerifyData send nothing, so the pivot keeps
                // whatever it showed before.
                VerifyData(AuditanetDT, "auditanet");
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });

            }
            catch (Exception ex)
            {
                // Every module pass uses the same MostrarFormulario prefix, so the message alone
                // does not tell which module raised it.
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Same flow as LoadInfoAuditaNET with ResumenGuardata, the GUARDATAESTATUS table and the
        /// key guardata; the bound GuardataGC pivot reads the columns named by its fields.
        /// </summary>
        public void LoadInfoGuardata()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;


            DataTable GuardataDT = new DataTable();

            CLS_EstatusProyectos_BAL Guardata = new CLS_EstatusProyectos_BAL();
            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Modulo
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "Guardata" });
                                    DTInfoEmpresa = Guardata.ResumenGuardata(Row["EbookDatabase"].ToString());
                                    GuardataDT.Merge(DTInfoEmpresa);
                                }
                            }

                            if (consolidado())
                            {
                                DataTable Dt = GuardataDT.Copy();
                                Guardata.insertBulk(Dt, "GUARDATAESTATUS");
                            }
                        }
                    }
                    #endregion Todos Lod Modulos Guardata
                }
                else
                {
                    GuardataDT = Guardata.ResumenConsolidado("GUARDATAESTATUS");
                }




                VerifyData(GuardataDT, "guardata");
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Same flow as LoadInfoAuditaNET with ResumenProveedores, the PAGOSPROVEEDORESESTATUS
        /// table and the key erpprov, feeding the ProveedoresGC pivot.
        /// </summary>
        public void LoadInfoProveedores()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;


            DataTable ProveedoresDT = new DataTable();

            CLS_EstatusProyectos_BAL Proveedores = new CLS_EstatusProyectos_BAL();
            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Modulo
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "ERP Proveedores" });
                                    DTInfoEmpresa = Proveedores.ResumenProveedores(Row["EbookDatabase"].ToString());
                                    ProveedoresDT.Merge(DTInfoEmpresa);
                                }
                            }

                            if (consolidado())
                            {
                                DataTable Dt = ProveedoresDT.Copy();
                                Proveedores.insertBulk(Dt, "PAGOSPROVEEDORESESTATUS");
                            }
                        }
                    }
                    #endregion Todos Lod ModuloS Proveedores
                }
                else
                {
                    ProveedoresDT = Proveedores.ResumenConsolidado("PAGOSPROVEEDORESESTATUS");
                }

                VerifyData(ProveedoresDT, "erpprov");
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Same flow as LoadInfoAuditaNET with ResumenClientes, the PAGOSCLIENTESESTATUS table and
        /// the key erpcli, feeding the ClientesGC pivot.
        /// </summary>
        public void LoadInfoClientes()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;


            DataTable ClientesDT = new DataTable();

            CLS_EstatusProyectos_BAL Clientes = new CLS_EstatusProyectos_BAL();
            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Modulo
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "ERP Clientes" });
                                    DTInfoEmpresa = Clientes.ResumenClientes(Row["EbookDatabase"].ToString());
                                    ClientesDT.Merge(DTInfoEmpresa);
                                }
                            }

                            if (consolidado())
                            {
                                DataTable Dt = ClientesDT.Copy();
                                Clientes.insertBulk(Dt, "PAGOSCLIENTESESTATUS");
                            }
                        }
                    }
                    #endregion Todos Lod ModuloS Proveedores
                }
                else
                {
                    ClientesDT = Clientes.ResumenConsolidado("PAGOSCLIENTESESTATUS");
                }
                VerifyData(ClientesDT, "erpcli");
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Same flow as LoadInfoAuditaNET with ResumenCanc, the CANCELANETESTATUS table and the key
        /// cancelanet, feeding the CancelanetGC pivot.
        /// </summary>
        public void LoadInfoCancelanet()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;


            DataTable CancelanetDT = new DataTable();

            CLS_EstatusProyectos_BAL Cancelanet = new CLS_EstatusProyectos_BAL();
            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Modulo
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "Cancelanet" });
                                    DTInfoEmpresa = Cancelanet.ResumenCanc(Row["EbookDatabase"].ToString());
                                    CancelanetDT.Merge(DTInfoEmpresa);
                                }
                            }

                            if (consolidado())
                            {
                                DataTable Dt = CancelanetDT.Copy();
                                Cancelanet.insertBulk(Dt, "CANCELANETESTATUS");
                            }
                        }
                    }
                    #endregion Todos Lod Modulos Guardata
                }
                else
                {
                    CancelanetDT = Cancelanet.ResumenConsolidado("CANCELANETESTATUS");
                }

                VerifyData(CancelanetDT, "cancelanet");
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Same flow as LoadInfoAuditaNET with ResumenPolizas, the CONTANETESTATUS table and the
        /// key contanet, feeding the ContanetGC pivot.
        /// </summary>
        public void LoadInfoContanet()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;


            DataTable ContanetDT = new DataTable();

            CLS_EstatusProyectos_BAL Contanet = new CLS_EstatusProyectos_BAL();
            try
            {
                if (tipoconsulta == "I")
                {
                    #region Todos Los Modulo
                    RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                    myDataSet = new DataSet();
                    myDataSet.ReadXml(@RutaXML);

                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                    if (myDataSet != null && myDataSet.Tables.Count > 0)
                    {
                        if (myDataSet.Tables.Contains("Sucursal"))
                        {
                            DataTable DTInfoEmpresa = new DataTable();
                            foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                            {
                                if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                                {
                                    CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "Contanet" });
                                    DTInfoEmpresa = Contanet.ResumenPolizas(Row["EbookDatabase"].ToString());
                                    ContanetDT.Merge(DTInfoEmpresa);
                                }
                            }

                            if (consolidado())
                            {
                                DataTable Dt = ContanetDT.Copy();
                                Contanet.insertBulk(Dt, "CONTANETESTATUS");
                            }
                        }
                    }
                    #endregion Todos Lod Modulos Guardata
                }
                else
                {
                    ContanetDT = Contanet.ResumenConsolidado("CONTANETESTATUS");
                }

                VerifyData(ContanetDT, "contanet");
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Scans the active companies of the config like the "I" path of the other passes and
        /// queries ResumenAud for each. It has no consolidated branch and does not check
        /// tipoconsulta. SHOWLOADING is fired before the scan, and FINISHED only when the config
        /// contains a Sucursal table.
        /// </summary>
        public void LoadInfoValidanet()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;

            try
            {
                RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                myDataSet = new DataSet();
                myDataSet.ReadXml(@RutaXML);

                DataTable ImportValidanetDT = new DataTable();
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                if (myDataSet != null && myDataSet.Tables.Count > 0)
                {
                    if (myDataSet.Tables.Contains("Sucursal"))
                    {
                        DataTable DTInfoEmpresa = new DataTable();
                        foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                        {
                            if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                            {
                                // A new BAL instance is created for each company here, while the
                                // module passes above reuse one instance for the whole loop.
                                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "ValidaNET" });

                                CLS_EstatusProyectos_BAL ImportValidanet = new CLS_EstatusProyectos_BAL();
                                DTInfoEmpresa = ImportValidanet.ResumenAud(Row["EbookDatabase"].ToString());
                                ImportValidanetDT.Merge(DTInfoEmpresa);
                            }
                        }

                        VerifyData(dt, "validanet");
                        CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Same scan as LoadInfoValidanet with the splash label Invert XML and the module key
        /// invert; it also queries ResumenAud for each active company.
        /// </summary>
        public void LoadInfoInvert()
        {
            DataSet myDataSet;

            DataTable dt = new DataTable();
            DataTable DTEmpresaFolioXML = new DataTable();
            DataTable DTEmpresaFolioXml = new DataTable();
            string RutaXML = string.Empty;

            try
            {
                RutaXML = string.Format(@"{0}\EmpresasProyectosConfig.xml", Environment.CurrentDirectory);
                myDataSet = new DataSet();
                myDataSet.ReadXml(@RutaXML);

                DataTable ImportInvertDT = new DataTable();
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWLOADING" });

                if (myDataSet != null && myDataSet.Tables.Count > 0)
                {
                    if (myDataSet.Tables.Contains("Sucursal"))
                    {
                        DataTable DTInfoEmpresa = new DataTable();
                        foreach (DataRow Row in myDataSet.Tables["Sucursal"].Rows)
                        {
                            if (Convert.ToInt16(Row["Active"].ToString()) == 1)
                            {
                                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CargaModulo", MssgGral = "Invert XML" });

                                CLS_EstatusProyectos_BAL ImportInvert = new CLS_EstatusProyectos_BAL();
                                DTInfoEmpresa = ImportInvert.ResumenAud(Row["EbookDatabase"].ToString());
                                ImportInvertDT.Merge(DTInfoEmpresa);
                            }
                        }

                        VerifyData(dt, "invert");
                        CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
                    }
                }
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = string.Format("MostrarFormulario: {0}", ex.Message) });
            }
        }

        /// <summary>
        /// Classifies one cell value as Low, Medium or High, or returns an empty string when no
        /// rule applies. CORREO with SIN CONFIGURAR is Medium. For FIELVigencia and CSDVigencia the
        /// value is an expiry date: more than 90 and under 120 days ahead is Medium, and under 90
        /// days (past dates included) is High. Any other column holds an activity date: 2 to under
        /// 5 days old is Medium, and 5 or more is High. Example: expiry in 100 days gives Medium,
        /// expiry in 30 days High, activity 3 days ago Medium, and activity yesterday gives an
        /// empty string.
        /// </summary>
        private string RevisionEstado(string modulo, string fecha)
        {
            try
            {
                string Retorno = string.Empty;
                // DateTime.Today has no time part, so a stored date without time yields whole-day
                // differences; a time part makes TotalDays fractional, for example 1.5.
                DateTime FechaHoy = DateTime.Today;

                if (modulo == "CORREO" && fecha == "SIN CONFIGURAR")
                {
                    Retorno = "Medium";
                }
                else if (modulo == "FIELVigencia" || modulo == "CSDVigencia")
                {
                    // Convert.ToDateTime parses with the current culture. Text that is not a date
                    // throws; the catch then shows a box naming the column, and the method returns
                    // null.
                    DateTime FechaConsulta = Convert.ToDateTime(fecha);
                    if ((FechaConsulta - FechaHoy).TotalDays < 120 && (FechaConsulta - FechaHoy).TotalDays > 90)
                    {
                        Retorno = "Medium";
                    }
                    else if ((FechaConsulta - FechaHoy).TotalDays < 90)
                    {
                        Retorno = "High";
                    }
                }
                else
                {
                    DateTime FechaConsulta = Convert.ToDateTime(fecha);
                    // The age is today minus the stored date, so it is positive for past dates; a
                    // future date gives a negative age and the result stays empty.
                    if ((FechaHoy - FechaConsulta).TotalDays >= 2 && (FechaHoy - FechaConsulta).TotalDays < 5)
                    {
                        Retorno = "Medium";
                    }
                    else if ((FechaHoy - FechaConsulta).TotalDays >= 5)
                    {
                        Retorno = "High";
                    }
                }

                return Retorno;
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("RevisionEstado: {0} - Modulo:{1}", ex.Message, modulo));
            }
            // Reached only after the catch. Callers receive null here, which
            // ProyectosGridView_RowCellStyle tolerates because null matches none of its cases.
            return null;
        }

        /// <summary>
        /// Fires CLEAR first, so the master grid is unbound from the previous DataSet before the
        /// new pass starts; the module pivots keep their data until each pass rebinds them. The
        /// reload button runs this on a new loader thread.
        /// </summary>
        public void ClearAndLoad()
        {
            CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "CLEAR" });
            LoadProjects();
        }

        /// <summary>
        /// Packs the table and its module key into a two-item list in that order, because
        /// CallBack_GralCallBack reads item 0 as the DataTable and item 1 as the key. A null or
        /// row-less table sends no event.
        /// </summary>
        public void VerifyData(DataTable dt, string Modulo)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                List<object> Datos = new List<object>();
                Datos.Add(dt);
                Datos.Add(Modulo);
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "SHOWMODULOS", ObjList = Datos });
            }
        }

        /// <summary>
        /// Binds the parent table of RelacionProyecto, which is Estatus, to the master grid;
        /// through the relation the grid offers each status row's DatosProyectos rows as its
        /// detail. The finally block fires FINISHED even after an error, so the splash is hidden in
        /// both outcomes.
        /// </summary>
        private void ShowConciliacion(DataSet ds)
        {
            try
            {
                ProyectosGridControl.DataSource = ds.Relations["RelacionProyecto"].ParentTable;
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo()
                {
                    StepCustom = "ERROR",
                    MssgError = string.Format("MostrarFormulario: {0}", ex.Message)
                });
            }
            finally
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
        }

        /// <summary>
        /// Routes a module table to its pivot by the key that VerifyData received. These keys must
        /// stay in step with the loader calls. An unknown key binds nothing but still fires
        /// FINISHED from the finally block.
        /// </summary>
        private void ShowModulos(DataTable dt, string modulo)
        {
            try
            {
                switch (modulo)
                {
                    case "auditanet":
                        this.AuditanetGC.DataSource = dt;
                        break;
                    case "guardata":
                        this.GuardataGC.DataSource = dt;
                        break;
                    case "erpprov":
                        this.ProveedoresGC.DataSource = dt;
                        break;
                    case "erpcli":
                        this.ClientesGC.DataSource = dt;
                        break;
                    case "contanet":
                        this.ContanetGC.DataSource = dt;
                        break;
                    case "cancelanet":
                        this.CancelanetGC.DataSource = dt;
                        break;
                    case "invert":
                        this.InvertGC.DataSource = dt;
                        break;
                    case "validanet":
                        this.ValidanetGC.DataSource = dt;
                        break;
                }
            }
            catch (Exception ex)
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo()
                {
                    StepCustom = "ERROR",
                    MssgError = string.Format("MostrarFormulario: {0}", ex.Message)
                });
            }
            finally
            {
                CallBack.FireEvent(new CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
        }

        /// <summary>
        /// Moves each present column to a fixed ordinal, in ascending order, so when all fourteen
        /// exist they end up at positions 0 to 13 in this order. When some are missing, the later
        /// ones still take their fixed ordinals; for example, without BD, RFC moves to 1 and some
        /// other column sits at 0. An ordinal at or past the column count throws, and the exception
        /// is rethrown with the method name.
        /// </summary>
        public void OrderTablesResumen()
        {
            try
            {
                if (Estatus.Columns.Contains("BD"))
                {
                    Estatus.Columns["BD"].SetOrdinal(0);
                }

                if (Estatus.Columns.Contains("RFC"))
                {
                    Estatus.Columns["RFC"].SetOrdinal(1);
                }

                if (Estatus.Columns.Contains("RAZONSOCIAL"))
                {
                    Estatus.Columns["RAZONSOCIAL"].SetOrdinal(2);
                }

                if (Estatus.Columns.Contains("CORREO"))
                {
                    Estatus.Columns["CORREO"].SetOrdinal(3);
                }

                if (Estatus.Columns.Contains("FIELVigencia"))
                {
                    Estatus.Columns["FIELVigencia"].SetOrdinal(4);
                }

                if (Estatus.Columns.Contains("CSDVigencia"))
                {
                    Estatus.Columns["CSDVigencia"].SetOrdinal(5);
                }

                if (Estatus.Columns.Contains("AUDITANET"))
                {
                    Estatus.Columns["AUDITANET"].SetOrdinal(6);
                }

                if (Estatus.Columns.Contains("GUARDATA"))
                {
                    Estatus.Columns["GUARDATA"].SetOrdinal(7);
                }

                if (Estatus.Columns.Contains("ARTICULO69"))
                {
                    Estatus.Columns["ARTICULO69"].SetOrdinal(8);
                }

                if (Estatus.Columns.Contains("ARTICULO69B"))
                {
                    Estatus.Columns["ARTICULO69B"].SetOrdinal(9);
                }

                if (Estatus.Columns.Contains("CANCELANET"))
                {
                    Estatus.Columns["CANCELANET"].SetOrdinal(10);
                }

                if (Estatus.Columns.Contains("CONTANET"))
                {
                    Estatus.Columns["CONTANET"].SetOrdinal(11);
                }

                if (Estatus.Columns.Contains("PagosErpProveedor"))
                {
                    Estatus.Columns["PagosErpProveedor"].SetOrdinal(12);
                }

                if (Estatus.Columns.Contains("PagosErpCliente"))
                {
                    Estatus.Columns["PagosErpCliente"].SetOrdinal(13);
                }
            }
            catch (Exception ex)
            {
                // The rethrow keeps only the message text, so the caller's ERROR event shows
                // OrderTablesResumen followed by the original message.
                throw new Exception(string.Format("OrderTablesResumen: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Builds the detail text for one company from its status rows. It checks for a missing RFC
        /// or business name, checks the FIEL and CSD expiry bands, and flags module dates that are
        /// too old. The appended warnings go into one string kept across all rows of dt, and the
        /// returned list has exactly that one entry. RFC, RAZONSOCIAL, FIELVigencia, CSDVigencia,
        /// AUDITANET, GUARDATA, PagosErpProveedor and PagosErpCliente must exist, while CANCELANET
        /// and CONTANET are checked only when present.
        /// </summary>
        public List<string> VerificarErroresResumen(DataTable dt)
        {
            try
            {
                string Retorno = string.Empty;
                DateTime Fiel = new DateTime();
                DateTime Csd = new DateTime();

                DateTime FechaComprobante = new DateTime();
                DateTime FechaHoy = DateTime.Today;
                List<string> Errores = new List<string>();

                foreach (DataRow RowComp in dt.Rows)
                {
                    if (RowComp["RFC"].ToString() == "")
                    {
                        Retorno = " No esta definido el RFC en la configuracion; ";
                    }

                    if (RowComp["RAZONSOCIAL"].ToString() == "")
                    {
                        Retorno += " No esta definido la Razon Social en la configuracion; ";
                    }

                    // The expiry bands are over 90 and under 120 days ahead, over 0 and under 90,
                    // and under 0 for expired. Example: expiry in 100 days adds the 120-day
                    // warning, in 30 days the 90-day warning, and 5 days ago the expired text. A
                    // difference of exactly 0 or exactly 90 days falls in no band.
                    if (RowComp["FIELVigencia"].ToString() != "" && RowComp["FIELVigencia"].ToString() != "SIN FIEL")
                    {
                        Fiel = Convert.ToDateTime(RowComp["FIELVigencia"].ToString());
                        if ((Fiel - FechaHoy).TotalDays < 120 && (Fiel - FechaHoy).TotalDays > 90)
                        {
                            Retorno += " Se aproxima la fecha de expiracion de la FIEL (Menor a 120 días); ";
                        }
                        else if ((Fiel - FechaHoy).TotalDays < 90 && (Fiel - FechaHoy).TotalDays > 0)
                        {
                            Retorno += " Se aproxima la fecha de expiracion de la FIEL (Menor a 90 días); ";
                        }
                        else if ((Fiel - FechaHoy).TotalDays < 0)
                        {
                            Retorno += " FIEL Expirada ";
                        }
                    }

                    if (RowComp["CSDVigencia"].ToString() != "" && RowComp["CSDVigencia"].ToString() != "SIN SELLO DIGITAL")
                    {
                        Csd = Convert.ToDateTime(RowComp["CSDVigencia"].ToString());
                        if ((Csd - FechaHoy).TotalDays < 120 && (Csd - FechaHoy).TotalDays > 90)
                        {
                            Retorno += " Se aproxima la fecha de expiracion del CSD (Menor a 120 días); ";
                        }
                        else if ((Csd - FechaHoy).TotalDays < 90 && (Csd - FechaHoy).TotalDays > 0)
                        {
                            Retorno += " Se aproxima la fecha de expiracion del CSD (Menor a 90 días); ";
                        }
                        else if ((Csd - FechaHoy).TotalDays < 0)
                        {
                            Retorno += " CSD Expirado ";
                        }
                    }

                    // Age rules: AUDITANET warns at 2 to under 5 days and again at 5 or more;
                    // GUARDATA warns at 10 or more; the two ERP payment columns, CANCELANET and
                    // CONTANET warn at 5 or more. Example: an AUDITANET date 3 days ago adds the 2
                    // to 4 day text, and 6 days ago adds the more-than-5-days text.
                    if (RowComp["AUDITANET"].ToString() != "" && RowComp["AUDITANET"].ToString() != "MODULO SIN USO")
                    {
                        FechaComprobante = Convert.ToDateTime(RowComp["AUDITANET"].ToString());
                        if ((FechaHoy - FechaComprobante).TotalDays >= 2 && (FechaHoy - FechaComprobante).TotalDays < 5)
                        {
                            Retorno += " Hay comprobantes sin descargar entre 2 a 4 dias; ";
                        }

                        if ((FechaHoy - FechaComprobante).TotalDays >= 5)
                        {
                            Retorno += " Hay comprobantes sin descargar mas de 5 dias; ";
                        }
                    }

                    if (RowComp["GUARDATA"].ToString() != "" && RowComp["GUARDATA"].ToString() != "MODULO SIN USO")
                    {
                        FechaComprobante = Convert.ToDateTime(RowComp["GUARDATA"].ToString());
                        if ((FechaHoy - FechaComprobante).TotalDays >= 10)
                        {
                            Retorno += " La boveda Fiscal no esta al 100% hace mas de 10 días (Falta Guardata); ";
                        }
                    }

                    if (RowComp["PagosErpProveedor"].ToString() != "" && RowComp["PagosErpProveedor"].ToString() != "MODULO SIN USO")
                    {
                        FechaComprobante = Convert.ToDateTime(RowComp["PagosErpProveedor"].ToString());
                        if ((FechaHoy - FechaComprobante).TotalDays >= 5)
                        {
                            Retorno += " No se ha subido informacion del layout desde hace mas de 5 días (Proveedores); ";
                        }
                    }

                    if (RowComp["PagosErpCliente"].ToString() != "" && RowComp["PagosErpCliente"].ToString() != "MODULO SIN USO")
                    {
                        FechaComprobante = Convert.ToDateTime(RowComp["PagosErpCliente"].ToString());
                        if ((FechaHoy - FechaComprobante).TotalDays >= 5)
                        {
                            Retorno += " No se ha subido informacion del layout desde hace mas de 5 días (Clientes); ";
                        }
                    }

                    // CANCELANET and CONTANET are read only when dt has those columns, so a
                    // summary without them still produces text. The other columns are read without
                    // a check, and a missing one throws.
                    if (dt.Columns.Contains("CANCELANET"))
                    {
                        if (RowComp["CANCELANET"].ToString() != "" && RowComp["CANCELANET"].ToString() != "MODULO SIN USO")
                        {
                            FechaComprobante = Convert.ToDateTime(RowComp["CANCELANET"].ToString());
                            if ((FechaHoy - FechaComprobante).TotalDays >= 5)
                            {
                                Retorno += " No se ha recibido solicitudes desde hace mas de 5 dias; ";
                            }
                        }
                    }

                    if (dt.Columns.Contains("CONTANET"))
                    {
                        // Only CONTANET is trimmed before the blank test, so a value of only
                        // spaces counts as empty here.
                        if (RowComp["CONTANET"].ToString().Trim() != "" && RowComp["CONTANET"].ToString() != "MODULO SIN USO")
                        {
                            FechaComprobante = Convert.ToDateTime(RowComp["CONTANET"].ToString());
                            if ((FechaHoy - FechaComprobante).TotalDays >= 5)
                            {
                                Retorno += " No se ha subido informacion del layout desde hace mas de 5 días (Polizas); ";
                            }
                        }
                    }
                }

                Errores.Add(Retorno);
                return Errores;
            }
            catch (Exception ex)
            {
                // Any failure, such as a date that does not parse or a missing column, is rethrown
                // with the method name and ends the master pass.
                throw new Exception(string.Format("VerificarErroresResumen: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Sets print and layout options on the given view, best-fits its columns, then writes the
        /// grid control to FileName in the format chosen by the extension. FileInfo.Extension
        /// includes the leading dot. The names passed from the export button end in .xlsx, and an
        /// extension not listed writes nothing.
        /// </summary>
        private void ExportToExceltoPdf(string FileName, GridView DataView, GridControl GridC, bool AutoSize)
        {
            string Extension = (new FileInfo(FileName)).Extension;
            DataView.OptionsPrint.PrintFooter = false;
            DataView.OptionsPrint.UsePrintStyles = true;
            DataView.OptionsPrint.PrintDetails = true;
            DataView.OptionsPrint.PrintPreview = true;
            DataView.OptionsPrint.AutoWidth = AutoSize;
            DataView.OptionsPrint.ExpandAllDetails = true;
            DataView.OptionsPrint.ExpandAllGroups = true;
            DataView.OptionsBehavior.AutoPopulateColumns = true;
            DataView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            DataView.BestFitColumns();
            XlsxExportOptions XlsxExport;
            // The next two lines replace the constructor's Text mode: the export writes a single
            // file with cell values instead of display text.
            XlsxExport = new XlsxExportOptions(TextExportMode.Text);
            XlsxExport.ExportMode = XlsxExportMode.SingleFile;
            XlsxExport.TextExportMode = TextExportMode.Value;

            switch (Extension)
            {
                case ".xls":
                    GridC.ExportToXls(FileName);
                    break;
                case ".xlsx":
                    GridC.ExportToXlsx(FileName, XlsxExport);
                    break;
                case ".pdf":
                    GridC.ExportToPdf(FileName);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Uses the same option setup as ExportToExceltoPdf, applied to the GridView argument. The
        /// file itself is written by the PivotGridControl, so the pivot's current layout is what
        /// goes into the file.
        /// </summary>
        private void ExportToExcelPivot(string FileName, GridView DataView, PivotGridControl GridC, bool AutoSize)
        {
            string Extension = (new FileInfo(FileName)).Extension;
            DataView.OptionsPrint.PrintFooter = false;
            DataView.OptionsPrint.UsePrintStyles = true;
            DataView.OptionsPrint.PrintDetails = true;
            DataView.OptionsPrint.PrintPreview = true;
            DataView.OptionsPrint.AutoWidth = AutoSize;
            DataView.OptionsPrint.ExpandAllDetails = true;
            DataView.OptionsPrint.ExpandAllGroups = true;
            DataView.OptionsBehavior.AutoPopulateColumns = true;
            DataView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            DataView.BestFitColumns();
            XlsxExportOptions XlsxExport;
            XlsxExport = new XlsxExportOptions(TextExportMode.Text);
            XlsxExport.ExportMode = XlsxExportMode.SingleFile;
            XlsxExport.TextExportMode = TextExportMode.Value;

            switch (Extension)
            {
                case ".xls":
                    GridC.ExportToXls(FileName);
                    break;
                case ".xlsx":
                    GridC.ExportToXlsx(FileName, XlsxExport);
                    break;
                case ".pdf":
                    GridC.ExportToPdf(FileName);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// When a master row is expanded, hides the relation and identifying columns of its
        /// DatosProyectos detail view, leaving Mensajes and any extra columns visible. Looking up a
        /// column name that does not exist gives null, and Contains(null) is false, so tables
        /// without ID skip that step.
        /// </summary>
        private void ProyectosGridView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView view = this.ProyectosGridView.GetDetailView(e.RowHandle, e.RelationIndex) as GridView;

            view.Columns["NOMBREBD"].Visible = false;
            view.Columns["CveProyecto"].Visible = false;
            view.Columns["Proyecto"].Visible = false;

            if (view.Columns.Contains(view.Columns["ID"]))
            {
                view.Columns["ID"].Visible = false;
            }
        }

        /// <summary>
        /// Called on every SHOWPROYECTOS after the grid is bound, so the columns exist by then. It
        /// hides BD, BDNAME and BDNAME1, best-fits the rest and subscribes the expand handler. It
        /// expects those three columns in the bound table.
        /// </summary>
        public void UpdateDataset()
        {
            this.ProyectosGridView.Columns["BD"].Visible = false;
            this.ProyectosGridView.Columns["BDNAME"].Visible = false;
            this.ProyectosGridView.Columns["BDNAME1"].Visible = false;
            this.ProyectosGridView.BestFitColumns();
            this.ProyectosGridView.MasterRowExpanded += new CustomMasterRowEventHandler(ProyectosGridView_MasterRowExpanded);
        }

        /// <summary>
        /// Dispatches on StepCustom. SHOWLOADING and FINISHED switch bEnableEvents, the cursor and
        /// the splash; CargaEmpresa and CargaModulo update the splash text; SHOWPROYECTOS and
        /// SHOWMODULOS bind data; CLEAR unbinds the master grid; ERROR shows the message;
        /// FINISHAUTO may close the form. Unlisted steps are ignored, and any exception appears in
        /// a message box.
        /// </summary>
        private void CallBack_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "ERROR":
                        this.bEnableEvents = true;
                        this.LoadingSplash.Hide();
                        MessageBox.Show(e.Response.MssgError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                    case "SHOWSPLASH":
                        this.LoadingSplash.SetCaption(e.Response.MssgGral);
                        this.LoadingSplash.SetDescription(e.Response.MssgDet);
                        break;

                    case "SHOWPROYECTOS":
                        // Obj must be the DataSet built by LoadInfoGeneralProjects. Binding has to
                        // come before UpdateDataset, because that method hides columns that exist
                        // only once the grid has a source.
                        DataSet ds = (DataSet)e.Response.Obj;
                        ShowConciliacion(ds);
                        UpdateDataset();
                        break;

                    case "SHOWMODULOS":
                        // VerifyData fixes the ObjList order: item 0 is the DataTable and item 1
                        // is the module key.
                        DataTable dt = (DataTable)((List<object>)e.Response.ObjList)[0];
                        string Modulo = (string)((List<object>)e.Response.ObjList)[1];
                        ShowModulos(dt, Modulo);
                        break;

                    case "CargaEmpresa":
                        LoadingSplash.Show("Busqueda Informacion de Proyecto", string.Format("Procesando {0}", empresa));
                        break;
                    case "CargaModulo":
                        LoadingSplash.Show(string.Format("Busqueda Datos de: {0} ", e.Response.MssgGral), string.Format("Procesando {0}", empresa));
                        break;
                    case "SHOWLOADING":
                        // While bEnableEvents is clear, the export button ignores clicks until
                        // FINISHED or ERROR sets the flag again.
                        this.bEnableEvents = false;
                        this.Cursor = Cursors.WaitCursor;
                        LoadingSplash.Show("Espere un momento", "Procesando...");
                        break;

                    case "CLEAR":
                        ProyectosGridControl.DataSource = null;
                        break;

                    case "FINISHED":
                        this.LoadingSplash.Hide();
                        this.bEnableEvents = true;
                        this.Cursor = Cursors.Default;
                        break;
                    // Closes only for an automatic run in scan mode; an automatic run that reads
                    // consolidated data leaves the form open.
                    case "FINISHAUTO":
                        if(isAuto && tipoconsulta == "I")
                        {
                            this.Close();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Ignores the click while the current loader thread is alive. Otherwise it forces scan
        /// mode, so a form opened in "S" mode switches to scanning the configured databases. It
        /// gives Estatus a fresh instance, because the old one still belongs to the previous
        /// DataSet, and starts ClearAndLoad on a new thread.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (hiloCarga != null && hiloCarga.IsAlive)
            {
                return;
            }
            tipoconsulta = "I";
            this.Estatus = new DataTable("Estatus");
            hiloCarga = new Thread(() => ClearAndLoad());
            CallBack.RunMethod(hiloCarga);
        }

        /// <summary>
        /// Disposes the components container when it exists, then lets the base form release the
        /// rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANC750010));
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ProyectosGridControl = new DevExpress.XtraGrid.GridControl();
            this.ProyectosGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ProyectoTabPane = new DevExpress.XtraBars.Navigation.TabPane();
            this.ProyectosTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.AuditanetTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.AuditanetGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.EmpresaProyecto = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ANIOEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            this.MesEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            this.EstatusEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CantidadEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            this.OrigenEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            this.TipoComprobanteEmpresa = new DevExpress.XtraPivotGrid.PivotGridField();
            this.GuardataTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.GuardataGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.EmpresaGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ANIOGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.MESGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.EstatusGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CantidadGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.OrigenGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.TipoComprobanteGD = new DevExpress.XtraPivotGrid.PivotGridField();
            this.PagosProveedoresTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.ProveedoresGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.RFCProveedores = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ANIOProveedores = new DevExpress.XtraPivotGrid.PivotGridField();
            this.MESProveedores = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CANTIDADProveedores = new DevExpress.XtraPivotGrid.PivotGridField();
            this.SEMAFOROProveedores = new DevExpress.XtraPivotGrid.PivotGridField();
            this.PagosClientesTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.ClientesGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.RFCClientes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ANIOClientes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.MESClientes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CANTIDADClientes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.SEMAFOROClientes = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CancelaNETTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.CancelanetGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.RFCCancela = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ANIOCancela = new DevExpress.XtraPivotGrid.PivotGridField();
            this.MESCancela = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CANTIDADCancela = new DevExpress.XtraPivotGrid.PivotGridField();
            this.EstatusCancela = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ContaNETTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.ContanetGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.RFCPolizas = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ANIOPoliza = new DevExpress.XtraPivotGrid.PivotGridField();
            this.MESPoliza = new DevExpress.XtraPivotGrid.PivotGridField();
            this.CANTIDADPoliza = new DevExpress.XtraPivotGrid.PivotGridField();
            this.ValidanetTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.ValidanetGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.InvertTab = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            this.InvertGC = new DevExpress.XtraPivotGrid.PivotGridControl();
            this.pivotGridField3 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField4 = new DevExpress.XtraPivotGrid.PivotGridField();
            this.pivotGridField1 = new DevExpress.XtraPivotGrid.PivotGridField();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProyectosGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProyectosGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProyectoTabPane)).BeginInit();
            this.ProyectoTabPane.SuspendLayout();
            this.ProyectosTab.SuspendLayout();
            this.AuditanetTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AuditanetGC)).BeginInit();
            this.GuardataTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GuardataGC)).BeginInit();
            this.PagosProveedoresTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ProveedoresGC)).BeginInit();
            this.PagosClientesTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ClientesGC)).BeginInit();
            this.CancelaNETTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CancelanetGC)).BeginInit();
            this.ContaNETTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ContanetGC)).BeginInit();
            this.ValidanetTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ValidanetGC)).BeginInit();
            this.InvertTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.InvertGC)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barButtonItem2});
            this.RibbonControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.RibbonControl.MaxItemId = 11;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.RibbonControl.Size = new System.Drawing.Size(908, 160);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.ProyectoTabPane);
            this.ClientPanel.Location = new System.Drawing.Point(0, 160);
            this.ClientPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ClientPanel.Size = new System.Drawing.Size(908, 519);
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
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Proyectos";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem2);
            this.ribbonPageGroup1.ItemLinks.Add(this.barButtonItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Opciones";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Recargar Informacion";
            this.barButtonItem2.Id = 10;
            this.barButtonItem2.ImageOptions.Image = global::LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties.Resources.update;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Exportar a Excel";
            this.barButtonItem1.Id = 9;
            this.barButtonItem1.ImageOptions.Image = global::LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties.Resources._2;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // ProyectosGridControl
            // 
            this.ProyectosGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProyectosGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProyectosGridControl.Location = new System.Drawing.Point(0, 0);
            this.ProyectosGridControl.MainView = this.ProyectosGridView;
            this.ProyectosGridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProyectosGridControl.MenuManager = this.RibbonControl;
            this.ProyectosGridControl.Name = "ProyectosGridControl";
            this.ProyectosGridControl.Size = new System.Drawing.Size(908, 486);
            this.ProyectosGridControl.TabIndex = 0;
            this.ProyectosGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ProyectosGridView});
            // 
            // ProyectosGridView
            // 
            this.ProyectosGridView.DetailHeight = 431;
            this.ProyectosGridView.GridControl = this.ProyectosGridControl;
            this.ProyectosGridView.Name = "ProyectosGridView";
            this.ProyectosGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.ProyectosGridView_RowCellStyle);
            // 
            // ProyectoTabPane
            // 
            this.ProyectoTabPane.Controls.Add(this.ProyectosTab);
            this.ProyectoTabPane.Controls.Add(this.AuditanetTab);
            this.ProyectoTabPane.Controls.Add(this.GuardataTab);
            this.ProyectoTabPane.Controls.Add(this.PagosProveedoresTab);
            this.ProyectoTabPane.Controls.Add(this.PagosClientesTab);
            this.ProyectoTabPane.Controls.Add(this.CancelaNETTab);
            this.ProyectoTabPane.Controls.Add(this.ContaNETTab);
            this.ProyectoTabPane.Controls.Add(this.ValidanetTab);
            this.ProyectoTabPane.Controls.Add(this.InvertTab);
            this.ProyectoTabPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProyectoTabPane.Location = new System.Drawing.Point(0, 0);
            this.ProyectoTabPane.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProyectoTabPane.Name = "ProyectoTabPane";
            this.ProyectoTabPane.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            this.ProyectosTab,
            this.AuditanetTab,
            this.GuardataTab,
            this.PagosProveedoresTab,
            this.PagosClientesTab,
            this.CancelaNETTab,
            this.ContaNETTab,
            this.ValidanetTab,
            this.InvertTab});
            this.ProyectoTabPane.RegularSize = new System.Drawing.Size(908, 519);
            this.ProyectoTabPane.SelectedPage = this.ProyectosTab;
            this.ProyectoTabPane.Size = new System.Drawing.Size(908, 519);
            this.ProyectoTabPane.TabIndex = 1;
            this.ProyectoTabPane.Text = "tabPane1";
            // 
            // ProyectosTab
            // 
            this.ProyectosTab.Caption = "Proyectos General";
            this.ProyectosTab.Controls.Add(this.ProyectosGridControl);
            this.ProyectosTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProyectosTab.Name = "ProyectosTab";
            this.ProyectosTab.Size = new System.Drawing.Size(908, 486);
            // 
            // AuditanetTab
            // 
            this.AuditanetTab.Caption = "AuditaNET";
            this.AuditanetTab.Controls.Add(this.AuditanetGC);
            this.AuditanetTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AuditanetTab.Name = "AuditanetTab";
            this.AuditanetTab.Size = new System.Drawing.Size(908, 478);
            // 
            // AuditanetGC
            // 
            this.AuditanetGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AuditanetGC.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.EmpresaProyecto,
            this.ANIOEmpresa,
            this.MesEmpresa,
            this.EstatusEmpresa,
            this.CantidadEmpresa,
            this.OrigenEmpresa,
            this.TipoComprobanteEmpresa});
            this.AuditanetGC.Location = new System.Drawing.Point(0, 0);
            this.AuditanetGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AuditanetGC.MenuManager = this.RibbonControl;
            this.AuditanetGC.Name = "AuditanetGC";
            this.AuditanetGC.OptionsDataField.RowHeaderWidth = 117;
            this.AuditanetGC.OptionsView.RowTreeOffset = 24;
            this.AuditanetGC.OptionsView.RowTreeWidth = 117;
            this.AuditanetGC.Size = new System.Drawing.Size(908, 478);
            this.AuditanetGC.TabIndex = 0;
            // 
            // EmpresaProyecto
            // 
            this.EmpresaProyecto.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.EmpresaProyecto.AreaIndex = 0;
            this.EmpresaProyecto.Caption = "Empresas";
            this.EmpresaProyecto.FieldName = "Empresa";
            this.EmpresaProyecto.MinWidth = 23;
            this.EmpresaProyecto.Name = "EmpresaProyecto";
            this.EmpresaProyecto.Width = 117;
            // 
            // ANIOEmpresa
            // 
            this.ANIOEmpresa.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ANIOEmpresa.AreaIndex = 0;
            this.ANIOEmpresa.Caption = "Año";
            this.ANIOEmpresa.FieldName = "ANIO";
            this.ANIOEmpresa.MinWidth = 23;
            this.ANIOEmpresa.Name = "ANIOEmpresa";
            this.ANIOEmpresa.Width = 117;
            // 
            // MesEmpresa
            // 
            this.MesEmpresa.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.MesEmpresa.AreaIndex = 1;
            this.MesEmpresa.Caption = "Mes";
            this.MesEmpresa.FieldName = "MES";
            this.MesEmpresa.MinWidth = 23;
            this.MesEmpresa.Name = "MesEmpresa";
            this.MesEmpresa.Width = 117;
            // 
            // EstatusEmpresa
            // 
            this.EstatusEmpresa.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.EstatusEmpresa.AreaIndex = 4;
            this.EstatusEmpresa.Caption = "Estatus";
            this.EstatusEmpresa.FieldName = "Estatus";
            this.EstatusEmpresa.MinWidth = 23;
            this.EstatusEmpresa.Name = "EstatusEmpresa";
            this.EstatusEmpresa.Width = 117;
            // 
            // CantidadEmpresa
            // 
            this.CantidadEmpresa.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.CantidadEmpresa.AreaIndex = 0;
            this.CantidadEmpresa.Caption = "Cantidad";
            this.CantidadEmpresa.FieldName = "CANTIDAD";
            this.CantidadEmpresa.MinWidth = 23;
            this.CantidadEmpresa.Name = "CantidadEmpresa";
            this.CantidadEmpresa.Width = 117;
            // 
            // OrigenEmpresa
            // 
            this.OrigenEmpresa.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.OrigenEmpresa.AreaIndex = 2;
            this.OrigenEmpresa.Caption = "Origen";
            this.OrigenEmpresa.FieldName = "ORIGENSAT";
            this.OrigenEmpresa.MinWidth = 23;
            this.OrigenEmpresa.Name = "OrigenEmpresa";
            this.OrigenEmpresa.Width = 117;
            // 
            // TipoComprobanteEmpresa
            // 
            this.TipoComprobanteEmpresa.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.TipoComprobanteEmpresa.AreaIndex = 3;
            this.TipoComprobanteEmpresa.Caption = "Tipo Comprobante";
            this.TipoComprobanteEmpresa.FieldName = "TIPOCOMPROBANTESAT";
            this.TipoComprobanteEmpresa.MinWidth = 23;
            this.TipoComprobanteEmpresa.Name = "TipoComprobanteEmpresa";
            this.TipoComprobanteEmpresa.Width = 117;
            // 
            // GuardataTab
            // 
            this.GuardataTab.Caption = "Guardata";
            this.GuardataTab.Controls.Add(this.GuardataGC);
            this.GuardataTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GuardataTab.Name = "GuardataTab";
            this.GuardataTab.Size = new System.Drawing.Size(908, 478);
            // 
            // GuardataGC
            // 
            this.GuardataGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GuardataGC.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.EmpresaGD,
            this.ANIOGD,
            this.MESGD,
            this.EstatusGD,
            this.CantidadGD,
            this.OrigenGD,
            this.TipoComprobanteGD});
            this.GuardataGC.Location = new System.Drawing.Point(0, 0);
            this.GuardataGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.GuardataGC.MenuManager = this.RibbonControl;
            this.GuardataGC.Name = "GuardataGC";
            this.GuardataGC.OptionsDataField.RowHeaderWidth = 117;
            this.GuardataGC.OptionsView.RowTreeOffset = 24;
            this.GuardataGC.OptionsView.RowTreeWidth = 117;
            this.GuardataGC.Size = new System.Drawing.Size(908, 478);
            this.GuardataGC.TabIndex = 0;
            // 
            // EmpresaGD
            // 
            this.EmpresaGD.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.EmpresaGD.AreaIndex = 0;
            this.EmpresaGD.Caption = "Empresa";
            this.EmpresaGD.FieldName = "Empresa";
            this.EmpresaGD.MinWidth = 23;
            this.EmpresaGD.Name = "EmpresaGD";
            this.EmpresaGD.Width = 117;
            // 
            // ANIOGD
            // 
            this.ANIOGD.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ANIOGD.AreaIndex = 0;
            this.ANIOGD.Caption = "Año";
            this.ANIOGD.FieldName = "ANIO";
            this.ANIOGD.MinWidth = 23;
            this.ANIOGD.Name = "ANIOGD";
            this.ANIOGD.Width = 117;
            // 
            // MESGD
            // 
            this.MESGD.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.MESGD.AreaIndex = 1;
            this.MESGD.Caption = "Mes";
            this.MESGD.FieldName = "MES";
            this.MESGD.MinWidth = 23;
            this.MESGD.Name = "MESGD";
            this.MESGD.Width = 117;
            // 
            // EstatusGD
            // 
            this.EstatusGD.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.EstatusGD.AreaIndex = 4;
            this.EstatusGD.Caption = "Estatus";
            this.EstatusGD.FieldName = "Estatus";
            this.EstatusGD.MinWidth = 23;
            this.EstatusGD.Name = "EstatusGD";
            this.EstatusGD.Width = 117;
            // 
            // CantidadGD
            // 
            this.CantidadGD.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.CantidadGD.AreaIndex = 0;
            this.CantidadGD.Caption = "Cantidad";
            this.CantidadGD.FieldName = "CANTIDAD";
            this.CantidadGD.MinWidth = 23;
            this.CantidadGD.Name = "CantidadGD";
            this.CantidadGD.Width = 117;
            // 
            // OrigenGD
            // 
            this.OrigenGD.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.OrigenGD.AreaIndex = 2;
            this.OrigenGD.Caption = "Origen";
            this.OrigenGD.FieldName = "ORIGEN";
            this.OrigenGD.MinWidth = 23;
            this.OrigenGD.Name = "OrigenGD";
            this.OrigenGD.Width = 117;
            // 
            // TipoComprobanteGD
            // 
            this.TipoComprobanteGD.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.TipoComprobanteGD.AreaIndex = 3;
            this.TipoComprobanteGD.Caption = "Tipo Comprobante";
            this.TipoComprobanteGD.FieldName = "TIPOCOMPROBANTE";
            this.TipoComprobanteGD.MinWidth = 23;
            this.TipoComprobanteGD.Name = "TipoComprobanteGD";
            this.TipoComprobanteGD.Width = 117;
            // 
            // PagosProveedoresTab
            // 
            this.PagosProveedoresTab.Caption = "Pagos Proveedores";
            this.PagosProveedoresTab.Controls.Add(this.ProveedoresGC);
            this.PagosProveedoresTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PagosProveedoresTab.Name = "PagosProveedoresTab";
            this.PagosProveedoresTab.Size = new System.Drawing.Size(908, 478);
            // 
            // ProveedoresGC
            // 
            this.ProveedoresGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProveedoresGC.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.RFCProveedores,
            this.ANIOProveedores,
            this.MESProveedores,
            this.CANTIDADProveedores,
            this.SEMAFOROProveedores});
            this.ProveedoresGC.Location = new System.Drawing.Point(0, 0);
            this.ProveedoresGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ProveedoresGC.MenuManager = this.RibbonControl;
            this.ProveedoresGC.Name = "ProveedoresGC";
            this.ProveedoresGC.OptionsDataField.RowHeaderWidth = 117;
            this.ProveedoresGC.OptionsView.RowTreeOffset = 24;
            this.ProveedoresGC.OptionsView.RowTreeWidth = 117;
            this.ProveedoresGC.Size = new System.Drawing.Size(908, 478);
            this.ProveedoresGC.TabIndex = 0;
            // 
            // RFCProveedores
            // 
            this.RFCProveedores.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.RFCProveedores.AreaIndex = 0;
            this.RFCProveedores.Caption = "RFC";
            this.RFCProveedores.FieldName = "RFCEMPRESA";
            this.RFCProveedores.MinWidth = 23;
            this.RFCProveedores.Name = "RFCProveedores";
            this.RFCProveedores.Width = 131;
            // 
            // ANIOProveedores
            // 
            this.ANIOProveedores.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ANIOProveedores.AreaIndex = 0;
            this.ANIOProveedores.Caption = "Año";
            this.ANIOProveedores.FieldName = "ANIO";
            this.ANIOProveedores.MinWidth = 23;
            this.ANIOProveedores.Name = "ANIOProveedores";
            this.ANIOProveedores.Width = 117;
            // 
            // MESProveedores
            // 
            this.MESProveedores.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.MESProveedores.AreaIndex = 1;
            this.MESProveedores.Caption = "Mes";
            this.MESProveedores.FieldName = "MES";
            this.MESProveedores.MinWidth = 23;
            this.MESProveedores.Name = "MESProveedores";
            this.MESProveedores.Width = 117;
            // 
            // CANTIDADProveedores
            // 
            this.CANTIDADProveedores.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.CANTIDADProveedores.AreaIndex = 0;
            this.CANTIDADProveedores.Caption = "Cantidad";
            this.CANTIDADProveedores.FieldName = "CANTIDAD";
            this.CANTIDADProveedores.MinWidth = 23;
            this.CANTIDADProveedores.Name = "CANTIDADProveedores";
            this.CANTIDADProveedores.Width = 117;
            // 
            // SEMAFOROProveedores
            // 
            this.SEMAFOROProveedores.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.SEMAFOROProveedores.AreaIndex = 2;
            this.SEMAFOROProveedores.Caption = "SEMAFORO";
            this.SEMAFOROProveedores.FieldName = "SEMAFORO";
            this.SEMAFOROProveedores.MinWidth = 23;
            this.SEMAFOROProveedores.Name = "SEMAFOROProveedores";
            this.SEMAFOROProveedores.Width = 222;
            // 
            // PagosClientesTab
            // 
            this.PagosClientesTab.Caption = "Pagos Clientes";
            this.PagosClientesTab.Controls.Add(this.ClientesGC);
            this.PagosClientesTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.PagosClientesTab.Name = "PagosClientesTab";
            this.PagosClientesTab.Size = new System.Drawing.Size(908, 478);
            // 
            // ClientesGC
            // 
            this.ClientesGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientesGC.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.RFCClientes,
            this.ANIOClientes,
            this.MESClientes,
            this.CANTIDADClientes,
            this.SEMAFOROClientes});
            this.ClientesGC.Location = new System.Drawing.Point(0, 0);
            this.ClientesGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ClientesGC.MenuManager = this.RibbonControl;
            this.ClientesGC.Name = "ClientesGC";
            this.ClientesGC.OptionsDataField.RowHeaderWidth = 117;
            this.ClientesGC.OptionsView.RowTreeOffset = 24;
            this.ClientesGC.OptionsView.RowTreeWidth = 117;
            this.ClientesGC.Size = new System.Drawing.Size(908, 478);
            this.ClientesGC.TabIndex = 0;
            // 
            // RFCClientes
            // 
            this.RFCClientes.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.RFCClientes.AreaIndex = 0;
            this.RFCClientes.Caption = "RFC";
            this.RFCClientes.FieldName = "RFCEMPRESA";
            this.RFCClientes.MinWidth = 23;
            this.RFCClientes.Name = "RFCClientes";
            this.RFCClientes.Width = 117;
            // 
            // ANIOClientes
            // 
            this.ANIOClientes.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ANIOClientes.AreaIndex = 0;
            this.ANIOClientes.Caption = "Año";
            this.ANIOClientes.FieldName = "ANIO";
            this.ANIOClientes.MinWidth = 23;
            this.ANIOClientes.Name = "ANIOClientes";
            this.ANIOClientes.Width = 117;
            // 
            // MESClientes
            // 
            this.MESClientes.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.MESClientes.AreaIndex = 1;
            this.MESClientes.Caption = "Mes";
            this.MESClientes.FieldName = "MES";
            this.MESClientes.MinWidth = 23;
            this.MESClientes.Name = "MESClientes";
            this.MESClientes.Width = 117;
            // 
            // CANTIDADClientes
            // 
            this.CANTIDADClientes.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.CANTIDADClientes.AreaIndex = 0;
            this.CANTIDADClientes.Caption = "Cantidad";
            this.CANTIDADClientes.FieldName = "CANTIDAD";
            this.CANTIDADClientes.MinWidth = 23;
            this.CANTIDADClientes.Name = "CANTIDADClientes";
            this.CANTIDADClientes.Width = 117;
            // 
            // SEMAFOROClientes
            // 
            this.SEMAFOROClientes.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.SEMAFOROClientes.AreaIndex = 2;
            this.SEMAFOROClientes.Caption = "SEMAFORO";
            this.SEMAFOROClientes.FieldName = "SEMAFORO";
            this.SEMAFOROClientes.MinWidth = 23;
            this.SEMAFOROClientes.Name = "SEMAFOROClientes";
            this.SEMAFOROClientes.Width = 222;
            // 
            // CancelaNETTab
            // 
            this.CancelaNETTab.Caption = "Cancelanet";
            this.CancelaNETTab.Controls.Add(this.CancelanetGC);
            this.CancelaNETTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CancelaNETTab.Name = "CancelaNETTab";
            this.CancelaNETTab.Size = new System.Drawing.Size(908, 478);
            // 
            // CancelanetGC
            // 
            this.CancelanetGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CancelanetGC.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.RFCCancela,
            this.ANIOCancela,
            this.MESCancela,
            this.CANTIDADCancela,
            this.EstatusCancela});
            this.CancelanetGC.Location = new System.Drawing.Point(0, 0);
            this.CancelanetGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.CancelanetGC.MenuManager = this.RibbonControl;
            this.CancelanetGC.Name = "CancelanetGC";
            this.CancelanetGC.OptionsDataField.RowHeaderWidth = 117;
            this.CancelanetGC.OptionsView.RowTreeOffset = 24;
            this.CancelanetGC.OptionsView.RowTreeWidth = 117;
            this.CancelanetGC.Size = new System.Drawing.Size(908, 478);
            this.CancelanetGC.TabIndex = 0;
            // 
            // RFCCancela
            // 
            this.RFCCancela.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.RFCCancela.AreaIndex = 0;
            this.RFCCancela.Caption = "RFC";
            this.RFCCancela.FieldName = "RFCReceptor";
            this.RFCCancela.MinWidth = 23;
            this.RFCCancela.Name = "RFCCancela";
            this.RFCCancela.Width = 117;
            // 
            // ANIOCancela
            // 
            this.ANIOCancela.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ANIOCancela.AreaIndex = 0;
            this.ANIOCancela.Caption = "Año";
            this.ANIOCancela.FieldName = "ANIO";
            this.ANIOCancela.MinWidth = 23;
            this.ANIOCancela.Name = "ANIOCancela";
            this.ANIOCancela.Width = 117;
            // 
            // MESCancela
            // 
            this.MESCancela.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.MESCancela.AreaIndex = 1;
            this.MESCancela.Caption = "Mes";
            this.MESCancela.FieldName = "MES";
            this.MESCancela.MinWidth = 23;
            this.MESCancela.Name = "MESCancela";
            this.MESCancela.Width = 117;
            // 
            // CANTIDADCancela
            // 
            this.CANTIDADCancela.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.CANTIDADCancela.AreaIndex = 0;
            this.CANTIDADCancela.Caption = "Cantidad";
            this.CANTIDADCancela.FieldName = "CANTIDAD";
            this.CANTIDADCancela.MinWidth = 23;
            this.CANTIDADCancela.Name = "CANTIDADCancela";
            this.CANTIDADCancela.Width = 117;
            // 
            // EstatusCancela
            // 
            this.EstatusCancela.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.EstatusCancela.AreaIndex = 2;
            this.EstatusCancela.Caption = "Estatus Cancelacion";
            this.EstatusCancela.FieldName = "ESTATUS";
            this.EstatusCancela.MinWidth = 23;
            this.EstatusCancela.Name = "EstatusCancela";
            this.EstatusCancela.Width = 117;
            // 
            // ContaNETTab
            // 
            this.ContaNETTab.Caption = "ContaNET";
            this.ContaNETTab.Controls.Add(this.ContanetGC);
            this.ContaNETTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ContaNETTab.Name = "ContaNETTab";
            this.ContaNETTab.Size = new System.Drawing.Size(908, 478);
            // 
            // ContanetGC
            // 
            this.ContanetGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContanetGC.Fields.AddRange(new DevExpress.XtraPivotGrid.PivotGridField[] {
            this.RFCPolizas,
            this.ANIOPoliza,
            this.MESPoliza,
            this.CANTIDADPoliza});
            this.ContanetGC.Location = new System.Drawing.Point(0, 0);
            this.ContanetGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ContanetGC.MenuManager = this.RibbonControl;
            this.ContanetGC.Name = "ContanetGC";
            this.ContanetGC.OptionsDataField.RowHeaderWidth = 117;
            this.ContanetGC.OptionsView.RowTreeOffset = 24;
            this.ContanetGC.OptionsView.RowTreeWidth = 117;
            this.ContanetGC.Size = new System.Drawing.Size(908, 478);
            this.ContanetGC.TabIndex = 0;
            // 
            // RFCPolizas
            // 
            this.RFCPolizas.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.RFCPolizas.AreaIndex = 0;
            this.RFCPolizas.Caption = "RFC";
            this.RFCPolizas.FieldName = "RFCContribuyente";
            this.RFCPolizas.MinWidth = 23;
            this.RFCPolizas.Name = "RFCPolizas";
            this.RFCPolizas.Width = 117;
            // 
            // ANIOPoliza
            // 
            this.ANIOPoliza.Area = DevExpress.XtraPivotGrid.PivotArea.ColumnArea;
            this.ANIOPoliza.AreaIndex = 0;
            this.ANIOPoliza.Caption = "Año";
            this.ANIOPoliza.FieldName = "ANIO";
            this.ANIOPoliza.MinWidth = 23;
            this.ANIOPoliza.Name = "ANIOPoliza";
            this.ANIOPoliza.Width = 117;
            // 
            // MESPoliza
            // 
            this.MESPoliza.Area = DevExpress.XtraPivotGrid.PivotArea.RowArea;
            this.MESPoliza.AreaIndex = 1;
            this.MESPoliza.Caption = "Mes";
            this.MESPoliza.FieldName = "MES";
            this.MESPoliza.MinWidth = 23;
            this.MESPoliza.Name = "MESPoliza";
            this.MESPoliza.Width = 117;
            // 
            // CANTIDADPoliza
            // 
            this.CANTIDADPoliza.Area = DevExpress.XtraPivotGrid.PivotArea.DataArea;
            this.CANTIDADPoliza.AreaIndex = 0;
            this.CANTIDADPoliza.Caption = "Cantidad";
            this.CANTIDADPoliza.FieldName = "CANTIDAD";
            this.CANTIDADPoliza.MinWidth = 23;
            this.CANTIDADPoliza.Name = "CANTIDADPoliza";
            this.CANTIDADPoliza.Width = 117;
            // 
            // ValidanetTab
            // 
            this.ValidanetTab.Caption = "ValidaNET";
            this.ValidanetTab.Controls.Add(this.ValidanetGC);
            this.ValidanetTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ValidanetTab.Name = "ValidanetTab";
            this.ValidanetTab.Size = new System.Drawing.Size(908, 478);
            // 
            // ValidanetGC
            // 
            this.ValidanetGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ValidanetGC.Location = new System.Drawing.Point(0, 0);
            this.ValidanetGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ValidanetGC.MenuManager = this.RibbonControl;
            this.ValidanetGC.Name = "ValidanetGC";
            this.ValidanetGC.OptionsDataField.RowHeaderWidth = 117;
            this.ValidanetGC.OptionsView.RowTreeOffset = 24;
            this.ValidanetGC.OptionsView.RowTreeWidth = 117;
            this.ValidanetGC.Size = new System.Drawing.Size(908, 478);
            this.ValidanetGC.TabIndex = 0;
            // 
            // InvertTab
            // 
            this.InvertTab.Caption = "InvertXML";
            this.InvertTab.Controls.Add(this.InvertGC);
            this.InvertTab.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.InvertTab.Name = "InvertTab";
            this.InvertTab.Size = new System.Drawing.Size(908, 478);
            // 
            // InvertGC
            // 
            this.InvertGC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InvertGC.Location = new System.Drawing.Point(0, 0);
            this.InvertGC.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.InvertGC.MenuManager = this.RibbonControl;
            this.InvertGC.Name = "InvertGC";
            this.InvertGC.OptionsDataField.RowHeaderWidth = 117;
            this.InvertGC.OptionsView.RowTreeOffset = 24;
            this.InvertGC.OptionsView.RowTreeWidth = 117;
            this.InvertGC.Size = new System.Drawing.Size(908, 478);
            this.InvertGC.TabIndex = 0;
            // 
            // pivotGridField3
            // 
            this.pivotGridField3.AreaIndex = 0;
            this.pivotGridField3.Name = "pivotGridField3";
            // 
            // pivotGridField4
            // 
            this.pivotGridField4.AreaIndex = 0;
            this.pivotGridField4.Name = "pivotGridField4";
            // 
            // pivotGridField1
            // 
            this.pivotGridField1.AreaIndex = 0;
            this.pivotGridField1.Name = "pivotGridField1";
            // 
            // xANC750010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(908, 716);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANC750010.IconOptions.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "xANC750010";
            this.Text = "xANC750010";
            this.Load += new System.EventHandler(this.xANC750010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProyectosGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProyectosGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProyectoTabPane)).EndInit();
            this.ProyectoTabPane.ResumeLayout(false);
            this.ProyectosTab.ResumeLayout(false);
            this.AuditanetTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.AuditanetGC)).EndInit();
            this.GuardataTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GuardataGC)).EndInit();
            this.PagosProveedoresTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ProveedoresGC)).EndInit();
            this.PagosClientesTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ClientesGC)).EndInit();
            this.CancelaNETTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CancelanetGC)).EndInit();
            this.ContaNETTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ContanetGC)).EndInit();
            this.ValidanetTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ValidanetGC)).EndInit();
            this.InvertTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.InvertGC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        /// <summary>
        /// Export button, captioned Exportar a Excel and wired to barButtonItem1_ItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        /// <summary>
        /// Master grid. Its main view, ProyectosGridView, is coloured by
        /// ProyectosGridView_RowCellStyle and gets its detail rows through RelacionProyecto.
        /// </summary>
        private DevExpress.XtraGrid.GridControl ProyectosGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ProyectosGridView;
        private DevExpress.XtraBars.Navigation.TabNavigationPage ProyectosTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage AuditanetTab;
        private DevExpress.XtraBars.Navigation.TabPane ProyectoTabPane;
        private DevExpress.XtraBars.Navigation.TabNavigationPage GuardataTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage PagosProveedoresTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage PagosClientesTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage CancelaNETTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage ContaNETTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage ValidanetTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage InvertTab;
        /// <summary>
        /// Pivot for the auditanet key, with rows Empresa, MES, ORIGENSAT, TIPOCOMPROBANTESAT and
        /// Estatus, columns ANIO and values CANTIDAD. The table bound to it needs those column
        /// names to fill the layout.
        /// </summary>
        private DevExpress.XtraPivotGrid.PivotGridControl AuditanetGC;
        private DevExpress.XtraPivotGrid.PivotGridField EmpresaProyecto;
        private DevExpress.XtraPivotGrid.PivotGridField ANIOEmpresa;
        private DevExpress.XtraPivotGrid.PivotGridField MesEmpresa;
        private DevExpress.XtraPivotGrid.PivotGridField EstatusEmpresa;
        private DevExpress.XtraPivotGrid.PivotGridField CantidadEmpresa;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridField3;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridField4;
        private DevExpress.XtraPivotGrid.PivotGridField pivotGridField1;
        /// <summary>
        /// Pivot for the guardata key, with rows Empresa, MES, ORIGEN, TIPOCOMPROBANTE and Estatus,
        /// columns ANIO and values CANTIDAD.
        /// </summary>
        private DevExpress.XtraPivotGrid.PivotGridControl GuardataGC;
        private DevExpress.XtraPivotGrid.PivotGridField EmpresaGD;
        private DevExpress.XtraPivotGrid.PivotGridField ANIOGD;
        private DevExpress.XtraPivotGrid.PivotGridField MESGD;
        private DevExpress.XtraPivotGrid.PivotGridField EstatusGD;
        private DevExpress.XtraPivotGrid.PivotGridField CantidadGD;
        /// <summary>
        /// Pivot for the erpprov key, with rows RFCEMPRESA, MES and SEMAFORO, columns ANIO and
        /// values CANTIDAD.
        /// </summary>
        private DevExpress.XtraPivotGrid.PivotGridControl ProveedoresGC;
        /// <summary>
        /// Pivot for the erpcli key, with the same RFCEMPRESA, MES, SEMAFORO, ANIO and CANTIDAD
        /// layout as the supplier pivot.
        /// </summary>
        private DevExpress.XtraPivotGrid.PivotGridControl ClientesGC;
        /// <summary>
        /// Pivot for the cancelanet key, with rows RFCReceptor, MES and ESTATUS, columns ANIO and
        /// values CANTIDAD.
        /// </summary>
        private DevExpress.XtraPivotGrid.PivotGridControl CancelanetGC;
        /// <summary>
        /// Pivot for the contanet key, with rows RFCContribuyente and MES, columns ANIO and values
        /// CANTIDAD.
        /// </summary>
        private DevExpress.XtraPivotGrid.PivotGridControl ContanetGC;
        private DevExpress.XtraPivotGrid.PivotGridControl ValidanetGC;
        private DevExpress.XtraPivotGrid.PivotGridControl InvertGC;
        private DevExpress.XtraPivotGrid.PivotGridField RFCProveedores;
        private DevExpress.XtraPivotGrid.PivotGridField ANIOProveedores;
        private DevExpress.XtraPivotGrid.PivotGridField MESProveedores;
        private DevExpress.XtraPivotGrid.PivotGridField CANTIDADProveedores;
        private DevExpress.XtraPivotGrid.PivotGridField RFCClientes;
        private DevExpress.XtraPivotGrid.PivotGridField ANIOClientes;
        private DevExpress.XtraPivotGrid.PivotGridField MESClientes;
        private DevExpress.XtraPivotGrid.PivotGridField CANTIDADClientes;
        private DevExpress.XtraPivotGrid.PivotGridField RFCCancela;
        private DevExpress.XtraPivotGrid.PivotGridField ANIOCancela;
        private DevExpress.XtraPivotGrid.PivotGridField MESCancela;
        private DevExpress.XtraPivotGrid.PivotGridField CANTIDADCancela;
        private DevExpress.XtraPivotGrid.PivotGridField RFCPolizas;
        private DevExpress.XtraPivotGrid.PivotGridField ANIOPoliza;
        private DevExpress.XtraPivotGrid.PivotGridField MESPoliza;
        private DevExpress.XtraPivotGrid.PivotGridField CANTIDADPoliza;
        /// <summary>
        /// Reload button, captioned Recargar Informacion and wired to barButtonItem2_ItemClick.
        /// </summary>
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraPivotGrid.PivotGridField OrigenEmpresa;
        private DevExpress.XtraPivotGrid.PivotGridField TipoComprobanteEmpresa;
        private DevExpress.XtraPivotGrid.PivotGridField OrigenGD;
        private DevExpress.XtraPivotGrid.PivotGridField TipoComprobanteGD;
        private DevExpress.XtraPivotGrid.PivotGridField SEMAFOROProveedores;
        private DevExpress.XtraPivotGrid.PivotGridField SEMAFOROClientes;
        private DevExpress.XtraPivotGrid.PivotGridField EstatusCancela;
    }
}
