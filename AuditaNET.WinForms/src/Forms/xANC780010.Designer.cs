namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    partial class xANC780010
    {
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANC780010));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.VerXMLBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerFormatobarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DescargarXMLbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DescargarPDFBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ExportarExcelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.LimpiarFiltros = new DevExpress.XtraBars.BarButtonItem();
            this.DetenerBusquedaBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DescarmarBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.searchFilters1 = new LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls.SearchFilters();
            this.BuscarDropDownButton = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.BuscaryExportarXMLBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.BuscaryExportarPDFbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.BuscaryExportarEXCELbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.SearchSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.ctrL_Paginacion1 = new LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls.CTRL_Paginacion();
            this.TotalRowsComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ctrL_GeneralAgrupaciones1 = new CTRL_GeneralAgrupaciones();
            this.ComprobantesGridControl = new DevExpress.XtraGrid.GridControl();
            this.ComprobantesGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ORIGENgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TIPOCOMPROBANTEgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NUM_DOCGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SerieSATgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FolioGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCEmisorSATGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCReceptorSATgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialEmisorSATgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialReceptorSATgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UUIDgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaFacturaciongridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaTimbradoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MonedaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MetodoDePagoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalMXNGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VersionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IDPDFGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AgrupacionIDGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            this.splitterItem1 = new DevExpress.XtraLayout.SplitterItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.simpleLabelItem1 = new DevExpress.XtraLayout.SimpleLabelItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.splitterItem2 = new DevExpress.XtraLayout.SplitterItem();
            this.ExpandbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.Largeimage = new DevExpress.Utils.ImageCollection(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TotalRowsComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComprobantesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComprobantesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Largeimage)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.VerXMLBarButtonItem,
            this.VerFormatobarButtonItem,
            this.DescargarXMLbarButtonItem,
            this.DescargarPDFBarButtonItem,
            this.ExportarExcelBarButtonItem,
            this.LimpiarFiltros,
            this.DetenerBusquedaBarButtonItem,
            this.DescarmarBarButtonItem,
            this.BuscaryExportarXMLBarButtonItem,
            this.BuscaryExportarPDFbarButtonItem,
            this.BuscaryExportarEXCELbarButtonItem});
            this.RibbonControl.LargeImages = this.Largeimage;
            this.RibbonControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.RibbonControl.MaxItemId = 22;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.Edit.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(1211, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 130);
            this.ClientPanel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ClientPanel.Size = new System.Drawing.Size(1211, 513);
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
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3,
            this.ribbonPageGroup4});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Opciones";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.VerXMLBarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.VerFormatobarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Visores";
            // 
            // VerXMLBarButtonItem
            // 
            this.VerXMLBarButtonItem.Caption = "Ver XML";
            this.VerXMLBarButtonItem.Id = 11;
            this.VerXMLBarButtonItem.ImageOptions.LargeImageIndex = 0;
            this.VerXMLBarButtonItem.Name = "VerXMLBarButtonItem";
            this.VerXMLBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerXMLBarButtonItem_ItemClick);
            // 
            // VerFormatobarButtonItem
            // 
            this.VerFormatobarButtonItem.Caption = "Ver Formato";
            this.VerFormatobarButtonItem.Id = 12;
            this.VerFormatobarButtonItem.ImageOptions.LargeImageIndex = 9;
            this.VerFormatobarButtonItem.Name = "VerFormatobarButtonItem";
            this.VerFormatobarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerFormatobarButtonItem_ItemClick);
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.DescargarXMLbarButtonItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.DescargarPDFBarButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Descargas";
            // 
            // DescargarXMLbarButtonItem
            // 
            this.DescargarXMLbarButtonItem.Caption = "Descargar XML";
            this.DescargarXMLbarButtonItem.Id = 13;
            this.DescargarXMLbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("DescargarXMLbarButtonItem.ImageOptions.Image")));
            this.DescargarXMLbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("DescargarXMLbarButtonItem.ImageOptions.LargeImage")));
            this.DescargarXMLbarButtonItem.Name = "DescargarXMLbarButtonItem";
            this.DescargarXMLbarButtonItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.DescargarXMLbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DescargarXMLbarButtonItem_ItemClick);
            // 
            // DescargarPDFBarButtonItem
            // 
            this.DescargarPDFBarButtonItem.Caption = "Descargar PDF";
            this.DescargarPDFBarButtonItem.Id = 14;
            this.DescargarPDFBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("DescargarPDFBarButtonItem.ImageOptions.Image")));
            this.DescargarPDFBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("DescargarPDFBarButtonItem.ImageOptions.LargeImage")));
            this.DescargarPDFBarButtonItem.Name = "DescargarPDFBarButtonItem";
            this.DescargarPDFBarButtonItem.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.SmallWithText));
            this.DescargarPDFBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DescargarPDFBarButtonItem_ItemClick);
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.ExportarExcelBarButtonItem);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "Opciones Grid";
            // 
            // ExportarExcelBarButtonItem
            // 
            this.ExportarExcelBarButtonItem.Caption = "Exportar EXCEL";
            this.ExportarExcelBarButtonItem.Id = 15;
            this.ExportarExcelBarButtonItem.ImageOptions.LargeImageIndex = 2;
            this.ExportarExcelBarButtonItem.Name = "ExportarExcelBarButtonItem";
            this.ExportarExcelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportarExcelBarButtonItem_ItemClick);
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.LimpiarFiltros);
            this.ribbonPageGroup4.ItemLinks.Add(this.DetenerBusquedaBarButtonItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.DescarmarBarButtonItem);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "Opciones";
            // 
            // LimpiarFiltros
            // 
            this.LimpiarFiltros.Caption = "Limpiar Filtros";
            this.LimpiarFiltros.Id = 16;
            this.LimpiarFiltros.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("LimpiarFiltros.ImageOptions.SvgImage")));
            this.LimpiarFiltros.Name = "LimpiarFiltros";
            this.LimpiarFiltros.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.LimpiarFiltros_ItemClick);
            // 
            // DetenerBusquedaBarButtonItem
            // 
            this.DetenerBusquedaBarButtonItem.Caption = "Detener búsqueda";
            this.DetenerBusquedaBarButtonItem.Id = 17;
            this.DetenerBusquedaBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("DetenerBusquedaBarButtonItem.ImageOptions.SvgImage")));
            this.DetenerBusquedaBarButtonItem.Name = "DetenerBusquedaBarButtonItem";
            this.DetenerBusquedaBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DetenerBusquedaBarButtonItem_ItemClick);
            // 
            // DescarmarBarButtonItem
            // 
            this.DescarmarBarButtonItem.Caption = "Desmarcar todo";
            this.DescarmarBarButtonItem.Id = 18;
            this.DescarmarBarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("DescarmarBarButtonItem.ImageOptions.SvgImage")));
            this.DescarmarBarButtonItem.Name = "DescarmarBarButtonItem";
            this.DescarmarBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DescarmarBarButtonItem_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "Expandir";
            this.barButtonItem1.Id = 10;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // searchFilters1
            // 
            this.searchFilters1.Location = new System.Drawing.Point(2, 2);
            this.searchFilters1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.searchFilters1.Name = "searchFilters1";
            this.searchFilters1.Size = new System.Drawing.Size(1092, 78);
            this.searchFilters1.TabIndex = 0;
            this.searchFilters1.UUIDLookUpEditAutoSuggest += new System.EventHandler<DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventArgs>(this.searchFilters1_UUIDLookUpEditAutoSuggest);
            this.searchFilters1.RFCReceptorLookUpEditAutoSuggest += new System.EventHandler<DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventArgs>(this.searchFilters1_RFCReceptorLookUpEditAutoSuggest);
            this.searchFilters1.RFCEmisorLookUpEditAutoSuggest += new System.EventHandler<DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventArgs>(this.searchFilters1_RFCEmisorLookUpEditAutoSuggest);
            this.searchFilters1.SerieLookUpEditAutoSuggest += new System.EventHandler<DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventArgs>(this.searchFilters1_SerieLookUpEditAutoSuggest);
            this.searchFilters1.FolioLookUpEditAutoSuggest += new System.EventHandler<DevExpress.XtraEditors.Controls.LookUpEditAutoSuggestEventArgs>(this.searchFilters1_FolioLookUpEditAutoSuggest);
            // 
            // BuscarDropDownButton
            // 
            this.BuscarDropDownButton.DropDownControl = this.popupMenu1;
            this.BuscarDropDownButton.Location = new System.Drawing.Point(1098, 5);
            this.BuscarDropDownButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.BuscarDropDownButton.MenuManager = this.RibbonControl;
            this.BuscarDropDownButton.Name = "BuscarDropDownButton";
            this.RibbonControl.SetPopupContextMenu(this.BuscarDropDownButton, this.popupMenu1);
            this.BuscarDropDownButton.Size = new System.Drawing.Size(85, 22);
            this.BuscarDropDownButton.StyleController = this.layoutControl1;
            this.BuscarDropDownButton.TabIndex = 3;
            this.BuscarDropDownButton.Text = "Buscar";
            this.BuscarDropDownButton.Click += new System.EventHandler(this.BuscarDropDownButton_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.BuscaryExportarXMLBarButtonItem);
            this.popupMenu1.ItemLinks.Add(this.BuscaryExportarPDFbarButtonItem);
            this.popupMenu1.ItemLinks.Add(this.BuscaryExportarEXCELbarButtonItem);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.RibbonControl;
            // 
            // BuscaryExportarXMLBarButtonItem
            // 
            this.BuscaryExportarXMLBarButtonItem.Caption = "Buscar y Exportar XML";
            this.BuscaryExportarXMLBarButtonItem.Id = 19;
            this.BuscaryExportarXMLBarButtonItem.ItemInMenuAppearance.Disabled.BackColor = System.Drawing.Color.Blue;
            this.BuscaryExportarXMLBarButtonItem.ItemInMenuAppearance.Disabled.Options.UseBackColor = true;
            this.BuscaryExportarXMLBarButtonItem.Name = "BuscaryExportarXMLBarButtonItem";
            this.BuscaryExportarXMLBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BuscaryExportarXMLBarButtonItem_ItemClick);
            // 
            // BuscaryExportarPDFbarButtonItem
            // 
            this.BuscaryExportarPDFbarButtonItem.Caption = "Buscar y Exportar PDF";
            this.BuscaryExportarPDFbarButtonItem.Id = 20;
            this.BuscaryExportarPDFbarButtonItem.Name = "BuscaryExportarPDFbarButtonItem";
            this.BuscaryExportarPDFbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BuscaryExportarPDFbarButtonItem_ItemClick);
            // 
            // BuscaryExportarEXCELbarButtonItem
            // 
            this.BuscaryExportarEXCELbarButtonItem.Caption = "Buscar y Exportar EXCEL";
            this.BuscaryExportarEXCELbarButtonItem.Id = 21;
            this.BuscaryExportarEXCELbarButtonItem.Name = "BuscaryExportarEXCELbarButtonItem";
            this.BuscaryExportarEXCELbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BuscaryExportarEXCELbarButtonItem_ItemClick);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.BuscarDropDownButton);
            this.layoutControl1.Controls.Add(this.searchFilters1);
            this.layoutControl1.Controls.Add(this.SearchSimpleButton);
            this.layoutControl1.Controls.Add(this.ctrL_Paginacion1);
            this.layoutControl1.Controls.Add(this.TotalRowsComboBoxEdit);
            this.layoutControl1.Controls.Add(this.ctrL_GeneralAgrupaciones1);
            this.layoutControl1.Controls.Add(this.ComprobantesGridControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1116, 211, 650, 400);
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(1211, 513);
            this.layoutControl1.TabIndex = 3;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // SearchSimpleButton
            // 
            this.SearchSimpleButton.Location = new System.Drawing.Point(1098, 31);
            this.SearchSimpleButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.SearchSimpleButton.Name = "SearchSimpleButton";
            this.SearchSimpleButton.Size = new System.Drawing.Size(85, 22);
            this.SearchSimpleButton.StyleController = this.layoutControl1;
            this.SearchSimpleButton.TabIndex = 1;
            this.SearchSimpleButton.Text = "Buscar";
            this.SearchSimpleButton.Visible = false;
            this.SearchSimpleButton.Click += new System.EventHandler(this.SearchSimpleButton_Click);
            // 
            // ctrL_Paginacion1
            // 
            this.ctrL_Paginacion1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.ctrL_Paginacion1.Location = new System.Drawing.Point(847, 488);
            this.ctrL_Paginacion1.Margin = new System.Windows.Forms.Padding(0);
            this.ctrL_Paginacion1.Name = "ctrL_Paginacion1";
            this.ctrL_Paginacion1.Size = new System.Drawing.Size(210, 23);
            this.ctrL_Paginacion1.TabIndex = 0;
            this.ctrL_Paginacion1.PageChanged += new System.EventHandler<int>(this.ctrL_Paginacion1_PaginarChanged);
            // 
            // TotalRowsComboBoxEdit
            // 
            this.TotalRowsComboBoxEdit.Location = new System.Drawing.Point(544, 488);
            this.TotalRowsComboBoxEdit.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TotalRowsComboBoxEdit.MenuManager = this.RibbonControl;
            this.TotalRowsComboBoxEdit.Name = "TotalRowsComboBoxEdit";
            this.TotalRowsComboBoxEdit.Properties.AutoComplete = false;
            this.TotalRowsComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.TotalRowsComboBoxEdit.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.TotalRowsComboBoxEdit.Properties.Items.AddRange(new object[] {
            "10,000",
            "50,000",
            "75,000",
            "100,000"});
            this.TotalRowsComboBoxEdit.Size = new System.Drawing.Size(79, 20);
            this.TotalRowsComboBoxEdit.StyleController = this.layoutControl1;
            this.TotalRowsComboBoxEdit.TabIndex = 2;
            // 
            // ctrL_GeneralAgrupaciones1
            // 
            this.ctrL_GeneralAgrupaciones1.AgrupacionIdList = null;
            this.ctrL_GeneralAgrupaciones1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.ctrL_GeneralAgrupaciones1.EstatusList = null;
            this.ctrL_GeneralAgrupaciones1.FieldEstatusVisible = true;
            this.ctrL_GeneralAgrupaciones1.IsCancelledVisible = false;
            this.ctrL_GeneralAgrupaciones1.IsResumenAnual = false;
            this.ctrL_GeneralAgrupaciones1.Location = new System.Drawing.Point(2, 89);
            this.ctrL_GeneralAgrupaciones1.Name = "ctrL_GeneralAgrupaciones1";
            this.ctrL_GeneralAgrupaciones1.Size = new System.Drawing.Size(481, 422);
            this.ctrL_GeneralAgrupaciones1.TabIndex = 2;
            this.ctrL_GeneralAgrupaciones1.FocuserRowChanged += new CTRL_GeneralAgrupaciones.FocuserRowChangedEventHandler(this.ctrL_GeneralAgrupaciones1_FocuserRowChanged);
            // 
            // ComprobantesGridControl
            // 
            // 
            // ComprobantesGridControl.EmbeddedNavigator
            // 
            this.ComprobantesGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            gridLevelNode1.RelationName = "Level1";
            this.ComprobantesGridControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.ComprobantesGridControl.Location = new System.Drawing.Point(492, 89);
            this.ComprobantesGridControl.MainView = this.ComprobantesGridView;
            this.ComprobantesGridControl.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ComprobantesGridControl.MenuManager = this.RibbonControl;
            this.ComprobantesGridControl.Name = "ComprobantesGridControl";
            this.ComprobantesGridControl.Size = new System.Drawing.Size(717, 395);
            this.ComprobantesGridControl.TabIndex = 0;
            this.ComprobantesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ComprobantesGridView});
            // 
            // ComprobantesGridView
            // 
            this.ComprobantesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.ORIGENgridColumn,
            this.TIPOCOMPROBANTEgridColumn,
            this.NUM_DOCGridColumn,
            this.SerieSATgridColumn,
            this.FolioGridColumn,
            this.RFCEmisorSATGridColumn,
            this.RFCReceptorSATgridColumn,
            this.RazonSocialEmisorSATgridColumn,
            this.RazonSocialReceptorSATgridColumn,
            this.UUIDgridColumn,
            this.TotalgridColumn,
            this.FechaFacturaciongridColumn,
            this.FechaTimbradoGridColumn,
            this.MonedaGridColumn,
            this.MetodoDePagoGridColumn,
            this.TotalMXNGridColumn,
            this.VersionGridColumn,
            this.IDPDFGridColumn,
            this.AgrupacionIDGridColumn,
            this.EstatusgridColumn});
            this.ComprobantesGridView.GridControl = this.ComprobantesGridControl;
            this.ComprobantesGridView.GroupCount = 2;
            this.ComprobantesGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalMXN", this.TotalMXNGridColumn, "{0:C}"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ID", this.NUM_DOCGridColumn, "{0}")});
            this.ComprobantesGridView.Name = "ComprobantesGridView";
            this.ComprobantesGridView.OptionsBehavior.Editable = false;
            this.ComprobantesGridView.OptionsBehavior.ReadOnly = true;
            this.ComprobantesGridView.OptionsSelection.CheckBoxSelectorColumnWidth = 15;
            this.ComprobantesGridView.OptionsSelection.MultiSelect = true;
            this.ComprobantesGridView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            this.ComprobantesGridView.OptionsSelection.ShowCheckBoxSelectorInGroupRow = DevExpress.Utils.DefaultBoolean.True;
            this.ComprobantesGridView.OptionsView.ColumnAutoWidth = false;
            this.ComprobantesGridView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.ComprobantesGridView.OptionsView.ShowFooter = true;
            this.ComprobantesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.ORIGENgridColumn, DevExpress.Data.ColumnSortOrder.Ascending),
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.TIPOCOMPROBANTEgridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.ComprobantesGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.ComprobantesGridView_RowCellClick);
            this.ComprobantesGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.ComprobantesGridView_RowStyle);
            this.ComprobantesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.ComprobantesGridView_SelectionChanged);
            // 
            // ORIGENgridColumn
            // 
            this.ORIGENgridColumn.Caption = "Origen";
            this.ORIGENgridColumn.FieldName = "Origen";
            this.ORIGENgridColumn.Name = "ORIGENgridColumn";
            this.ORIGENgridColumn.Visible = true;
            this.ORIGENgridColumn.VisibleIndex = 1;
            // 
            // TIPOCOMPROBANTEgridColumn
            // 
            this.TIPOCOMPROBANTEgridColumn.Caption = "Tipo de Comprobante";
            this.TIPOCOMPROBANTEgridColumn.FieldName = "TipoComprobante";
            this.TIPOCOMPROBANTEgridColumn.Name = "TIPOCOMPROBANTEgridColumn";
            this.TIPOCOMPROBANTEgridColumn.Visible = true;
            this.TIPOCOMPROBANTEgridColumn.VisibleIndex = 13;
            // 
            // NUM_DOCGridColumn
            // 
            this.NUM_DOCGridColumn.Caption = "ID";
            this.NUM_DOCGridColumn.FieldName = "NUM_DOC";
            this.NUM_DOCGridColumn.MinWidth = 21;
            this.NUM_DOCGridColumn.Name = "NUM_DOCGridColumn";
            this.NUM_DOCGridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "NUM_DOC", "{0}")});
            this.NUM_DOCGridColumn.Width = 81;
            // 
            // SerieSATgridColumn
            // 
            this.SerieSATgridColumn.Caption = "Serie";
            this.SerieSATgridColumn.FieldName = "Serie";
            this.SerieSATgridColumn.MinWidth = 21;
            this.SerieSATgridColumn.Name = "SerieSATgridColumn";
            this.SerieSATgridColumn.Visible = true;
            this.SerieSATgridColumn.VisibleIndex = 1;
            this.SerieSATgridColumn.Width = 81;
            // 
            // FolioGridColumn
            // 
            this.FolioGridColumn.Caption = "Folio";
            this.FolioGridColumn.FieldName = "Folio";
            this.FolioGridColumn.MinWidth = 21;
            this.FolioGridColumn.Name = "FolioGridColumn";
            this.FolioGridColumn.Visible = true;
            this.FolioGridColumn.VisibleIndex = 2;
            this.FolioGridColumn.Width = 81;
            // 
            // RFCEmisorSATGridColumn
            // 
            this.RFCEmisorSATGridColumn.Caption = "RFC Emisor";
            this.RFCEmisorSATGridColumn.FieldName = "RFCEmisor";
            this.RFCEmisorSATGridColumn.MinWidth = 21;
            this.RFCEmisorSATGridColumn.Name = "RFCEmisorSATGridColumn";
            this.RFCEmisorSATGridColumn.Visible = true;
            this.RFCEmisorSATGridColumn.VisibleIndex = 3;
            this.RFCEmisorSATGridColumn.Width = 81;
            // 
            // RFCReceptorSATgridColumn
            // 
            this.RFCReceptorSATgridColumn.Caption = "RFC Receptor";
            this.RFCReceptorSATgridColumn.FieldName = "RFCReceptor";
            this.RFCReceptorSATgridColumn.MinWidth = 21;
            this.RFCReceptorSATgridColumn.Name = "RFCReceptorSATgridColumn";
            this.RFCReceptorSATgridColumn.Visible = true;
            this.RFCReceptorSATgridColumn.VisibleIndex = 5;
            this.RFCReceptorSATgridColumn.Width = 81;
            // 
            // RazonSocialEmisorSATgridColumn
            // 
            this.RazonSocialEmisorSATgridColumn.Caption = "Razón Social del Emisor";
            this.RazonSocialEmisorSATgridColumn.FieldName = "RazonSocialEmisor";
            this.RazonSocialEmisorSATgridColumn.MinWidth = 21;
            this.RazonSocialEmisorSATgridColumn.Name = "RazonSocialEmisorSATgridColumn";
            this.RazonSocialEmisorSATgridColumn.Visible = true;
            this.RazonSocialEmisorSATgridColumn.VisibleIndex = 4;
            this.RazonSocialEmisorSATgridColumn.Width = 133;
            // 
            // RazonSocialReceptorSATgridColumn
            // 
            this.RazonSocialReceptorSATgridColumn.Caption = "Razón Social del Receptor";
            this.RazonSocialReceptorSATgridColumn.FieldName = "RazonSocialReceptor";
            this.RazonSocialReceptorSATgridColumn.MinWidth = 21;
            this.RazonSocialReceptorSATgridColumn.Name = "RazonSocialReceptorSATgridColumn";
            this.RazonSocialReceptorSATgridColumn.Visible = true;
            this.RazonSocialReceptorSATgridColumn.VisibleIndex = 6;
            this.RazonSocialReceptorSATgridColumn.Width = 144;
            // 
            // UUIDgridColumn
            // 
            this.UUIDgridColumn.Caption = "UUID";
            this.UUIDgridColumn.FieldName = "UUID";
            this.UUIDgridColumn.MinWidth = 21;
            this.UUIDgridColumn.Name = "UUIDgridColumn";
            this.UUIDgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "UUID", "{0}")});
            this.UUIDgridColumn.Visible = true;
            this.UUIDgridColumn.VisibleIndex = 7;
            this.UUIDgridColumn.Width = 180;
            // 
            // TotalgridColumn
            // 
            this.TotalgridColumn.Caption = "Total";
            this.TotalgridColumn.DisplayFormat.FormatString = "C";
            this.TotalgridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.TotalgridColumn.FieldName = "Total";
            this.TotalgridColumn.GroupFormat.FormatString = "C";
            this.TotalgridColumn.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.TotalgridColumn.MinWidth = 21;
            this.TotalgridColumn.Name = "TotalgridColumn";
            this.TotalgridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "Total", "{0:C}")});
            this.TotalgridColumn.Visible = true;
            this.TotalgridColumn.VisibleIndex = 9;
            this.TotalgridColumn.Width = 81;
            // 
            // FechaFacturaciongridColumn
            // 
            this.FechaFacturaciongridColumn.Caption = "Fecha de Facturación";
            this.FechaFacturaciongridColumn.FieldName = "FechaFacturacion";
            this.FechaFacturaciongridColumn.MinWidth = 21;
            this.FechaFacturaciongridColumn.Name = "FechaFacturaciongridColumn";
            this.FechaFacturaciongridColumn.Visible = true;
            this.FechaFacturaciongridColumn.VisibleIndex = 11;
            this.FechaFacturaciongridColumn.Width = 121;
            // 
            // FechaTimbradoGridColumn
            // 
            this.FechaTimbradoGridColumn.Caption = "Fecha de Timbrado";
            this.FechaTimbradoGridColumn.FieldName = "FechaTimbrado";
            this.FechaTimbradoGridColumn.MinWidth = 21;
            this.FechaTimbradoGridColumn.Name = "FechaTimbradoGridColumn";
            this.FechaTimbradoGridColumn.Visible = true;
            this.FechaTimbradoGridColumn.VisibleIndex = 12;
            this.FechaTimbradoGridColumn.Width = 101;
            // 
            // MonedaGridColumn
            // 
            this.MonedaGridColumn.Caption = "Moneda";
            this.MonedaGridColumn.FieldName = "Moneda";
            this.MonedaGridColumn.MinWidth = 21;
            this.MonedaGridColumn.Name = "MonedaGridColumn";
            this.MonedaGridColumn.Visible = true;
            this.MonedaGridColumn.VisibleIndex = 8;
            this.MonedaGridColumn.Width = 81;
            // 
            // MetodoDePagoGridColumn
            // 
            this.MetodoDePagoGridColumn.Caption = "Método de Pago";
            this.MetodoDePagoGridColumn.FieldName = "MetodoDePago";
            this.MetodoDePagoGridColumn.MinWidth = 21;
            this.MetodoDePagoGridColumn.Name = "MetodoDePagoGridColumn";
            this.MetodoDePagoGridColumn.Visible = true;
            this.MetodoDePagoGridColumn.VisibleIndex = 13;
            this.MetodoDePagoGridColumn.Width = 108;
            // 
            // TotalMXNGridColumn
            // 
            this.TotalMXNGridColumn.Caption = "Total (MXN)";
            this.TotalMXNGridColumn.DisplayFormat.FormatString = "C";
            this.TotalMXNGridColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.TotalMXNGridColumn.FieldName = "TotalMXN";
            this.TotalMXNGridColumn.GroupFormat.FormatString = "C";
            this.TotalMXNGridColumn.GroupFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.TotalMXNGridColumn.MinWidth = 21;
            this.TotalMXNGridColumn.Name = "TotalMXNGridColumn";
            this.TotalMXNGridColumn.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalMXN", "{0:C}")});
            this.TotalMXNGridColumn.Visible = true;
            this.TotalMXNGridColumn.VisibleIndex = 10;
            this.TotalMXNGridColumn.Width = 81;
            // 
            // VersionGridColumn
            // 
            this.VersionGridColumn.Caption = "Versión";
            this.VersionGridColumn.FieldName = "Version";
            this.VersionGridColumn.MinWidth = 21;
            this.VersionGridColumn.Name = "VersionGridColumn";
            this.VersionGridColumn.Visible = true;
            this.VersionGridColumn.VisibleIndex = 14;
            this.VersionGridColumn.Width = 81;
            // 
            // IDPDFGridColumn
            // 
            this.IDPDFGridColumn.Caption = "PDF Id";
            this.IDPDFGridColumn.FieldName = "IDPDF";
            this.IDPDFGridColumn.MinWidth = 21;
            this.IDPDFGridColumn.Name = "IDPDFGridColumn";
            this.IDPDFGridColumn.Width = 81;
            // 
            // AgrupacionIDGridColumn
            // 
            this.AgrupacionIDGridColumn.Caption = "Id de Agrupación";
            this.AgrupacionIDGridColumn.FieldName = "AgrupacionID";
            this.AgrupacionIDGridColumn.MinWidth = 21;
            this.AgrupacionIDGridColumn.Name = "AgrupacionIDGridColumn";
            this.AgrupacionIDGridColumn.Width = 81;
            // 
            // EstatusgridColumn
            // 
            this.EstatusgridColumn.Caption = "Estatus";
            this.EstatusgridColumn.FieldName = "Estatus";
            this.EstatusgridColumn.MinWidth = 21;
            this.EstatusgridColumn.Name = "EstatusgridColumn";
            this.EstatusgridColumn.Width = 81;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.layoutControlItem5,
            this.layoutControlItem6,
            this.splitterItem1,
            this.layoutControlItem2,
            this.emptySpaceItem3,
            this.layoutControlItem7,
            this.layoutControlItem3,
            this.simpleLabelItem1,
            this.emptySpaceItem1,
            this.layoutControlItem4,
            this.emptySpaceItem2,
            this.splitterItem2});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(1211, 513);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.ComprobantesGridControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(490, 87);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(721, 399);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.searchFilters1;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(1100, 0);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(674, 82);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(1096, 82);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // layoutControlItem6
            // 
            this.layoutControlItem6.Control = this.SearchSimpleButton;
            this.layoutControlItem6.Location = new System.Drawing.Point(1096, 29);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(89, 53);
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            this.layoutControlItem6.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // splitterItem1
            // 
            this.splitterItem1.AllowHotTrack = true;
            this.splitterItem1.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem1.Location = new System.Drawing.Point(0, 82);
            this.splitterItem1.Name = "splitterItem1";
            this.splitterItem1.OptionsCustomization.AllowDrag = DevExpress.XtraLayout.ItemDragDropMode.LockedClosed;
            this.splitterItem1.OptionsCustomization.AllowDrop = DevExpress.XtraLayout.ItemDragDropMode.LockedClosed;
            this.splitterItem1.Size = new System.Drawing.Size(1211, 5);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ctrL_GeneralAgrupaciones1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 87);
            this.layoutControlItem2.MaxSize = new System.Drawing.Size(485, 0);
            this.layoutControlItem2.MinSize = new System.Drawing.Size(104, 24);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(485, 426);
            this.layoutControlItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(1185, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(26, 82);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem7
            // 
            this.layoutControlItem7.Control = this.BuscarDropDownButton;
            this.layoutControlItem7.Location = new System.Drawing.Point(1096, 0);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(89, 29);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(89, 29);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(89, 29);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 3, 0);
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem3.AppearanceItemCaption.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.layoutControlItem3.Control = this.TotalRowsComboBoxEdit;
            this.layoutControlItem3.Location = new System.Drawing.Point(490, 486);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(135, 24);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(135, 24);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(135, 27);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.Text = "Mostrar";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(49, 13);
            // 
            // simpleLabelItem1
            // 
            this.simpleLabelItem1.AllowHotTrack = false;
            this.simpleLabelItem1.Location = new System.Drawing.Point(625, 486);
            this.simpleLabelItem1.MaxSize = new System.Drawing.Size(55, 17);
            this.simpleLabelItem1.MinSize = new System.Drawing.Size(55, 17);
            this.simpleLabelItem1.Name = "simpleLabelItem1";
            this.simpleLabelItem1.Size = new System.Drawing.Size(55, 27);
            this.simpleLabelItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.simpleLabelItem1.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 3);
            this.simpleLabelItem1.Text = "elementos";
            this.simpleLabelItem1.TextSize = new System.Drawing.Size(49, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(680, 486);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(165, 27);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.ctrL_Paginacion1;
            this.layoutControlItem4.Location = new System.Drawing.Point(845, 486);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(214, 0);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(214, 27);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(214, 27);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(1059, 486);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(152, 27);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // splitterItem2
            // 
            this.splitterItem2.AllowHotTrack = true;
            this.splitterItem2.IsCollapsible = DevExpress.Utils.DefaultBoolean.True;
            this.splitterItem2.Location = new System.Drawing.Point(485, 87);
            this.splitterItem2.Name = "splitterItem2";
            this.splitterItem2.Size = new System.Drawing.Size(5, 426);
            // 
            // ExpandbarButtonItem
            // 
            this.ExpandbarButtonItem.Caption = "Expandir";
            this.ExpandbarButtonItem.Id = 19;
            this.ExpandbarButtonItem.ImageOptions.ImageIndex = 7;
            this.ExpandbarButtonItem.Name = "ExpandbarButtonItem";
            // 
            // splashScreenManager1
            // 
            this.splashScreenManager1.ClosingDelay = 500;
            // 
            // Largeimage
            // 
            this.Largeimage.ImageSize = new System.Drawing.Size(32, 32);
            this.Largeimage.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("Largeimage.ImageStream")));
            this.Largeimage.Images.SetKeyName(0, "xml.png");
            this.Largeimage.Images.SetKeyName(1, "document_print_preview.png");
            this.Largeimage.Images.SetKeyName(2, "excel.png");
            this.Largeimage.Images.SetKeyName(3, "search.png");
            this.Largeimage.Images.SetKeyName(4, "messages-icon.png");
            this.Largeimage.Images.SetKeyName(5, "cancel.png");
            this.Largeimage.Images.SetKeyName(6, "document_cancel.png");
            this.Largeimage.Images.SetKeyName(7, "Apps-file-manager-icon.png");
            this.Largeimage.Images.SetKeyName(8, "calendar_month.png");
            this.Largeimage.Images.SetKeyName(9, "report-icon.png");
            this.Largeimage.Images.SetKeyName(10, "desacumula.jpg");
            this.Largeimage.Images.SetKeyName(11, "Trabajadores.png");
            // 
            // xANC780010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1211, 674);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANC780010.IconOptions.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "xANC780010";
            this.Text = "Búsqueda avanzada de comprobantes importados";
            this.Load += new System.EventHandler(this.xANC780010_Load);
            this.Shown += new System.EventHandler(this.xANC780010_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TotalRowsComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComprobantesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComprobantesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleLabelItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Largeimage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
