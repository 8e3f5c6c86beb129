/*
 * Lets a user choose which projects under a license are active, and saves that choice to
 * EmpresasProyectosConfig.xml in the current directory. On load, a saved file, if one exists, is
 * parsed into the shared Proyecto table. The license is put back in the text box, and rows marked
 * Active are preselected in the grid. A search instead rebuilds Proyecto from
 * CLS_LicenseServiceProxy.GetProjects. Worker code and the UI talk only through CallBack: each
 * step fires a StepCustom code (BEGIN, SHOWSPLASH, GETLICENCIA, SHOWPROYECTOS, ERROR, FINISHED),
 * and CallBack_GralCallBack turns it into splash, cursor, grid or message changes. Saving walks
 * the grid rows and joins them with Proyecto by ProjectId.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.CoreFoundation.Chk_Net.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Dalnolio
{
    /// <summary>
    /// Relies on the base eBookGeneralRibbonForm for RibbonControl, ClientPanel,
    /// FormNameBarStaticItem and bEnableEvents, none of which are declared here.
    /// </summary>
    public class xANC740010 : eBookGeneralRibbonForm
    {
        #region Private Atributes

        /// <summary>
        /// Carries every step code between the worker threads and the form; the Load handler
        /// subscribes CallBack_GralCallBack to it, so it stays null until the form has loaded.
        /// </summary>
        private CLS_BackgroundCallBack CallBack;
        /// <summary>
        /// Centered splash that BEGIN shows and that ERROR and FINISHED hide.
        /// </summary>
        private CTRL_LoadingSplash LoadingSplash;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraBars.BarButtonItem SaveButton;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private Core.Resources.CachedVentas_Producto_80_20_01 cachedVentas_Producto_80_20_011;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraGrid.GridControl ProyectosGridControl;
        private GridView ProyectosGridView;
        private GridColumn ProjectId;
        private GridColumn NombreProyecto;
        private GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit LicenciaTextEdit;
        private DevExpress.XtraEditors.SimpleButton SearchButton;
        /// <summary>
        /// Backing data for the grid and for saving. A file load gives it seven columns with Active
        /// at index 2, while a search gives six columns without Active; GenerarXML reads it by
        /// position, so the layout matters.
        /// </summary>
        private DataTable Proyecto = new DataTable();
        public bool valorChange;
        /// <summary>
        /// Becomes true once a saved config file is loaded and is never cleared here; it picks the
        /// column offsets in GenerarXML and turns on reselection of Active rows after the grid is
        /// filled.
        /// </summary>
        private bool overwrite = false;
        private DataTable Proyectos = new DataTable();
        private IContainer components = null;

        #endregion Private Atributes

        #region Constructor

        /// <summary>
        /// Builds the designer controls first, then hides the maximize and minimize boxes.
        /// </summary>
        public xANC740010()
        {
            InitializeComponent();
            MaximizeBox = false;
            MinimizeBox = false;
        }

        #endregion Constructor

        #region Events
        /// <summary>
        /// Subscribes the handler before anything fires, and creates the splash that BEGIN needs.
        /// It then runs LoadInitConfig on a new thread through CallBack.RunMethod and fires
        /// FINISHED once RunMethod returns, which restores the cursor and hides the splash.
        /// </summary>
        private void xANC740010_Load(object sender, EventArgs e)
        {
            this.Text = "Configuración Estatus de Proyectos";
            FormNameBarStaticItem.Caption = "xANC740010";
            CallBack = new PROCNASA.BackgroundTask.CLS_BackgroundCallBack();
            CallBack.GralCallBack += new EventHandler<PROCNASA.BackgroundTask.CLS_BackgroundResponse>(CallBack_GralCallBack);
            LoadingSplash = new CTRL_LoadingSplash(this, PROCNASA.Controls.CTRL_LoadingSplash.eLoadingType.CenterScreen, HorzAlignment.Default);
            CallBack.RunMethod(new Thread(() => this.LoadInitConfig()));
            CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });

        }
        /// <summary>
        /// Overwrites EmpresasProyectosConfig.xml in the working directory with the output of
        /// GenerarXML; this is the same path LoadInitConfig reads at startup.
        /// </summary>
        private void SaveButton_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string directorioActual = string.Format("{0}\\", Environment.CurrentDirectory);
            string valorDevuelve = GenerarXML();
            // Removes whitespace between tags, so the NewLine after the declaration and after each
            // Sucursal is dropped; for example "?>\r\n<Empresas>" becomes "?><Empresas>", and the
            // file ends up on one line.
            valorDevuelve = Regex.Replace(valorDevuelve, @">\s+<", "><");
            StreamWriter sw = new StreamWriter(System.IO.Path.Combine(directorioActual, "EmpresasProyectosConfig.xml"));
            sw.Write(valorDevuelve);
            sw.Close();
            MessageBox.Show("Datos Guardados", "Guardar", MessageBoxButtons.OK);
        }
        /// <summary>
        /// Shows the splash with "Buscando Proyectos", runs LoadProjectFromLORVAVEX on a new thread
        /// through CallBack.RunMethod, and fires FINISHED once RunMethod returns.
        /// </summary>
        private void SearchButton_Click(object sender, EventArgs e)
        {
            CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
            CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Buscando Proyectos" });
            CallBack.RunMethod(new Thread(() => this.LoadProjectFromLORVAVEX()));
            CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
        }
        /// <summary>
        /// Builds the config XML as text from the grid's current rows; the license comes from the
        /// text box, and each row becomes one Sucursal whose database names are looked up in
        /// Proyecto. Any exception returns an empty string, and FINISHED fires in finally on both
        /// paths to drop the splash raised at the start.
        /// </summary>
        public string GenerarXML()
        {
            StringBuilder sbXML;
            ColumnView viewPorductos;
            GridColumn guid;
            GridColumn producto;
            Int32 TotalItems;
            try
            {
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Guardando Configuracion" });

                sbXML = new StringBuilder();
                sbXML.AppendFormat("<?xml version=\"1.0\" encoding=\"UTF-8\"?>{0}", Environment.NewLine);
                sbXML.AppendFormat("<Empresas>{0}", Environment.NewLine);
                // A null EditValue throws on ToString here, which ends in the empty-string return.
                sbXML.AppendFormat("<Empresa Licencia=\"{0}\">", LicenciaTextEdit.EditValue.ToString());

                viewPorductos = ProyectosGridControl.MainView as ColumnView;
                guid = viewPorductos.Columns["ProjectId"];
                producto = viewPorductos.Columns["NombreProyecto"];

                // DataRowCount counts the view's data rows, so the indexes 0 to TotalItems-1 are
                // used directly as row handles below.
                TotalItems = viewPorductos.DataRowCount;
                if (TotalItems > 0)
                {
                    for (int i = 0; i < TotalItems; i++)
                    {
                        var idproyecto = viewPorductos.GetRowCellDisplayText(i, guid);
                        // Escape turns &, <, >, quotes and apostrophes into entities, so a name
                        // such as A&B stays valid inside the attribute.
                        String NombreProyecto = System.Security.SecurityElement.Escape(viewPorductos.GetRowCellDisplayText(i, producto));
                        // The match compares strings against the grid's display text. With no
                        // matching row the four values stay empty; with several matches the last
                        // one wins.
                        var selectData = Proyecto.AsEnumerable()
                                            .Where(fila => fila.Field<string>("ProjectId") == idproyecto);

                        string Base = String.Empty;

                        string Base_users = String.Empty;
                        string BaseLegal = String.Empty;
                        string ClaveProyecto = String.Empty;
                        foreach (var pro in selectData)
                        {
                            // The two layouts differ by one column. The six-column search table
                            // holds EBookBD, UserBD and EstuderBD at indexes 2 to 4, while in the
                            // seven-column file table Active sits at 2 and shifts them to 3 to 5.
                            // CveProyecto always takes index 0, the ProjectId column.
                            if (!overwrite)
                            {
                                Base = pro[2].ToString();
                                Base_users = pro[3].ToString();
                                BaseLegal = pro[4].ToString();
                                ClaveProyecto = pro[0].ToString();
                            }
                            else
                            {
                                Base = pro[3].ToString();
                                Base_users = pro[4].ToString();
                                BaseLegal = pro[5].ToString();
                                ClaveProyecto = pro[0].ToString();
                            }
                        }

                        // A checked row writes Active 1 and an unchecked row writes 0; the
                        // SHOWPROYECTOS handler reads this value back to reselect rows.
                        if (viewPorductos.IsRowSelected(i))
                        {
                            sbXML.AppendFormat("<Sucursal Id=\"{0}\" Proyecto=\"{1}\" Active=\"{2}\" EbookDatabase=\"{3}\" UserDatabase=\"{4}\" EstuderDatabase=\"{5}\" CveProyecto=\"{6}\" />{7}", idproyecto, NombreProyecto, "1", Base, Base_users, BaseLegal, ClaveProyecto, Environment.NewLine);
                        }
                        else
                        {
                            sbXML.AppendFormat("<Sucursal Id=\"{0}\" Proyecto=\"{1}\" Active=\"{2}\" EbookDatabase=\"{3}\" UserDatabase=\"{4}\" EstuderDatabase=\"{5}\" CveProyecto=\"{6}\" />{7}", idproyecto, NombreProyecto, "0", Base, Base_users, BaseLegal, ClaveProyecto, Environment.NewLine);
                        }
                    }
                }
                // These formats have no placeholder, so the NewLine argument is ignored and
                // nothing follows the closing tags.
                sbXML.AppendFormat("</Empresa>", Environment.NewLine);
                sbXML.AppendFormat("</Empresas>", Environment.NewLine);
                return sbXML.ToString();
            }
            catch
            {
                return String.Empty;
            }
            finally
            {
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
        }
        /// <summary>
        /// Runs on the worker thread started from Load. When the file is missing it does nothing,
        /// so no BEGIN fires and only the Load handler's FINISHED runs. Otherwise it parses every
        /// Sucursal into Proyecto, sends the license back through GETLICENCIA and passes the table
        /// on through FillTable.
        /// </summary>
        public void LoadInitConfig()
        {
            #region Cargar informacion Grid de Proyectos de XML

            string directorioActual = string.Format("{0}\\", Environment.CurrentDirectory);
            
            directorioActual = System.IO.Path.Combine(directorioActual, "EmpresasProyectosConfig.xml");
            if (File.Exists(directorioActual) && directorioActual.ToUpper().Contains(".XML"))
            {
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "BEGIN" });
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SHOWSPLASH", MssgGral = "Espere", MssgDet = "Cargando Configuracion Inicial" });
                // Marks the rows as coming from the file, which switches GenerarXML to the
                // seven-column offsets and turns on reselection.
                overwrite = true;
                string filedata = File.ReadAllText(directorioActual);
                XDocument doc = XDocument.Parse(filedata);

                // Casting a missing XAttribute to string yields null rather than throwing, so
                // absent attributes become null cells.
                var listas = doc.Root.Descendants("Sucursal").Select(f => new
                {
                    Id = (string)f.Attribute("Id"),
                    Proyecto = (string)f.Attribute("Proyecto"),
                    Active = (string)f.Attribute("Active"),
                    CveProyecto = (string)f.Attribute("CveProyecto"),
                    EstuderDatabase = (string)f.Attribute("EstuderDatabase"),
                    UserDatabase = (string)f.Attribute("UserDatabase"),
                    EbookDatabase = (string)f.Attribute("EbookDatabase")
                });

                var datos = doc.Root.Descendants("Empresa").Select(f => new
                {
                    license = (string)f.Attribute("Licencia")
                });

                // With several Empresa elements the last Licencia wins; with none, the text box
                // receives an empty string.
                String licencia = "";
                foreach (var dato in datos)
                {
                    licencia = dato.license;
                }
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "GETLICENCIA", Obj = licencia });

                // The columns are added to the existing table, so Proyecto must still be empty of
                // columns; adding a name a second time throws DuplicateNameException.
                Proyecto.Columns.Add("ProjectId");
                Proyecto.Columns.Add("NombreProyecto");
                Proyecto.Columns.Add("Active");
                Proyecto.Columns.Add("EBookBD");
                Proyecto.Columns.Add("UserBD");
                Proyecto.Columns.Add("EstuderBD");
                Proyecto.Columns.Add("ClaveProyecto");

                foreach (var item in listas)
                {
                    var NewRow = Proyecto.NewRow();
                    NewRow["ProjectId"] = item.Id;
                    NewRow["NombreProyecto"] = item.Proyecto;
                    NewRow["Active"] = item.Active;
                    NewRow["EBookBD"] = item.EbookDatabase;
                    NewRow["UserBD"] = item.UserDatabase;
                    NewRow["EstuderBD"] = item.EstuderDatabase;
                    NewRow["ClaveProyecto"] = item.Proyecto;
                    Proyecto.Rows.Add(NewRow);
                }
                FillTable(this.Proyecto); 
            }
            #endregion
        }
        /// <summary>
        /// Hands the grid a copy without column 2, which is Active in the file layout, so no Active
        /// column is shown while Proyecto keeps it for reselection. Changes made through the grid
        /// touch only the copy.
        /// </summary>
        public void FillTable(DataTable Proyecto)
        {
            DataTable dtClone = Proyecto.Copy();
            dtClone.TableName = "Temporal";
            dtClone.Columns.Remove(dtClone.Columns[2]);
            CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SHOWPROYECTOS", Obj = dtClone });
        }
        /// <summary>
        /// Replaces Proyecto with a six-column table filled from GetProjects for the typed license
        /// and sends it to the grid through SHOWPROYECTOS; the previous table is held in anterior
        /// so it can be restored.
        /// </summary>
        public void LoadProjectFromLORVAVEX()
        {
            List<CLS_ProjectInfo> configuration = new List<CLS_ProjectInfo>();
            CLS_LicenseServiceProxy objLicence = new CLS_LicenseServiceProxy();
            objLicence.ActiveService = CLS_LicenseServiceProxy.eActiveService.Real;

            DataTable anterior = Proyecto;
            Proyecto = new DataTable();
            Proyecto.Columns.Add("ProjectId");
            Proyecto.Columns.Add("NombreProyecto");
            Proyecto.Columns.Add("EBookBD");
            Proyecto.Columns.Add("UserBD");
            Proyecto.Columns.Add("EstuderBD");
            Proyecto.Columns.Add("ClaveProyecto");

            configuration = objLicence.GetProjects(LicenciaTextEdit.Text);
            // A null or empty result keeps the grid's previous data and its table, and only shows
            // the message.
            if (configuration != null && configuration.Count > 0)
            {
                foreach (var item in configuration)
                {
                    // Positions 0 to 5 follow the column order added above, which is the layout
                    // GenerarXML reads when overwrite is false.
                    DataRow row = Proyecto.NewRow();
                    row[0] = item.Id;
                    row[1] = item.ConfigurationName;
                    row[2] = item.EbookDatabase;
                    row[3] = item.PasswordDatabase;
                    row[4] = item.EstuderDatabase;
                    row[5] = item.ProjectKey;                    
                    Proyecto.Rows.Add(row);
                }
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SHOWPROYECTOS", Obj = Proyecto});
            }
            else
            {
                Proyecto = anterior;
                MessageBox.Show("Esta Licencia no es correcta");
            }
        }
        /// <summary>
        /// Binds the table and fits the column widths. A binding error is reported through ERROR,
        /// and FINISHED fires in finally either way to hide the splash.
        /// </summary>
        private void ShowProjects(DataTable dt)
        {
            try
            {
                try
                {
                    ProyectosGridControl.DataSource = dt;
                    ProyectosGridView.BestFitColumns();
                }
                catch (Exception ex)
                {
                    CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "ERROR", MssgError = String.Format("MostrarFormulario: {0}", ex.Message) });
                }
            }
            finally
            {
                CallBack.FireEvent(new LORVAVEX.PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
            }
        }
        #endregion Events
        #region TreadCallBack
        /// <summary>
        /// Dispatches on StepCustom and ignores unknown codes; any exception is shown in a
        /// Stop-icon box instead of reaching the code that fired the event.
        /// </summary>
        void CallBack_GralCallBack(object sender, PROCNASA.BackgroundTask.CLS_BackgroundResponse e)
        {
            try
            {
                switch (e.Response.StepCustom)
                {
                    case "BEGIN":
                        // bEnableEvents is cleared while work runs and set again by ERROR and
                        // FINISHED.
                        this.bEnableEvents = false;
                        this.Cursor = Cursors.WaitCursor;
                        this.LoadingSplash.Show();
                        break;

                    case "SHOWSPLASH":
                        this.LoadingSplash.SetCaption(e.Response.MssgGral);
                        this.LoadingSplash.SetDescription(e.Response.MssgDet);
                        break;
                    case "GETLICENCIA":
                        string licencia = (string)e.Response.Obj;
                        LicenciaTextEdit.EditValue = licencia;

                        break;
                    case "SHOWPROYECTOS":
                        DataTable data = (DataTable)e.Response.Obj;
                        ShowProjects(data);

                        // Runs only after a file load. It walks Proyecto in row order and selects
                        // grid row n when table row n has Active 1, so it depends on the grid
                        // showing rows in table order. Convert.ToInt16 throws on an empty or
                        // non-numeric Active, and that lands in the catch below.
                        if (overwrite)
                        {
                            int rowHandle = 0;
                            foreach (DataRow row in Proyecto.Rows)
                            {
                                Int16 active = Convert.ToInt16(row["Active"].ToString());
                                if (active == 1)
                                {
                                    ProyectosGridView.SelectRow(rowHandle);
                                
                                }
                                rowHandle++;
                            }
                        }

                        break;

                    case "ERROR":
                        bEnableEvents = true;
                        LoadingSplash.Hide();
                        MessageBox.Show(e.Response.MssgError, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                    case "FINISHED":
                        bEnableEvents = true;
                        this.Cursor = Cursors.Default;
                        LoadingSplash.Hide();
                        // A message box appears only when FINISHED carries MssgGral; none of the
                        // FINISHED events fired in this form set it.
                        if (!String.IsNullOrWhiteSpace(e.Response.MssgGral))
                            MessageBox.Show(e.Response.MssgGral, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;

                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("CallBack_GralCallBack: {0}", ex.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }
        #endregion TreadCallBack

        #region Designer

        /// <summary>
        /// Disposes the designer's components container, then lets the base form release everything
        /// else.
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
        /// Lays out a top panel with the license box and the Buscar button; the box is masked to
        /// four dash-separated groups of four digits or capitals, such as AB12-CD34-EF56-GH78.
        /// Below it, the grid shows ProjectId and NombreProyecto with checkbox multi-select, which
        /// GenerarXML reads and the SHOWPROYECTOS handler sets. The ribbon's Guardar button is
        /// wired to SaveButton_ItemClick.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(xANC740010));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.SaveButton = new DevExpress.XtraBars.BarButtonItem();
            this.cachedVentas_Producto_80_20_011 = new Core.Resources.CachedVentas_Producto_80_20_01();
            this.SearchButton = new DevExpress.XtraEditors.SimpleButton();
            this.LicenciaTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ProyectosGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new GridView();
            this.ProyectosGridView = new GridView();
            this.ProjectId = new GridColumn();
            this.NombreProyecto = new GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            ((ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.LicenciaTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.ProyectosGridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView1)).BeginInit();
            ((ISupportInitialize)(this.ProyectosGridView)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new BarItem[] {
            this.SaveButton});
            this.RibbonControl.MaxItemId = 11;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.Size = new Size(492, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.panelControl1);
            this.ClientPanel.Location = new Point(0, 130);
            this.ClientPanel.Size = new Size(492, 427);
            // 
            // GeneralSmallImageCollection
            // 
            this.GeneralSmallImageCollection.ImageStream = ((ImageCollectionStreamer)(resources.GetObject("GeneralSmallImageCollection.ImageStream")));
            this.GeneralSmallImageCollection.Images.SetKeyName(0, "exit_24_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(1, "user_32.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(2, "win_32_hot.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(3, "Help.png");
            this.GeneralSmallImageCollection.Images.SetKeyName(4, "1412975925_Revert.png");
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.panelControl3);
            this.panelControl1.Controls.Add(this.panelControl2);
            this.panelControl1.Dock = DockStyle.Fill;
            this.panelControl1.Location = new Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new Size(492, 427);
            this.panelControl1.TabIndex = 0;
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
            this.ribbonPageGroup1.ItemLinks.Add(this.SaveButton);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Opciones";
            // 
            // SaveButton
            // 
            this.SaveButton.Caption = "Guardar";
            this.SaveButton.Id = 9;
            this.SaveButton.ImageOptions.Image = Properties.Resources.Save_icon;
            this.SaveButton.ImageOptions.LargeImage = Properties.Resources.Save_icon;
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.ItemClick += new ItemClickEventHandler(this.SaveButton_ItemClick);
            // 
            // SearchButton
            // 
            this.SearchButton.Location = new Point(310, 23);
            this.SearchButton.Name = "SearchButton";
            this.SearchButton.Size = new Size(75, 23);
            this.SearchButton.TabIndex = 2;
            this.SearchButton.Text = "Buscar";
            this.SearchButton.Click += new EventHandler(this.SearchButton_Click);
            // 
            // LicenciaTextEdit
            // 
            this.LicenciaTextEdit.Location = new Point(127, 25);
            this.LicenciaTextEdit.MenuManager = this.RibbonControl;
            this.LicenciaTextEdit.Name = "LicenciaTextEdit";
            this.LicenciaTextEdit.Properties.Mask.EditMask = "[0-9A-Z]{4}-[0-9A-Z]{4}-[0-9A-Z]{4}-[0-9A-Z]{4}";
            this.LicenciaTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.LicenciaTextEdit.Size = new Size(177, 20);
            this.LicenciaTextEdit.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = Color.Red;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new Point(65, 26);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(56, 16);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Licencia:";
            // 
            // ProyectosGridControl
            // 
            this.ProyectosGridControl.Dock = DockStyle.Fill;
            this.ProyectosGridControl.Location = new Point(2, 2);
            this.ProyectosGridControl.MainView = this.ProyectosGridView;
            this.ProyectosGridControl.MenuManager = this.RibbonControl;
            this.ProyectosGridControl.Name = "ProyectosGridControl";
            this.ProyectosGridControl.Size = new Size(484, 338);
            this.ProyectosGridControl.TabIndex = 3;
            this.ProyectosGridControl.ViewCollection.AddRange(new BaseView[] {
            this.ProyectosGridView,
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.ProyectosGridControl;
            this.gridView1.Name = "gridView1";
            // 
            // ProyectosGridView
            // 
            this.ProyectosGridView.Columns.AddRange(new GridColumn[] {
            this.ProjectId,
            this.NombreProyecto});
            this.ProyectosGridView.GridControl = this.ProyectosGridControl;
            this.ProyectosGridView.Name = "ProyectosGridView";
            this.ProyectosGridView.OptionsSelection.MultiSelect = true;
            this.ProyectosGridView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            // 
            // ProjectId
            // 
            this.ProjectId.Caption = "Id Proyecto";
            this.ProjectId.FieldName = "ProjectId";
            this.ProjectId.Name = "ProjectId";
            this.ProjectId.Visible = true;
            this.ProjectId.VisibleIndex = 1;
            this.ProjectId.Width = 69;
            // 
            // NombreProyecto
            // 
            this.NombreProyecto.Caption = "Nombre Del Proyecto";
            this.NombreProyecto.FieldName = "NombreProyecto";
            this.NombreProyecto.Name = "NombreProyecto";
            this.NombreProyecto.Visible = true;
            this.NombreProyecto.VisibleIndex = 2;
            this.NombreProyecto.Width = 232;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelControl1);
            this.panelControl2.Controls.Add(this.LicenciaTextEdit);
            this.panelControl2.Controls.Add(this.SearchButton);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new Point(2, 2);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new Size(488, 74);
            this.panelControl2.TabIndex = 4;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.ProyectosGridControl);
            this.panelControl3.Dock = DockStyle.Bottom;
            this.panelControl3.Location = new Point(2, 83);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new Size(488, 342);
            this.panelControl3.TabIndex = 5;
            // 
            // xANC740010
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(492, 588);
            this.Name = "xANC740010";
            this.Text = "xANC740010";
            this.Load += new EventHandler(this.xANC740010_Load);
            ((ISupportInitialize)(this.RibbonControl)).EndInit();
            ((ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.LicenciaTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.ProyectosGridControl)).EndInit();
            ((ISupportInitialize)(this.gridView1)).EndInit();
            ((ISupportInitialize)(this.ProyectosGridView)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Designer
    }
}
