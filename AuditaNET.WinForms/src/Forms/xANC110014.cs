/*
 * Lists fiscal receipts from the databases of one or more checked projects, split into pages that
 * are numbered one after another across those projects. GetPaginas counts each checked project's
 * pages and records which global page numbers belong to it in ListBusinesses, then restarts
 * paging. GetComprobantes maps a global page number back to its project and local page index,
 * loads that page's receipts and taxes, and reports them back. MostrarEnGrid filters rows by the
 * origins listed in OrigenlabelControl, which LoadUserPermissions fills. Progress, results and
 * errors all travel through callback.FireEvent, with the StepCustom string naming the kind of
 * report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors.Controls;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.MINETRA.WinForms.Common;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Classes;
using LORVAVEX.PROCNASA.Controls;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC110014 : eBookGeneralRibbonForm
    {
        public int SesionId { get; set; }
        /// <summary>
        /// Read by MostrarEnGrid: when false, rows whose Cancelado is true are dropped before the
        /// grid is filled.
        /// </summary>
        public bool m_IsCancelledVisible { get; set; }
        public bool IsSplashVisible { get; set; }

        DataTable dtImpuestos = new DataTable();
        DataTable dtFacturasImpuestos = new DataTable();
        List<string> columnasNuevas = new List<string>();
        string[] MonedasList = { "MXN", "PESOS" };
        /// <summary>
        /// Total page count across all checked projects, rebuilt by GetPaginas and sent to
        /// listeners as StrValue with each loaded page.
        /// </summary>
        int paginas = 0;
        /// <summary>
        /// Tax rows for the page loaded last by GetComprobantes; replaced on every page load.
        /// </summary>
        DataTable TAXAS = new DataTable();
        /// <summary>
        /// These fields, with ProyectoAnt, hold the filter values of the last page count, so
        /// GetPaginas can skip recounting when nothing changed.
        /// </summary>
        string FechaIncAnt = string.Empty;
        string FechaFinAnt = string.Empty;
        string OrigenAnt = string.Empty;
        string RfcEmisorAnt = string.Empty;
        string RfcReceptorAnt = string.Empty;
        string FolioFiscalAnt = string.Empty;
        /// <summary>
        /// Looked up by PROJECTNAME in GetPaginas to find each checked project's PROJECTID.
        /// </summary>
        DataTable projectsWithAuditaNET;
        List<CLS_gMaestraInfo> m_gMaestraList = null;
        CLS_gMaestraSAT_BAL m_gMaestraBAL = null;
        private GridCheckMarksSelection TempGridCheckMarkSelection;
        private DateTime? LastDateInit;
        private DateTime? LastDateEnd;
        /// <summary>
        /// Copy of the permitted rows that MostrarEnGrid takes before cancelled rows are hidden, so
        /// it still contains cancelled receipts.
        /// </summary>
        List<CLS_gMaestraInfo> m_gMaestraListAux = null;
        /// <summary>
        /// One entry per checked project that has pages; NumPaginas holds that project's global
        /// page numbers as a comma-ended list such as "3,4,5,".
        /// </summary>
        List<CLS_VerifyProyectsBAL.Business> ListBusinesses = null;
        /// <summary>
        /// Passed as the last numeric argument to both paged stored procedures.
        /// </summary>
        int NumPag = 0;
        string ProyectoAnt = string.Empty;
        CTRL_LoadingSplash LoadingSplash = null;
        string FileName = string.Empty;
        /// <summary>
        /// Every progress message, page result, empty result and error from the paging methods is
        /// sent through this callback.
        /// </summary>
        CLS_BackgroundCallBack callback = null;
        CLS_BackgroundCallBack callback2 = null;
        private System.ComponentModel.IContainer components = null;

        internal DevExpress.XtraBars.Ribbon.RibbonPage RibbonPage1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        internal DevExpress.XtraGrid.GridControl ImportGrid2Control1;
        internal DevExpress.XtraGrid.Views.Grid.GridView ImportGrid1View;
        internal DevExpress.XtraGrid.Columns.GridColumn IdGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn OrigenGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn SerieGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn FolioGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn FechaTimbradoGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn RFCEmisorGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn RFCReceptorGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn TotalGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn AgrupacionGridColumn;
        internal DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit AgrupacionRepositoryItemLookUpEdit;
        internal DevExpress.XtraGrid.Columns.GridColumn TipoComprobanteGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn RazonSocialEmisorGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn RazonSocialReceptorGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn UUIDGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn SubTotalGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn IvaGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn MonedaGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn IsCancelledGridColumn;
        internal DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsCancelledRepositoryItemCheckEdit;
        internal DevExpress.XtraGrid.Columns.GridColumn MessageGridColumn;
        internal DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit RepositoryItemMemoEdit1;
        internal DevExpress.XtraGrid.Columns.GridColumn IsValidGridColumn;
        internal DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit IsValidRepositoryItemCheckEdit;
        internal DevExpress.XtraGrid.Columns.GridColumn TipoNominaGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn PeriodicidadGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn FechaPagoGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn PolizaGeneradaGridColumn;
        internal DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit PolizaGeneradaRepositoryItemCheckEdit;
        internal DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit RPTRepositoryItemLookUpEdit;
        internal DevExpress.XtraEditors.LabelControl LabelControl2;
        internal DevExpress.XtraEditors.LabelControl LabelControl1;
        internal DevExpress.XtraEditors.SimpleButton SearchSimpleButton;
        private DevExpress.XtraBars.Ribbon.RibbonPage OpcionesribbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup VisoresribbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem SeleccionarSINFbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerXMLbarButtonItem;
        private DevExpress.Utils.ImageCollection Largeimage;
        private DevExpress.XtraBars.BarButtonItem VerPrintFormatBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DownloadXMLbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem AgrupacionBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem CambiarañoBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem CancelarbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ShowCancelledbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ShowInfobarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExpandbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ColapsebarButtonItem;
        private DevExpress.XtraBars.BarButtonItem FilterbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem SearchbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExportExcelbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem PrintPreviewbarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup DownloadsribbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ToolsribbonPageGroup;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup OptionsribbonPageGroup;
        private DevExpress.XtraGrid.Columns.GridColumn FechaEmisiongridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DescuentoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn PorcentajeISHGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn ImporteISHGridColumn;
        private DevExpress.XtraEditors.LabelControl OrigenlabelControl;
        private DevExpress.XtraBars.BarButtonItem DownLoadPDFbarButtonItem;
        internal DevExpress.XtraGrid.Columns.GridColumn VersionGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn FormaDePagoGridColumn;
        internal DevExpress.XtraGrid.Columns.GridColumn MetodoDePagoGridColumn;
        private DevExpress.XtraEditors.DateEdit AnioSpinEdit;
        private DevExpress.XtraEditors.DateEdit MonthComboBoxEdit;
        private DevExpress.XtraGrid.Columns.GridColumn BasegridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TotImpTrasgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TotImpRetgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn ParidadgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusSatgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FhaIniSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FhaUltSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CondicionesgridColumn;
        private DevExpress.XtraBars.BarButtonItem btnValidarSat;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit FOLIOFISCALtextEdit;
        private DevExpress.XtraEditors.TextEdit RFCRECEPTORtextEdit;
        private DevExpress.XtraEditors.TextEdit RFCEMISORtextEdit;
        private DevExpress.XtraEditors.PanelControl PaginadopanelControl;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl UltimaPaglabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl PagActuallabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SimpleButton NEXTsimpleButton;
        private DevExpress.XtraEditors.SimpleButton BACKsimpleButton;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.CheckedComboBoxEdit OrigencheckedComboBoxEdit;
        private DevExpress.XtraEditors.CheckedComboBoxEdit ProyectcheckedComboBoxEdit;
        private DevExpress.XtraEditors.LabelControl ProyectolabelControl;
        private DevExpress.XtraEditors.LabelControl labelControl8;

        public xANC110014()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Método para cargar la fecha actual
        /// </summary>
        private void loadActualDate()
        {
            // The year editor is set to the first day of the current month, while the month editor
            // gets the full current date and time.
            AnioSpinEdit.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.MonthComboBoxEdit.DateTime = DateTime.Now;

            // bEnableEvents is raised and then lowered again straight away, with nothing run in
            // between.
            bEnableEvents = true;

            bEnableEvents = false;
        }

        private void reloadData()
        {
            // bEnableEvents stays raised while the load handler runs and the simulated search
            // click fires, and is lowered only after both.
            bEnableEvents = true;

            xANC110010_Load(this, new EventArgs());
            SearchSimpleButton.PerformClick();

            bEnableEvents = false;
        }

        /// <summary>
        /// Ensures a layout file exists next to the executable and restores the grid from it. A
        /// missing file is written once from an embedded resource, and later calls reuse that file
        /// as it stands on disk.
        /// </summary>
        private void verifyGridLayout(string origen, string tipoComprobante)
        {
            string startPath = Application.StartupPath;
            //Variables de layout
            string xmlLayour1 = Path.Combine(startPath, "Recibo1.xml");
            string xmlLayourF1 = Path.Combine(startPath, "Factura11.xml");
            string xmlLayourJ1 = Path.Combine(startPath, "Factura11.xml");
            XmlDocument doc1 = new XmlDocument();

            // Both origen and the literal are trimmed here, so surrounding spaces in origen do not
            // stop a match; tipoComprobante is compared exactly and is case-sensitive.
            if (string.Equals(origen.Trim(), "Recibos de Nómina".Trim()))
            {
                // For payroll receipts, both receipt types use the same Recibo resource and the
                // same Recibo1.xml file.
                if (string.Equals(tipoComprobante, "INGRESO"))
                {
                    //Si el archivo del layout no existe, crearlo
                    if (!File.Exists(xmlLayour1))
                    {
                        doc1.LoadXml(Properties.Resources.Recibo);
                        doc1.Save(xmlLayour1);
                    }
                }
                else
                {
                    //Si el archivo del layout no existe, crearlo
                    if (!File.Exists(xmlLayour1))
                    {
                        doc1.LoadXml(Properties.Resources.Recibo);
                        doc1.Save(xmlLayour1);
                    }
                }

                //Importar el layout para el grid
                ImportGrid1View.RestoreLayoutFromXml(xmlLayour1);
            }
            else
            {
                // For invoices, INGRESO seeds the file from the FacturaEgreso resource, and any
                // other type seeds it from FacturaIngreso.
                if (string.Equals(tipoComprobante, "INGRESO"))
                {
                    if (!File.Exists(xmlLayourF1))
                    {
                        doc1.LoadXml(Properties.Resources.FacturaEgreso);
                        doc1.Save(xmlLayourF1);
                    }

                    //Importar el layout para el grid
                    ImportGrid1View.RestoreLayoutFromXml(xmlLayourF1);
                }
                else
                {
                    if (!File.Exists(xmlLayourJ1))
                    {
                        doc1.LoadXml(Properties.Resources.FacturaIngreso);
                        doc1.Save(xmlLayourJ1);
                    }
                    //Importar el layout para el grid
                    ImportGrid1View.RestoreLayoutFromXml(xmlLayourJ1);
                }
            }
        }

        /// <summary>
        /// Adjusts the grid for an origin without touching the disk. Payroll receipts restore the
        /// embedded Recibo layout from memory, Clientes shows only receiver columns and Proveedores
        /// shows only issuer columns. Any other origin leaves the columns as they are; origen
        /// itself is not trimmed here.
        /// </summary>
        private void verifyGridLayout(string origen)
        {
            if (string.Equals(origen, "Recibos de Nómina".Trim()))
            {
                //Importar el layout para el grid
                MemoryStream stream1 = new MemoryStream(Encoding.UTF8.GetBytes(Properties.Resources.Recibo));
                // The stream is rewound to its start before the layout is read from it.
                stream1.Seek(0, SeekOrigin.Begin);
                ImportGrid1View.RestoreLayoutFromStream(stream1);
            }
            else if (string.Equals(origen, "Clientes".Trim()))
            {
                this.RFCEmisorGridColumn.Visible = false;
                this.RazonSocialEmisorGridColumn.Visible = false;
                this.RFCReceptorGridColumn.Visible = true;
                this.RazonSocialReceptorGridColumn.Visible = true;
            }
            else if (string.Equals(origen, "Proveedores".Trim()))
            {
                this.RFCEmisorGridColumn.Visible = true;
                this.RazonSocialEmisorGridColumn.Visible = true;
                this.RFCReceptorGridColumn.Visible = false;
                this.RazonSocialReceptorGridColumn.Visible = false;
            }
        }

        /// <summary>
        /// Cargar los permisos del usuario.
        /// </summary>
        private void LoadUserPermissions()
        {
            try
            {
                //Recuperar los permisos por usuario
                CLS_PermissionBAL objPermissionsBAL = new CLS_PermissionBAL();
                // ObjPerms is read by position: 0 grants Clientes, 1 grants Proveedores and 2
                // grants Recibos de Nómina.
                CLS_PERMISOS ObjPerms = objPermissionsBAL.GetUserPermissionsOverAuditaNet();

                //Añadir los permisos a la query
                if (ObjPerms != null)
                {
                    // Builds a quoted, comma-separated list such as 'Clientes','Recibos de
                    // Nómina'. The text is appended to and never cleared, so a second call adds
                    // its names after any that are already there.
                    if (ObjPerms[0])
                        this.OrigenlabelControl.Text += this.OrigenlabelControl.Text != string.Empty ? ",'Clientes'" : "'Clientes'";

                    if (ObjPerms[1])
                        this.OrigenlabelControl.Text += this.OrigenlabelControl.Text != string.Empty ? ",'Proveedores'" : "'Proveedores'";

                    if (ObjPerms[2])
                        this.OrigenlabelControl.Text += this.OrigenlabelControl.Text != string.Empty ? ",'Recibos de Nómina'" : "'Recibos de Nómina'";
                }
            }
            catch (Exception ex)
            {
                // A failure here is shown in a message box and swallowed, so the label keeps
                // whatever text it had built so far.
                MessageBox.Show(string.Format("LoadUserPermissions: {0}", ex.Message));
            }
        }

        /// <summary>
        /// Turns a filter value into a SQL literal for the EXEC strings below. Blank or
        /// whitespace-only input becomes the bare word null, and anything else is single-quoted
        /// with inner quotes doubled, so O'Brien becomes 'O''Brien'.
        /// </summary>
        private static string QuoteSqlValue(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? "null" : "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Loads one global page. For example, if project A owns "1,2," and project B owns
        /// "3,4,5,", then page 4 matches B. Splitting B's list gives ["3","4","5",""], so the local
        /// index is 1 and B's connection is queried for that page. A page that no project owns,
        /// such as 6 here or any page before a count has run, produces NULLDATA.
        /// </summary>
        private void GetComprobantes(string fechainicial, string fechafinal, string origen, string rfcemisor, string rfcreceptor, string foliofiscal, int pagina)
        {
            callback.FireEvent(new CLS_BackgroundResponseInfo
            {
                StepCustom = "MESSAGE",
                MssgGral = "Espere un momento",
                MssgDet = "Obteniendo el rango Selecionado..."
            });

            List<CLS_gMaestraInfo> listElement = new List<CLS_gMaestraInfo>();
            List<CLS_VerifyProyectsBAL.Business> idproject = new List<CLS_VerifyProyectsBAL.Business>();

            // Only the first project whose list contains the page is used; the trailing empty
            // element from the final comma never matches a page number.
            idproject = ListBusinesses.FindAll(x => x.NumPaginas.Split(',').Contains(pagina.ToString()));

            if(idproject.Count > 0)
            {
                string[] sNumPag = idproject[0].NumPaginas.Split(',');
                int conecindex = 0;
                for (int i = 0; i < sNumPag.Length; i++)
                {
                    if (sNumPag[i] == pagina.ToString())
                    {
                        conecindex = i;
                        break;
                    }
                }

                // Called with the owning project's id before that project's rows are queried and
                // mapped.
                CLS_Functions.ChangeConfig99Connection(Convert.ToInt32(idproject[0].IdProyecto));

                DataTable dt = new DataTable();
                // The date strings have their quotes doubled but are always wrapped in quotes,
                // unlike the other filters, which may become null; the final 1 differs from the 0
                // used when counting pages.
                string query2 = string.Format("EXEC [DBO].[USP_RPT_AUDITANET_GET_COMPROBANTES_AXOPAGINADO]  '{0}', '{1}',{2},{3},{4},{5},{6},{7},1", fechainicial.ToString().Replace("'", "''"), fechafinal.ToString().Replace("'", "''"), QuoteSqlValue(origen), QuoteSqlValue(rfcemisor), QuoteSqlValue(rfcreceptor), QuoteSqlValue(foliofiscal), conecindex, NumPag);
                dt = SqlHelper.ExecuteDatatable(query2, idproject[0].Conexion);
                TAXAS = new DataTable();
                string query3 = string.Format("EXEC [DBO].[USP_RPT_AUDITANET_GET_IMPUESTOSADECUADO_AXOPAGINADO]  '{0}', '{1}',{2},{3},{4},{5},{6},{7}", fechainicial.ToString().Replace("'", "''"), fechafinal.ToString().Replace("'", "''"), QuoteSqlValue(origen), QuoteSqlValue(rfcemisor), QuoteSqlValue(rfcreceptor), QuoteSqlValue(foliofiscal), conecindex, NumPag);
                // The taxes procedure gets the same filters, local page index and NumPag as the
                // receipts query, so TAXAS covers the same page.
                TAXAS = SqlHelper.ExecuteDatatable(query3, idproject[0].Conexion);
               

                if (dt.Rows.Count > 0)
                {
                    //Declarar la clase de la capa de datos.
                    foreach (var item in dt.Rows)
                    {
                        // Each row is mapped with the gMaestraSAT field names; an empty result
                        // still fires UDATEPAG with an empty list.
                        listElement.Add(m_gMaestraBAL.GetEntityObjects((DataRow)item, new CLS_gMaestraSATFieldNames()));
                    }
                }

                // Listeners receive the matching projects under NUEVALISTA and the mapped receipts
                // under GMAESTRASAT, along with the requested page number and the total page
                // count.
                Dictionary<string, object> m_obj = new Dictionary<string, object>();
                m_obj.Add("NUEVALISTA", idproject);
                m_obj.Add("GMAESTRASAT", listElement);
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "UDATEPAG",
                    Obj = m_obj,
                    IntValue = pagina,
                    StrValue = paginas.ToString()
                });
            }
            else
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "NULLDATA"
                });
            }
        }

        /// <summary>
        /// Counts pages for the checked projects and then restarts paging. Each project's PAGINAS
        /// value is turned into a run of consecutive global page numbers that continues from the
        /// previous project's last page.
        /// </summary>
        private void GetPaginas(string fechainicial, string fechafinal, string origen, string rfcemisor, string rfcreceptor, string foliofiscal, string Proyecto)
        {
            try
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "MESSAGE",
                    MssgGral = "Espere un momento",
                    MssgDet = "Calculando Paginas..."
                });

                // The count is rebuilt only when a filter or the project selection differs from
                // the cached values. A null origen, rfcreceptor, foliofiscal or Proyecto throws
                // here, and the outer catch reports it as ERROR.
                if (!(FechaIncAnt.Equals(fechainicial) && FechaFinAnt.Equals(fechafinal) && origen.Equals(OrigenAnt) && RfcEmisorAnt.Equals(rfcemisor) && rfcreceptor.Equals(RfcReceptorAnt) && foliofiscal.Equals(FolioFiscalAnt)) || !(Proyecto.Equals(ProyectoAnt)))
                {
                    try
                    {
                        paginas = 0;

                        // When no project is checked, ListBusinesses keeps its previous contents
                        // while paginas stays 0.
                        if (ProyectcheckedComboBoxEdit.Properties.Items.GetCheckedValues().Count > 0)
                        {
                            ListBusinesses = new List<CLS_VerifyProyectsBAL.Business>();
                            for (int i = 0; i < ProyectcheckedComboBoxEdit.Properties.Items.Count; i++)
                            {

                                if (ProyectcheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                                {
                                    string NumPaginas = "";
                                    CLS_VerifyProyectsBAL.Business ObjBusiness = new CLS_VerifyProyectsBAL.Business();

                                    DataTable dt = new DataTable();
                                    // Called with 0 as the local page index and a trailing 0; only
                                    // the PAGINAS column of the first returned row is read from
                                    // this result.
                                    string query2 = string.Format("EXEC [DBO].[USP_RPT_AUDITANET_GET_COMPROBANTES_AXOPAGINADO]  '{0}', '{1}',{2},{3},{4},{5},0,{6},0", fechainicial.ToString().Replace("'", "''"), fechafinal.ToString().Replace("'", "''"), QuoteSqlValue(origen), QuoteSqlValue(rfcemisor), QuoteSqlValue(rfcreceptor), QuoteSqlValue(foliofiscal), NumPag);
                                    dt = SqlHelper.ExecuteDatatable(query2, ((ListBoxItem)ProyectcheckedComboBoxEdit.Properties.Items[i]).Value.ToString());

                                    DataRow projectN = null;
                                    if (projectsWithAuditaNET.Rows.Count > 0)
                                    {
                                        // Quotes in the project description are doubled for the
                                        // DataTable.Select expression, and the description is
                                        // upper-cased to match PROJECTNAME.
                                        string filterString2 = "PROJECTNAME = '" + ProyectcheckedComboBoxEdit.Properties.Items[i].Description.ToString().ToUpper().Replace("'", "''") + "'";
                                        projectN = projectsWithAuditaNET.Select(filterString2).FirstOrDefault();
                                    }

                                    string pagi = "";
                                    if (dt.Rows.Count > 0)
                                    {
                                        pagi = dt.Rows[0]["PAGINAS"].ToString();
                                        
                                    }

                                    // A project with no result rows or an empty PAGINAS value is
                                    // left out of ListBusinesses, so none of its pages can be
                                    // reached.
                                    if (!String.IsNullOrEmpty(pagi))
                                    {
                                        ObjBusiness.Conexion = ((ListBoxItem)ProyectcheckedComboBoxEdit.Properties.Items[i]).Value.ToString();
                                        ObjBusiness.Rfc = "";
                                        // The project must be found in projectsWithAuditaNET by
                                        // the filter above, because its PROJECTID is read here.
                                        ObjBusiness.IdProyecto = projectN["PROJECTID"].ToString();

                                        // Each iteration takes the next global number. Two
                                        // projects with PAGINAS 2 and 3 get "1,2," and "3,4,5,",
                                        // leaving paginas at 5. A PAGINAS of 0 adds the project
                                        // with an empty list.
                                        for (int j = 0; j < Convert.ToInt32(pagi); j++)
                                        {
                                            paginas += 1;
                                            NumPaginas = NumPaginas + paginas.ToString() + ',';
                                            ObjBusiness.RazonSocial = ProyectcheckedComboBoxEdit.Properties.Items[i].Description.ToString();
                                        }
                                        ObjBusiness.Paginas = pagi;
                                        ObjBusiness.NumPaginas = NumPaginas;
                                        ListBusinesses.Add(ObjBusiness);
                                    }
                                }
                            }
                        }

                        // The cache is updated only after a count completes without error, so a
                        // failed count is retried on the next call even with the same filters.
                        FechaIncAnt = fechainicial;
                        FechaFinAnt = fechafinal;
                        OrigenAnt = origen;
                        RfcEmisorAnt = rfcemisor;
                        RfcReceptorAnt = rfcreceptor;
                        FolioFiscalAnt = foliofiscal;
                        ProyectoAnt = Proyecto;
                    }
                    catch (Exception ex)
                    {
                        // The inner failure reaches the outer catch carrying only its original
                        // message.
                        throw new Exception(ex.Message);
                    }
                }
                // Runs whether or not the count was rebuilt, so an unchanged search still returns
                // to the start of the paging.
                Gotothepage(0, true);
            }
            catch (Exception ex)
            {
                // Any failure is sent as an ERROR step with the message and stack trace, instead
                // of propagating to the caller.
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "ERROR", 
                    MssgError = string.Format("SearchData: {0}", ex.Message + Environment.NewLine + ex.StackTrace)
                });
            }
        }

        /// <summary>
        /// Filters a loaded page and hands it to listeners. The m_gMaestraList parameter hides the
        /// field of the same name. A null or empty list fires no event at all.
        /// </summary>
        private void MostrarEnGrid( List<CLS_gMaestraInfo> m_gMaestraList)
        {

            CLS_GeneralConfig_BAL m_GeneralConfigBAL = new CLS_GeneralConfig_BAL();
            CLS_GeneralConfig_Info ConfigInfo = m_GeneralConfigBAL.GetGeneralConfigInfo();

            //Mostrar los registros en el datagridview
            if (m_gMaestraList != null && m_gMaestraList.Count > 0)
            {
                List<string> perms = new List<string>();
                string temp = OrigenlabelControl.Text;
                // Turns label text such as 'Clientes','Proveedores' into
                // ["Clientes","Proveedores"]; receipts whose Origen is not in that list are
                // dropped.
                perms = temp.Replace("'", "").Split(',').ToList();
                m_gMaestraList = m_gMaestraList.FindAll(x => perms.Contains(x.Origen));
                m_gMaestraListAux = new List<CLS_gMaestraInfo>(m_gMaestraList);
                //Muestra de cancelados
                if (!m_IsCancelledVisible)
                    m_gMaestraList = m_gMaestraList.FindAll(x => x.Cancelado == false);
                
                //Se retorna la pila de datos para la tabla maestra.
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "MESSAGE",
                    MssgGral = "Espere un momento",
                    MssgDet = "Consultando impuestos.."
                });

                // The filtered list travels as the FINISHED step's Obj, after the progress message
                // above.
                callback.FireEvent(new CLS_BackgroundResponseInfo
                {
                    StepCustom = "FINISHED",
                    Obj = m_gMaestraList
                });
            }
        }

        /// <summary>
        /// With ColumnAutoWidth off, best-fit widths are kept as computed instead of being squeezed
        /// into the view's width.
        /// </summary>
        public void resizeColumn()
        {
            ImportGrid1View.OptionsBehavior.AutoPopulateColumns = true;
            ImportGrid1View.OptionsView.ColumnAutoWidth = false;
            //Refrescar el grid
            ImportGrid2Control1.RefreshDataSource();
            //Calcular el ancho de las columnas
            ImportGrid1View.BestFitColumns();
        }

        /// <summary>
        /// Disables the ribbon actions that act on listed receipts, together with the grid tools;
        /// SeleccionarSINFbarButtonItem is not among them.
        /// </summary>
        private void ControlsFalse()
        {
            VerXMLbarButtonItem.Enabled = false;
            VerPrintFormatBarButtonItem.Enabled = false;
            DownloadXMLbarButtonItem.Enabled = false;
            DownLoadPDFbarButtonItem.Enabled = false;
            btnValidarSat.Enabled = false;
            AgrupacionBarButtonItem.Enabled = false;
            CambiarañoBarButtonItem.Enabled = false;
            CancelarbarButtonItem.Enabled = false;
            ShowCancelledbarButtonItem.Enabled = false;
            ShowInfobarButtonItem.Enabled = false;
            ExpandbarButtonItem.Enabled = false;
            ColapsebarButtonItem.Enabled = false;
            FilterbarButtonItem.Enabled = false;
            SearchbarButtonItem.Enabled = false;
            ExportExcelbarButtonItem.Enabled = false;
            PrintPreviewbarButtonItem.Enabled = false;
        }
    }
}
