/*
 * Windows Forms ribbon screen that searches receipts (comprobantes) by year and month or by date
 * range, origin, type, status, issuer and receiver tax IDs, UUID, series and folio, then shows
 * them by grouping and page. Load creates the splash, both background callbacks and the selection
 * tables, and Shown loads permissions and satellite settings on a thread-pool thread. The search
 * click turns each filter editor into a comma-separated text list and awaits SearchMonthlySummary.
 * The first callback's FINISHED step hands the returned table to the grouping control. Changing
 * the focused grouping sizes the pager from the summary totals and loads page one through
 * SearchData. The shared bEnableEvents flag keeps these handlers from overlapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.Funciones;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA.BackgroundTask;
using static LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.xANC110012;
using LORVAVEX.MINETRA.WinForms.Common;
using System.Web.Services.Protocols;
using LORVAVEX.PROCNASA;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using xANC110010 = LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.xANC110010;
using xANC110011 = LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.xANC110011;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public partial class xANC780010 : LORVAVEX.MINETRA.WinForms.eBookGeneralRibbonForm
    {
        /// <summary>
        /// Builds only the designer controls. The splash, callbacks and selection tables are
        /// created later in Load, so nothing that uses them may run before Load.
        /// </summary>
        public xANC780010()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Origins consulted for the current result. It is replaced with an empty list each time a
        /// background search reports FINISHED.
        /// </summary>
        public List<OrigenStruct> OrigenesConsultados { get; set; }

        public bool m_IsCancelledVisible { get; set; }

        // Satélite actual
        public SatelliteType CurrentSatellite { get; set; }

        // Configuración general actual
        public GeneralSettings CurrentSettings { get; set; }

        /// <summary>
        /// Monthly summary rows. The grouping handler filters them by AgrupacionId and sums their
        /// Comprobantes column to size the pager, so the table must be filled before a grouping is
        /// focused.
        /// </summary>
        private DataTable dtdataResumenMensual;
        private List<CLS_gMaestraInfo> m_gMaestraList;
        /// <summary>
        /// Current and cancelled receipt lists. Both are replaced with fresh empty lists when a
        /// background search finishes, which discards the previous search's data.
        /// </summary>
        private List<CLS_gMaestraInfo> m_gMaestraVigeList;
        private List<CLS_gMaestraInfo> m_gMaestraCancList;
        /// <summary>
        /// Grouping definitions passed to SearchData together with the ids of the focused
        /// groupings.
        /// </summary>
        private List<CLS_AgrupacionesInfo> AgrupacionesList;

        /// <summary>
        /// Used only for the rows-per-page setting. It is read when the page-size box is empty and
        /// written back when the user has chosen a size.
        /// </summary>
        private CLS_Funciones ElementosPorPagina = new CLS_Funciones();
        private DataTable dtComprobantesImp = new DataTable();
        public string OrigenSeleccionado = "Clientes".Trim();
        private int BookId = 0;
        private int Pagina = 0;
        private bool SeleccionarTodo = false;
        private bool SeleccionarTodoGrupo = false;

        /// <summary>
        /// Loading splash. It is shown for each load and hidden in every handler's finally block.
        /// </summary>
        private LORVAVEX.PROCNASA.Controls.CTRL_LoadingSplash Splash;
        /// <summary>
        /// Created in Load. callback raises Callback_GralCallBack and callback2 raises
        /// Callback_GralCallBack2. A new search starts only when callback has no worker thread or
        /// that thread has ended.
        /// </summary>
        private CLS_BackgroundCallBack callback;
        private CLS_BackgroundCallBack callback2;
        /// <summary>
        /// Tax tables, both reset to empty tables when a background search finishes.
        /// </summary>
        private DataTable dtFacturasImpuestos;
        private DataTable dtNombresImpuestos;
        private LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.CLS_ReportInfo ReportInfo;
        string[] ListaValores;
        GridCheckBoxRowSelector TempGridCheckMarkSelection;
        /// <summary>
        /// Cleared just before a page is requested in the grouping handler. RowStyle sets it back
        /// to true as soon as any data row is styled, so it stays false only between a page request
        /// and the first painted row.
        /// </summary>
        private bool permitirEjecucionSelectionChanged = true;
        private List<int> seleccionAnterior = new List<int>();

        // Paginacion.
        int FIlaPorPagina;

        // Control de Paginado
        DataTable FilasSeleccionadas;
        /// <summary>
        /// Created without columns in Load and cleared at the start of every search, so a selection
        /// never carries over into a new result set.
        /// </summary>
        DataTable permanenteFilasSeleccionadas;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraEditors.SimpleButton SearchSimpleButton;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem ExpandbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem VerXMLBarButtonItem;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
        private DevExpress.Utils.ImageCollection Largeimage;
        private DevExpress.XtraBars.BarButtonItem VerFormatobarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem DescargarXMLbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DescargarPDFBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ExportarExcelBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        /// <summary>
        /// Receives the pivot data when a search finishes. Its AgrupacionIdList gives the groupings
        /// whose receipts are counted and paged into the grid.
        /// </summary>
        private CTRL_GeneralAgrupaciones ctrL_GeneralAgrupaciones1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.BarButtonItem LimpiarFiltros;
        /// <summary>
        /// Pager. The grouping handler resets it to page 1 and sets its total page count before
        /// each page load.
        /// </summary>
        private LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls.CTRL_Paginacion ctrL_Paginacion1;
        /// <summary>
        /// Rows-per-page box. Its text may contain group separators, which are stripped before the
        /// value is parsed.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit TotalRowsComboBoxEdit;
        private DevExpress.XtraBars.BarButtonItem DetenerBusquedaBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DescarmarBarButtonItem;
        /// <summary>
        /// Holds every filter editor that the search reads: radio buttons for the date mode,
        /// checked combos for months, origin, type and status, and lookup editors whose text is
        /// treated as comma-separated lists.
        /// </summary>
        public LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls.SearchFilters searchFilters1;
        private DevExpress.XtraEditors.DropDownButton BuscarDropDownButton;
        private DevExpress.XtraBars.BarButtonItem BuscaryExportarXMLBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem BuscaryExportarPDFbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem BuscaryExportarEXCELbarButtonItem;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        /// <summary>
        /// Result grid. Its data source is set to null at the start of every search and every
        /// grouping change.
        /// </summary>
        private DevExpress.XtraGrid.GridControl ComprobantesGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ComprobantesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn ORIGENgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TIPOCOMPROBANTEgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn NUM_DOCGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn SerieSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FolioGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCEmisorSATGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RFCReceptorSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RazonSocialEmisorSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RazonSocialReceptorSATgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TotalgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaFacturaciongridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn FechaTimbradoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MonedaGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MetodoDePagoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TotalMXNGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn VersionGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn IDPDFGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn AgrupacionIDGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusgridColumn;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem6;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem7;
        private DevExpress.XtraLayout.SplitterItem splitterItem1;
        private DevExpress.XtraLayout.SplitterItem splitterItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        /// <summary>
        /// Prepares the state that later handlers rely on. Any failure only produces a warning box,
        /// and every field after the failing step stays null.
        /// </summary>
        private void xANC780010_Load(object sender, EventArgs e)
        {
            try
            {
                (FormNameBarStaticItem as DevExpress.XtraBars.BarItem).Caption = this.Name;
                // The splash is bound to this form. The Shown, search and grouping handlers all
                // show and hide it.
                Splash = new LORVAVEX.PROCNASA.Controls.CTRL_LoadingSplash(this);

                // Each callback gets its own handler, so the two background jobs report through
                // separate paths.
                this.callback = new CLS_BackgroundCallBack();
                this.callback.GralCallBack += (Callback_GralCallBack);

                this.callback2 = new CLS_BackgroundCallBack();
                this.callback2.GralCallBack += (Callback_GralCallBack2);

                // Selection schema: Lugar (text), NumPagina (page number), UUID (text) and
                // Agrupacion (grouping id).
                this.FilasSeleccionadas = new DataTable();
                this.FilasSeleccionadas.Columns.Add("Lugar", typeof(string));
                this.FilasSeleccionadas.Columns.Add("NumPagina", typeof(int));
                this.FilasSeleccionadas.Columns.Add("UUID", typeof(string));
                this.FilasSeleccionadas.Columns.Add("Agrupacion", typeof(int));

                this.permanenteFilasSeleccionadas = new DataTable();

                // Removes the dropdown buttons from the five lookup editors. The search still
                // reads their text as comma-separated lists.
                this.searchFilters1.UUIDLookUpEdit.Properties.Buttons.Clear();
                this.searchFilters1.RFCEmisorLookUpEdit.Properties.Buttons.Clear();
                this.searchFilters1.RFCReceptorLookUpEdit.Properties.Buttons.Clear();
                this.searchFilters1.SerieLookUpEdit.Properties.Buttons.Clear();
                this.searchFilters1.FolioLookUpEdit.Properties.Buttons.Clear();
            }
            catch (Exception ex)
            {
                MessageBox.Show("xANC780010_Load: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Runs once the form is visible, so the splash appears while loading. Buttons are disabled
        /// for the whole load and re-enabled in finally, whether loading succeeded or not.
        /// </summary>
        private async void xANC780010_Shown(object sender, EventArgs e)
        {
            try
            {
                this.EnableButtons(false);
                this.SplashShow("Espere un momento", "Cargando...");

                // Runs on a thread-pool thread and goes through the SplashSetDescription,
                // SplashHide and MessageBoxShow helpers instead of touching Splash or MessageBox
                // directly. Permissions load before configuration, so if permission loading
                // throws, configuration is skipped and the inner catch reports it.
                await Task.Run(() =>
                {
                    try
                    {
                        SplashSetDescription("Cargando permisos...");
                        LoadUserPermissions();

                        SplashSetDescription("Cargando configuración...");
                        LoadSettingsSatellite();
                    }
                    catch (Exception ex)
                    {
                        SplashHide();
                        MessageBoxShow(ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                });
            }
            catch (Exception ex)
            {
                SplashHide();
                MessageBoxShow("xANC780010_Shown: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                this.EnableButtons(true);
                this.SplashHide();
            }
        }

        /// <summary>
        /// Validates the filters, builds the text lists, clears earlier selections and awaits
        /// SearchMonthlySummary. bEnableEvents stays false for the whole run, so repeated clicks
        /// and grouping changes are ignored until finally restores it.
        /// </summary>
        private async void SearchSimpleButton_Click(object sender, EventArgs e)
        {
            if (bEnableEvents)
            {
                bEnableEvents = false;

                try
                {
                    EnableButtons(true);
                    ComprobantesGridControl.DataSource = null;

                    // If callback's worker thread is still alive, the click only clears the grid
                    // and starts nothing.
                    if (callback.ThreadToRun == null || !callback.ThreadToRun.IsAlive)
                    {
                        // Anio stays 0 and Mes stays empty unless year-and-month mode is selected.
                        // Both dates stay empty unless date-range mode is selected.
                        int Anio = 0;
                        string Mes = "";

                        string FCHInicial = "";
                        string FCHFinal = "";
                        string FechaTipo;

                        if (searchFilters1.AñoyMesRadioButton.Checked)
                        {

                            // The year must be 2010 or later and at least one month must be
                            // checked. Each failed check throws, and the catch shows the message
                            // as a warning.
                            if (searchFilters1.AñoSpinEdit.Value < 2010)
                            {
                                throw new Exception("El año no debe de ser menor a 2010");
                            }

                            if (searchFilters1.MesCheckedComboBoxEdit.Properties.GetItems().GetCheckedValues().Count == 0)
                            {
                                throw new Exception("Debe seleccionar por lo menos un Mes");
                            }

                            Anio = int.Parse(searchFilters1.AñoSpinEdit.Text.ToString());

                            // Months are read by position: checkbox i maps to month i+1, so the
                            // combo must list months in order with at least twelve items. Checking
                            // March and May gives Mes = "'3', '5'".
                            string[] MesOpciones = new string[] { "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12" };

                            for (int i = 0; i < MesOpciones.Length; i++)
                            {
                                if (searchFilters1.MesCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                                {
                                    if (!string.IsNullOrEmpty(Mes))
                                    {
                                        Mes += ", ";
                                    }
                                    Mes += "'" + MesOpciones[i] + "'";
                                }
                            }

                            FechaTipo = "AnioyMes";
                        }
                        else if (searchFilters1.FechasRadioButton.Checked)
                        {
                            // Both texts must parse as dates in the current culture. Each is then
                            // rewritten as yyyy-MM-dd.
                            if (!DateTime.TryParse(searchFilters1.FechaInicialDateEdit.Text, out DateTime LastDateInit))
                            {
                                throw new Exception("La fecha inicial no tien un formato valido");
                            }

                            if (!DateTime.TryParse(searchFilters1.FechaFinalDateEdit.Text, out DateTime LastDateEnd))
                            {
                                throw new Exception("La fecha final no tien un formato valido");
                            }

                            FCHInicial = LastDateInit.ToString("yyyy-MM-dd");
                            FCHFinal = LastDateEnd.ToString("yyyy-MM-dd");

                            FechaTipo = "Fechas";
                        }
                        else
                        {
                            // With neither radio button checked, the mode is "SinEspecificar" and
                            // every date value is left empty.
                            FechaTipo = "SinEspecificar";
                        }

                        // Origins are joined with a bare comma and no space, unlike the other
                        // lists. Checking Clientes and Recibos de Nómina gives
                        // "'Clientes','Recibos de Nómina'". Index i of origenOpciones must match
                        // the combo's item order.
                        StringBuilder sbOrigen = new StringBuilder();

                        string[] origenOpciones = new string[] { "Clientes", "Proveedores", "Recibos de Nómina" };
                        for (int i = 0; i < origenOpciones.Length; i++)
                        {
                            if (searchFilters1.OrigenCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                            {
                                if (sbOrigen.Length > 0)
                                {
                                    sbOrigen.Append(",");
                                }
                                sbOrigen.Append("'");
                                sbOrigen.Append(origenOpciones[i]);
                                sbOrigen.Append("'");
                            }
                        }
                        string Origen = sbOrigen.ToString();

                        string TipoComprobante = "";
                        // The first four type items map by position to ingreso, egreso, traslado
                        // and pago. Checking the first and last gives "'ingreso', 'pago'".
                        string[] TipoOpciones = new string[] { "ingreso", "egreso", "traslado", "pago" };
                        for (int i = 0; i < TipoOpciones.Length; i++)
                        {
                            if (searchFilters1.TipoCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                            {
                                if (!string.IsNullOrEmpty(TipoComprobante))
                                {
                                    TipoComprobante += ", ";
                                }
                                TipoComprobante += "'" + TipoOpciones[i] + "'";
                            }
                        }

                        string Estatus = "";
                        // Status items map by position to "0" and "1". RowStyle paints rows whose
                        // Estatus is "1" in salmon.
                        string[] EstatusOpciones = new string[] { "0", "1" };
                        for (int i = 0; i < EstatusOpciones.Length; i++)
                        {
                            if (searchFilters1.EstatusCheckedComboBoxEdit.Properties.Items[i].CheckState == CheckState.Checked)
                            {
                                if (!string.IsNullOrEmpty(Estatus))
                                {
                                    Estatus += ", ";
                                }
                                Estatus += "'" + EstatusOpciones[i] + "'";
                            }
                        }

                        // Splits the issuer tax IDs on commas, trims each part and rejoins them
                        // with ", " without quotes, so " A ,B" becomes "A, B". Empty text is
                        // passed on unchanged.
                        string RFCEmisor;
                        if (!string.IsNullOrEmpty(searchFilters1.RFCEmisorLookUpEdit.Text))
                        {
                            string RFCEmisorV = searchFilters1.RFCEmisorLookUpEdit.Text.ToString();
                            string[] RFCEmisorT = RFCEmisorV.Split(',');
                            for (int i = 0; i < RFCEmisorT.Length; i++)
                            {
                                RFCEmisorT[i] = RFCEmisorT[i].Trim();
                            }
                            RFCEmisor = string.Join(", ", RFCEmisorT);
                        }
                        else
                        {
                            RFCEmisor = searchFilters1.RFCEmisorLookUpEdit.Text.ToString();
                        }

                        // Same split, trim and rejoin, without quotes, for receiver tax IDs.
                        string RFCReceptor;
                        if (!string.IsNullOrEmpty(searchFilters1.RFCReceptorLookUpEdit.Text))
                        {
                            string RFCReceptorV = searchFilters1.RFCReceptorLookUpEdit.Text.ToString();
                            string[] RFCReceptorT = RFCReceptorV.Split(',');
                            for (int i = 0; i < RFCReceptorT.Length; i++)
                            {
                                RFCReceptorT[i] = RFCReceptorT[i].Trim();
                            }
                            RFCReceptor = string.Join(", ", RFCReceptorT);
                        }
                        else
                        {
                            RFCReceptor = searchFilters1.RFCReceptorLookUpEdit.Text.ToString();
                        }

                        // Unlike the tax ID, series and folio lists, each UUID is wrapped in
                        // single quotes: "x ,y" becomes "'x', 'y'".
                        string UUID;
                        if (!string.IsNullOrEmpty(searchFilters1.UUIDLookUpEdit.Text))
                        {
                            string UUID1 = searchFilters1.UUIDLookUpEdit.Text.ToString();
                            string[] uuids = UUID1.Split(',');
                            for (int i = 0; i < uuids.Length; i++)
                            {
                                uuids[i] = "'" + uuids[i].Trim() + "'";
                            }
                            UUID = string.Join(", ", uuids);
                        }
                        else
                        {
                            UUID = searchFilters1.UUIDLookUpEdit.Text.ToString();
                        }

                        // Series values are trimmed and rejoined without quotes, like the tax IDs.
                        string Serie;
                        if (!string.IsNullOrEmpty(searchFilters1.SerieLookUpEdit.Text))
                        {
                            string SerieV = searchFilters1.SerieLookUpEdit.Text.ToString();
                            string[] SerieT = SerieV.Split(',');
                            for (int i = 0; i < SerieT.Length; i++)
                            {
                                SerieT[i] = SerieT[i].Trim();
                            }
                            Serie = string.Join(", ", SerieT);
                        }
                        else
                        {
                            Serie = searchFilters1.SerieLookUpEdit.Text.ToString();
                        }

                        // Folio values are trimmed and rejoined without quotes, like the series.
                        string Folio;
                        if (!string.IsNullOrEmpty(searchFilters1.FolioLookUpEdit.Text))
                        {
                            string FolioV = searchFilters1.FolioLookUpEdit.Text.ToString();
                            string[] FolioT = FolioV.Split(',');
                            for (int i = 0; i < FolioT.Length; i++)
                            {
                                FolioT[i] = FolioT[i].Trim();
                            }
                            Folio = string.Join(", ", FolioT);
                        }
                        else
                        {
                            Folio = searchFilters1.FolioLookUpEdit.Text.ToString();
                        }

                        // Drops selections from the earlier result before new data is requested.
                        permanenteFilasSeleccionadas.Clear();
                        this.ComprobantesGridView.ClearSelection();

                        bEnableEvents = false;
                        this.Splash.Show("Espere un momento", "Cargando comprobantes...");
                        // CurrentSettings must be set before searching; if it is null, the
                        // resulting exception is reported by the catch. The final date is passed
                        // before the initial date in this argument list.
                        await SearchMonthlySummary(CurrentSettings.m_gMaestraBAL, CurrentSatellite, Anio, Mes, Origen, FechaTipo, FCHFinal, FCHInicial, TipoComprobante, Estatus, RFCEmisor, RFCReceptor, UUID, Serie, Folio);
                    }
                }
                catch (Exception ex)
                {
                    Splash.Hide();
                    MessageBox.Show("SearchSimpleButton_Click: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                finally
                {
                    Splash.Hide();
                    EnableButtons(true);
                    // Restored here on every path, so the form accepts events again after success
                    // or failure.
                    bEnableEvents = true;
                }
            }
        }

        /// <summary>
        /// Reloads the grid when the focused grouping changes. It reads the filters back through
        /// the Obtener helpers, works out the page size, sizes the pager from the summary totals
        /// and awaits page 1 from SearchData. It is ignored while bEnableEvents is false, for
        /// example during a search.
        /// </summary>
        private async void ctrL_GeneralAgrupaciones1_FocuserRowChanged(object sender, EventArgs e)
        {
            try
            {
                if (bEnableEvents)
                {
                    EnableButtons(false);
                    bEnableEvents = false;
                    ComprobantesGridControl.DataSource = null;

                    var Resultados = ObtenerTipoDefechaBusqueda();
                    string FechaTipo = Resultados.FechaTipo;
                    string Anio = Resultados.Anio;
                    string Mes = Resultados.Mes;
                    string FCHInicial = Resultados.FechaInicial;
                    string FCHFinal = Resultados.FechaFinal;

                    string origenes = ObtenerOrigen();
                    string TipoComprobante = ObtenerTipoComprobante();
                    string Estatus = ObtenerEstatus();
                    string RFCEmisor = ObtenerRFCEmisor();
                    string RFCReceptor = ObtenerRFCReceptor();
                    string UUID = ObtenerUUID();
                    string Serie = ObtenerSerie();
                    string Folio = ObtenerFolio();

                    Splash.Show("Espere un momento", "Cargando comprobantes...");

                    int TotalFilas;
                    // An empty page-size box is filled from the stored setting and shown with "n0"
                    // formatting, so 1000 appears as "1,000" in an en-US culture. Otherwise commas
                    // and spaces are stripped from the shown value before parsing, and the result
                    // is saved as the new setting.
                    if (TotalRowsComboBoxEdit.EditValue == null)
                    {
                        TotalFilas = ElementosPorPagina.GetVarEnvRowsPerPage();
                        TotalRowsComboBoxEdit.EditValue = TotalFilas.ToString("n0");
                    }
                    else
                    {
                        TotalFilas = Convert.ToInt32(TotalRowsComboBoxEdit.EditValue.ToString().Replace(",", "").Replace(" ", ""));
                        ElementosPorPagina.SetVarEnvRowsPerPage(TotalFilas);
                    }

                    int TotalPaginas = 0;
                    int TotalRegistros = 0;
                    // Paging restarts at page 1 for every grouping change.
                    ctrL_Paginacion1.SetPageNumber(1);

                    // Sums Comprobantes over every summary row of each selected grouping. A row
                    // whose value is blank once single quotes are removed adds nothing.
                    foreach (var Agrupacion in ctrL_GeneralAgrupaciones1.AgrupacionIdList)
                    {
                        DataRow[] GruposRow = dtdataResumenMensual.Select(string.Format("AgrupacionId={0}", Agrupacion));
                        if (GruposRow != null && GruposRow.Count() > 0)
                        {
                            foreach (DataRow row in GruposRow)
                            {
                                string temp = row["Comprobantes"].ToString().Replace("'", "");
                                if (!String.IsNullOrWhiteSpace(temp))
                                {
                                    TotalRegistros += Convert.ToInt32(row["Comprobantes"]);
                                }
                            }
                        }
                    }

                    // The page count is the ceiling of records divided by rows per page, with a
                    // minimum of one. For example, 2,501 records at 1,000 per page gives 2.501, so
                    // 3 pages, and 0 records still gives 1 page.
                    double auxTotal = Convert.ToDouble(TotalRegistros);
                    double auxfilas = Convert.ToDouble(ElementosPorPagina.GetVarEnvRowsPerPage());

                    double totalF = auxTotal / auxfilas;
                    TotalPaginas = (int)Math.Ceiling(totalF);
                    if (TotalPaginas == 0)
                    {
                        TotalPaginas = 1;
                    }
                    ctrL_Paginacion1.SetTotalPages(TotalPaginas);
                    int NumPagina = ctrL_Paginacion1.GetPageNumber();
                    // Cleared right before the page request. RowStyle sets it back to true when
                    // the first data row is painted.
                    permitirEjecucionSelectionChanged = false;

                    // The year is passed here as text, after the month, and the page number comes
                    // from the pager, which was just set to 1.
                    await SearchData(CurrentSatellite, ctrL_GeneralAgrupaciones1.AgrupacionIdList, AgrupacionesList, FechaTipo, Mes, Anio, FCHInicial, FCHFinal, origenes, TipoComprobante, Estatus, UUID, RFCEmisor, RFCReceptor, Serie, Folio, NumPagina, TotalFilas);
                }
            }
            catch (Exception ex)
            {
                this.Splash.Hide();
                MessageBox.Show("ctrL_GeneralAgrupaciones1_FocuserRowChanged: " + ex.Message, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                this.Splash.Hide();
                EnableButtons(true);
                bEnableEvents = true;
            }
        }

        /// <summary>
        /// Colours data rows only, leaving rows with negative handles alone. Styling any data row
        /// also sets permitirEjecucionSelectionChanged back to true, which ends the suppression
        /// begun before SearchData.
        /// </summary>
        private void ComprobantesGridView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                permitirEjecucionSelectionChanged = true;

                string RowEstatus = Convert.ToString(ComprobantesGridView.GetRowCellValue(e.RowHandle, ComprobantesGridView.Columns["Estatus"]));
                string RowsUUID = Convert.ToString(ComprobantesGridView.GetRowCellValue(e.RowHandle, ComprobantesGridView.Columns["UUID"]));
                string RowRazonSocial = Convert.ToString(ComprobantesGridView.GetRowCellValue(e.RowHandle, ComprobantesGridView.Columns["RazonSocialEmisor"]));

                // Status "1" gets a salmon background with seashell as its second colour.
                if (RowEstatus == "1")
                {
                    e.Appearance.BackColor = Color.Salmon;
                    e.Appearance.BackColor2 = Color.SeaShell;
                }

                // This check runs after the status colour, so a row that matches both ends up
                // yellow. It matches "1" or the text "No se encontro el RFC" in RazonSocialEmisor,
                // or "No se encontro el UUID" in UUID.
                if (RowRazonSocial == "1" || RowsUUID == "No se encontro el UUID" || RowRazonSocial == "No se encontro el RFC")
                {
                    e.Appearance.BackColor = Color.LightYellow;
                    e.Appearance.BackColor2 = Color.Yellow;
                }
            }
        }

        /// <summary>
        /// Handles progress from the first background callback according to StepCustom. ERROR shows
        /// the error text, MESSAGE passes StrValue to SetProgramMessage, and FINISHED resets result
        /// state and loads the returned table. Other steps are ignored, and finally sets
        /// bEnableEvents to true in every case.
        /// </summary>
        private void Callback_GralCallBack(object sender, CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "ERROR":
                        MessageBox.Show(string.Format("El proceso terminó con error: {0}", e.Response.MssgError), "Información", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    case "MESSAGE":
                        SetProgramMessage(e.Response.StrValue);
                        break;
                    case "FINISHED":
                        bEnableEvents = true;
                        // Discards the previous result lists and tax tables before the new pivot
                        // data is loaded.
                        m_gMaestraCancList = new List<CLS_gMaestraInfo>();
                        m_gMaestraVigeList = new List<CLS_gMaestraInfo>();
                        OrigenesConsultados = new List<OrigenStruct>();
                        dtNombresImpuestos = new DataTable();
                        dtFacturasImpuestos = new DataTable();
                        // The year and month text are read from the filter controls when the
                        // search finishes.
                        ctrL_GeneralAgrupaciones1.m_anio = Convert.ToInt32(searchFilters1.AñoSpinEdit.EditValue);
                        ctrL_GeneralAgrupaciones1.m_Mes = searchFilters1.MesCheckedComboBoxEdit.SelectedText.ToString();
                        // Obj is cast with as, so a response whose object is not a DataTable
                        // passes null to the grouping control.
                        ctrL_GeneralAgrupaciones1.LoadPivotGridData(e.Response.Obj as DataTable);
                        // Called only after the pivot data has been loaded, so the control acts on
                        // the new data.
                        ctrL_GeneralAgrupaciones1.FocusedCellChanged();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Callback_GralCallBack: {0}", ex.Message), "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // Runs after every step, including errors and failures inside this handler, so
                // events are always re-enabled.
                bEnableEvents = true;
            }
        }

    }
}
