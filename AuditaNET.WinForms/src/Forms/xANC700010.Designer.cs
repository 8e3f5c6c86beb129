namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    partial class xANC700010
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANC700010));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.SaveBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ReporteRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ProveedoresButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ClientesBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ConfigBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.LayoutGridControl = new DevExpress.XtraGrid.GridControl();
            this.LayoutGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.No = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Version = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCEmisor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.OrigenComprobante = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TipoComprobante = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NoDocumentoPago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SeriePago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FolioPago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UUIDPago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ClaveProveedor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCProveedor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialProveedor = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaPago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FormaPago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Moneda = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TipoCambio = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MontoPago = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaRegistro = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SerieFactura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FolioFactura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UUIDFactura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaFacturacion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MonedaDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TipoCambioDR = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Parcialidad = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ImporteFactura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ImportePagado = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SaldoFactura = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Departamento = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ReferenciaERP = new DevExpress.XtraGrid.Columns.GridColumn();
            this.NombreArchivoOrigen = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Comentarios = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Errores = new DevExpress.XtraGrid.Columns.GridColumn();
            this.Observaciones = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MetodoPagogridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.simpleSeparator1 = new DevExpress.XtraLayout.SimpleSeparator();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.NoCRPBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.NoEmitidos = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.SaveBarButtonItem,
            this.ProveedoresButtonItem,
            this.ClientesBarButtonItem,
            this.ConfigBarButtonItem});
            this.RibbonControl.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.RibbonControl.MaxItemId = 14;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(933, 160);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 160);
            this.ClientPanel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.ClientPanel.Size = new System.Drawing.Size(933, 357);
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
            this.ReporteRibbonPageGroup,
            this.ribbonPageGroup2});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Migración de Base de Datos";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.SaveBarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Herramientas";
            // 
            // SaveBarButtonItem
            // 
            this.SaveBarButtonItem.Caption = "Importar";
            this.SaveBarButtonItem.Id = 9;
            this.SaveBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("SaveBarButtonItem.ImageOptions.Image")));
            this.SaveBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("SaveBarButtonItem.ImageOptions.LargeImage")));
            this.SaveBarButtonItem.Name = "SaveBarButtonItem";
            this.SaveBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SaveBarButtonItem_ItemClick);
            // 
            // ReporteRibbonPageGroup
            // 
            this.ReporteRibbonPageGroup.ItemLinks.Add(this.ProveedoresButtonItem);
            this.ReporteRibbonPageGroup.ItemLinks.Add(this.ClientesBarButtonItem);
            this.ReporteRibbonPageGroup.Name = "ReporteRibbonPageGroup";
            this.ReporteRibbonPageGroup.Text = "Reportes";
            // 
            // ProveedoresButtonItem
            // 
            this.ProveedoresButtonItem.Caption = "Pagos Proveedores";
            this.ProveedoresButtonItem.Id = 11;
            this.ProveedoresButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ProveedoresButtonItem.ImageOptions.Image")));
            this.ProveedoresButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ProveedoresButtonItem.ImageOptions.LargeImage")));
            this.ProveedoresButtonItem.Name = "ProveedoresButtonItem";
            this.ProveedoresButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // ClientesBarButtonItem
            // 
            this.ClientesBarButtonItem.Caption = "Pagos Clientes";
            this.ClientesBarButtonItem.Id = 12;
            this.ClientesBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ClientesBarButtonItem.ImageOptions.Image")));
            this.ClientesBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ClientesBarButtonItem.ImageOptions.LargeImage")));
            this.ClientesBarButtonItem.Name = "ClientesBarButtonItem";
            this.ClientesBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClientesBarButtonItem_ItemClick);
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.ConfigBarButtonItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "Configuración";
            // 
            // ConfigBarButtonItem
            // 
            this.ConfigBarButtonItem.Caption = "Configuración";
            this.ConfigBarButtonItem.Id = 13;
            this.ConfigBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ConfigBarButtonItem.ImageOptions.Image")));
            this.ConfigBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ConfigBarButtonItem.ImageOptions.LargeImage")));
            this.ConfigBarButtonItem.Name = "ConfigBarButtonItem";
            this.ConfigBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ConfigBarButtonItem_ItemClick);
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.LayoutGridControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(933, 357);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // LayoutGridControl
            // 
            this.LayoutGridControl.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LayoutGridControl.Location = new System.Drawing.Point(14, 16);
            this.LayoutGridControl.MainView = this.LayoutGridView;
            this.LayoutGridControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.LayoutGridControl.Name = "LayoutGridControl";
            this.LayoutGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.LayoutGridControl.Size = new System.Drawing.Size(905, 327);
            this.LayoutGridControl.TabIndex = 7;
            this.LayoutGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.LayoutGridView});
            // 
            // LayoutGridView
            // 
            this.LayoutGridView.AppearancePrint.Preview.ForeColor = System.Drawing.Color.Gray;
            this.LayoutGridView.AppearancePrint.Preview.Options.UseForeColor = true;
            this.LayoutGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.No,
            this.Version,
            this.RFCEmisor,
            this.OrigenComprobante,
            this.TipoComprobante,
            this.NoDocumentoPago,
            this.SeriePago,
            this.FolioPago,
            this.UUIDPago,
            this.ClaveProveedor,
            this.RFCProveedor,
            this.RazonSocialProveedor,
            this.FechaPago,
            this.FormaPago,
            this.Moneda,
            this.TipoCambio,
            this.MontoPago,
            this.FechaRegistro,
            this.SerieFactura,
            this.FolioFactura,
            this.UUIDFactura,
            this.FechaFacturacion,
            this.MonedaDR,
            this.TipoCambioDR,
            this.Parcialidad,
            this.ImporteFactura,
            this.ImportePagado,
            this.SaldoFactura,
            this.Departamento,
            this.ReferenciaERP,
            this.NombreArchivoOrigen,
            this.Comentarios,
            this.Errores,
            this.Observaciones,
            this.MetodoPagogridColumn});
            this.LayoutGridView.DetailHeight = 431;
            this.LayoutGridView.GridControl = this.LayoutGridControl;
            this.LayoutGridView.GroupCount = 1;
            this.LayoutGridView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "ArchivoOrigen", null, "")});
            this.LayoutGridView.Name = "LayoutGridView";
            this.LayoutGridView.OptionsPrint.ExpandAllDetails = true;
            this.LayoutGridView.OptionsPrint.PrintDetails = true;
            this.LayoutGridView.OptionsPrint.PrintFooter = false;
            this.LayoutGridView.OptionsPrint.PrintPreview = true;
            this.LayoutGridView.OptionsView.AutoCalcPreviewLineCount = true;
            this.LayoutGridView.OptionsView.ColumnAutoWidth = false;
            this.LayoutGridView.OptionsView.ShowFooter = true;
            this.LayoutGridView.OptionsView.ShowPreview = true;
            this.LayoutGridView.PreviewFieldName = "Observaciones";
            this.LayoutGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.NombreArchivoOrigen, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // No
            // 
            this.No.Caption = "No. de linea";
            this.No.FieldName = "No";
            this.No.MinWidth = 23;
            this.No.Name = "No";
            this.No.OptionsColumn.AllowEdit = false;
            this.No.OptionsColumn.ReadOnly = true;
            this.No.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count, "No", "Total: {0}")});
            this.No.Visible = true;
            this.No.VisibleIndex = 0;
            this.No.Width = 87;
            // 
            // Version
            // 
            this.Version.Caption = "Versión";
            this.Version.FieldName = "Version";
            this.Version.MinWidth = 23;
            this.Version.Name = "Version";
            this.Version.OptionsColumn.AllowEdit = false;
            this.Version.OptionsColumn.ReadOnly = true;
            this.Version.Visible = true;
            this.Version.VisibleIndex = 1;
            this.Version.Width = 87;
            // 
            // RFCEmisor
            // 
            this.RFCEmisor.Caption = "RFC Empresa";
            this.RFCEmisor.FieldName = "RFCEmisor";
            this.RFCEmisor.MinWidth = 23;
            this.RFCEmisor.Name = "RFCEmisor";
            this.RFCEmisor.OptionsColumn.AllowEdit = false;
            this.RFCEmisor.OptionsColumn.ReadOnly = true;
            this.RFCEmisor.Visible = true;
            this.RFCEmisor.VisibleIndex = 2;
            this.RFCEmisor.Width = 87;
            // 
            // OrigenComprobante
            // 
            this.OrigenComprobante.Caption = "Origen Comprobante";
            this.OrigenComprobante.FieldName = "OrigenComprobante";
            this.OrigenComprobante.MinWidth = 23;
            this.OrigenComprobante.Name = "OrigenComprobante";
            this.OrigenComprobante.OptionsColumn.AllowEdit = false;
            this.OrigenComprobante.OptionsColumn.ReadOnly = true;
            this.OrigenComprobante.Visible = true;
            this.OrigenComprobante.VisibleIndex = 3;
            this.OrigenComprobante.Width = 87;
            // 
            // TipoComprobante
            // 
            this.TipoComprobante.Caption = "Tipo de Comprobante";
            this.TipoComprobante.FieldName = "TipoComprobante";
            this.TipoComprobante.MinWidth = 23;
            this.TipoComprobante.Name = "TipoComprobante";
            this.TipoComprobante.OptionsColumn.AllowEdit = false;
            this.TipoComprobante.OptionsColumn.ReadOnly = true;
            this.TipoComprobante.Visible = true;
            this.TipoComprobante.VisibleIndex = 4;
            this.TipoComprobante.Width = 87;
            // 
            // NoDocumentoPago
            // 
            this.NoDocumentoPago.Caption = "No. Documento de Pago";
            this.NoDocumentoPago.FieldName = "NoDocumentoPago";
            this.NoDocumentoPago.MinWidth = 23;
            this.NoDocumentoPago.Name = "NoDocumentoPago";
            this.NoDocumentoPago.OptionsColumn.AllowEdit = false;
            this.NoDocumentoPago.OptionsColumn.ReadOnly = true;
            this.NoDocumentoPago.Visible = true;
            this.NoDocumentoPago.VisibleIndex = 5;
            this.NoDocumentoPago.Width = 87;
            // 
            // SeriePago
            // 
            this.SeriePago.Caption = "Serie [Pago]";
            this.SeriePago.FieldName = "SeriePago";
            this.SeriePago.MinWidth = 23;
            this.SeriePago.Name = "SeriePago";
            this.SeriePago.OptionsColumn.AllowEdit = false;
            this.SeriePago.OptionsColumn.ReadOnly = true;
            this.SeriePago.Visible = true;
            this.SeriePago.VisibleIndex = 6;
            this.SeriePago.Width = 87;
            // 
            // FolioPago
            // 
            this.FolioPago.Caption = "Folio [Pago]";
            this.FolioPago.FieldName = "FolioPago";
            this.FolioPago.MinWidth = 23;
            this.FolioPago.Name = "FolioPago";
            this.FolioPago.OptionsColumn.AllowEdit = false;
            this.FolioPago.OptionsColumn.ReadOnly = true;
            this.FolioPago.Visible = true;
            this.FolioPago.VisibleIndex = 7;
            this.FolioPago.Width = 87;
            // 
            // UUIDPago
            // 
            this.UUIDPago.Caption = "UUID de Pago";
            this.UUIDPago.FieldName = "UUIDPago";
            this.UUIDPago.MinWidth = 23;
            this.UUIDPago.Name = "UUIDPago";
            this.UUIDPago.OptionsColumn.AllowEdit = false;
            this.UUIDPago.OptionsColumn.ReadOnly = true;
            this.UUIDPago.Visible = true;
            this.UUIDPago.VisibleIndex = 8;
            this.UUIDPago.Width = 87;
            // 
            // ClaveProveedor
            // 
            this.ClaveProveedor.Caption = "Clave [Proveedor]";
            this.ClaveProveedor.FieldName = "ClaveProveedor";
            this.ClaveProveedor.MinWidth = 23;
            this.ClaveProveedor.Name = "ClaveProveedor";
            this.ClaveProveedor.OptionsColumn.AllowEdit = false;
            this.ClaveProveedor.OptionsColumn.ReadOnly = true;
            this.ClaveProveedor.Visible = true;
            this.ClaveProveedor.VisibleIndex = 9;
            this.ClaveProveedor.Width = 87;
            // 
            // RFCProveedor
            // 
            this.RFCProveedor.Caption = "RFC [Proveedor]";
            this.RFCProveedor.FieldName = "RFCProveedor";
            this.RFCProveedor.MinWidth = 23;
            this.RFCProveedor.Name = "RFCProveedor";
            this.RFCProveedor.OptionsColumn.AllowEdit = false;
            this.RFCProveedor.OptionsColumn.ReadOnly = true;
            this.RFCProveedor.Visible = true;
            this.RFCProveedor.VisibleIndex = 10;
            this.RFCProveedor.Width = 87;
            // 
            // RazonSocialProveedor
            // 
            this.RazonSocialProveedor.Caption = "Razon Social [Proveedor]";
            this.RazonSocialProveedor.FieldName = "RazonSocialProveedor";
            this.RazonSocialProveedor.MinWidth = 23;
            this.RazonSocialProveedor.Name = "RazonSocialProveedor";
            this.RazonSocialProveedor.OptionsColumn.AllowEdit = false;
            this.RazonSocialProveedor.OptionsColumn.ReadOnly = true;
            this.RazonSocialProveedor.Visible = true;
            this.RazonSocialProveedor.VisibleIndex = 11;
            this.RazonSocialProveedor.Width = 87;
            // 
            // FechaPago
            // 
            this.FechaPago.Caption = "Fecha de Pago";
            this.FechaPago.FieldName = "FechaPago";
            this.FechaPago.MinWidth = 23;
            this.FechaPago.Name = "FechaPago";
            this.FechaPago.OptionsColumn.AllowEdit = false;
            this.FechaPago.OptionsColumn.ReadOnly = true;
            this.FechaPago.Visible = true;
            this.FechaPago.VisibleIndex = 12;
            this.FechaPago.Width = 87;
            // 
            // FormaPago
            // 
            this.FormaPago.Caption = "Forma de Pago";
            this.FormaPago.FieldName = "FormaPago";
            this.FormaPago.MinWidth = 23;
            this.FormaPago.Name = "FormaPago";
            this.FormaPago.OptionsColumn.AllowEdit = false;
            this.FormaPago.OptionsColumn.ReadOnly = true;
            this.FormaPago.Visible = true;
            this.FormaPago.VisibleIndex = 13;
            this.FormaPago.Width = 87;
            // 
            // Moneda
            // 
            this.Moneda.Caption = "Moneda";
            this.Moneda.FieldName = "Moneda";
            this.Moneda.MinWidth = 23;
            this.Moneda.Name = "Moneda";
            this.Moneda.OptionsColumn.AllowEdit = false;
            this.Moneda.OptionsColumn.ReadOnly = true;
            this.Moneda.Visible = true;
            this.Moneda.VisibleIndex = 14;
            this.Moneda.Width = 87;
            // 
            // TipoCambio
            // 
            this.TipoCambio.Caption = "Tipo de Cambio";
            this.TipoCambio.FieldName = "TipoCambio";
            this.TipoCambio.MinWidth = 23;
            this.TipoCambio.Name = "TipoCambio";
            this.TipoCambio.OptionsColumn.AllowEdit = false;
            this.TipoCambio.OptionsColumn.ReadOnly = true;
            this.TipoCambio.Visible = true;
            this.TipoCambio.VisibleIndex = 15;
            this.TipoCambio.Width = 87;
            // 
            // MontoPago
            // 
            this.MontoPago.Caption = "Monto del Pago";
            this.MontoPago.FieldName = "MontoPago";
            this.MontoPago.MinWidth = 23;
            this.MontoPago.Name = "MontoPago";
            this.MontoPago.OptionsColumn.AllowEdit = false;
            this.MontoPago.OptionsColumn.ReadOnly = true;
            this.MontoPago.Visible = true;
            this.MontoPago.VisibleIndex = 16;
            this.MontoPago.Width = 87;
            // 
            // FechaRegistro
            // 
            this.FechaRegistro.Caption = "Fecha Registro";
            this.FechaRegistro.FieldName = "FechaRegistro";
            this.FechaRegistro.MinWidth = 23;
            this.FechaRegistro.Name = "FechaRegistro";
            this.FechaRegistro.OptionsColumn.AllowEdit = false;
            this.FechaRegistro.OptionsColumn.ReadOnly = true;
            this.FechaRegistro.Visible = true;
            this.FechaRegistro.VisibleIndex = 17;
            this.FechaRegistro.Width = 87;
            // 
            // SerieFactura
            // 
            this.SerieFactura.Caption = "Serie [Factura]";
            this.SerieFactura.FieldName = "SerieFactura";
            this.SerieFactura.MinWidth = 23;
            this.SerieFactura.Name = "SerieFactura";
            this.SerieFactura.OptionsColumn.AllowEdit = false;
            this.SerieFactura.OptionsColumn.ReadOnly = true;
            this.SerieFactura.Visible = true;
            this.SerieFactura.VisibleIndex = 18;
            this.SerieFactura.Width = 87;
            // 
            // FolioFactura
            // 
            this.FolioFactura.Caption = "Folio [Factura]";
            this.FolioFactura.FieldName = "FolioFactura";
            this.FolioFactura.MinWidth = 23;
            this.FolioFactura.Name = "FolioFactura";
            this.FolioFactura.OptionsColumn.AllowEdit = false;
            this.FolioFactura.OptionsColumn.ReadOnly = true;
            this.FolioFactura.Visible = true;
            this.FolioFactura.VisibleIndex = 19;
            this.FolioFactura.Width = 87;
            // 
            // UUIDFactura
            // 
            this.UUIDFactura.Caption = "UUID [Factura]";
            this.UUIDFactura.FieldName = "UUIDFactura";
            this.UUIDFactura.MinWidth = 23;
            this.UUIDFactura.Name = "UUIDFactura";
            this.UUIDFactura.OptionsColumn.AllowEdit = false;
            this.UUIDFactura.OptionsColumn.ReadOnly = true;
            this.UUIDFactura.Visible = true;
            this.UUIDFactura.VisibleIndex = 20;
            this.UUIDFactura.Width = 87;
            // 
            // FechaFacturacion
            // 
            this.FechaFacturacion.Caption = "Fecha [Facturacion]";
            this.FechaFacturacion.FieldName = "FechaFacturacion";
            this.FechaFacturacion.MinWidth = 23;
            this.FechaFacturacion.Name = "FechaFacturacion";
            this.FechaFacturacion.OptionsColumn.AllowEdit = false;
            this.FechaFacturacion.OptionsColumn.ReadOnly = true;
            this.FechaFacturacion.Visible = true;
            this.FechaFacturacion.VisibleIndex = 21;
            this.FechaFacturacion.Width = 87;
            // 
            // MonedaDR
            // 
            this.MonedaDR.Caption = "Moneda DR";
            this.MonedaDR.FieldName = "MonedaDR";
            this.MonedaDR.MinWidth = 23;
            this.MonedaDR.Name = "MonedaDR";
            this.MonedaDR.OptionsColumn.AllowEdit = false;
            this.MonedaDR.OptionsColumn.ReadOnly = true;
            this.MonedaDR.Visible = true;
            this.MonedaDR.VisibleIndex = 22;
            this.MonedaDR.Width = 87;
            // 
            // TipoCambioDR
            // 
            this.TipoCambioDR.Caption = "Tipo de Cambio DR";
            this.TipoCambioDR.FieldName = "TipoCambioDR";
            this.TipoCambioDR.MinWidth = 23;
            this.TipoCambioDR.Name = "TipoCambioDR";
            this.TipoCambioDR.OptionsColumn.AllowEdit = false;
            this.TipoCambioDR.OptionsColumn.ReadOnly = true;
            this.TipoCambioDR.Visible = true;
            this.TipoCambioDR.VisibleIndex = 23;
            this.TipoCambioDR.Width = 87;
            // 
            // Parcialidad
            // 
            this.Parcialidad.Caption = "Parcialidad";
            this.Parcialidad.FieldName = "Parcialidad";
            this.Parcialidad.MinWidth = 23;
            this.Parcialidad.Name = "Parcialidad";
            this.Parcialidad.OptionsColumn.AllowEdit = false;
            this.Parcialidad.OptionsColumn.ReadOnly = true;
            this.Parcialidad.Visible = true;
            this.Parcialidad.VisibleIndex = 24;
            this.Parcialidad.Width = 87;
            // 
            // ImporteFactura
            // 
            this.ImporteFactura.Caption = "Importe Factura";
            this.ImporteFactura.FieldName = "ImporteFactura";
            this.ImporteFactura.MinWidth = 23;
            this.ImporteFactura.Name = "ImporteFactura";
            this.ImporteFactura.OptionsColumn.AllowEdit = false;
            this.ImporteFactura.OptionsColumn.ReadOnly = true;
            this.ImporteFactura.Visible = true;
            this.ImporteFactura.VisibleIndex = 25;
            this.ImporteFactura.Width = 87;
            // 
            // ImportePagado
            // 
            this.ImportePagado.Caption = "Importe Pagado";
            this.ImportePagado.FieldName = "ImportePagado";
            this.ImportePagado.MinWidth = 23;
            this.ImportePagado.Name = "ImportePagado";
            this.ImportePagado.OptionsColumn.AllowEdit = false;
            this.ImportePagado.OptionsColumn.ReadOnly = true;
            this.ImportePagado.Visible = true;
            this.ImportePagado.VisibleIndex = 26;
            this.ImportePagado.Width = 87;
            // 
            // SaldoFactura
            // 
            this.SaldoFactura.Caption = "Saldo Factura";
            this.SaldoFactura.FieldName = "SaldoFactura";
            this.SaldoFactura.MinWidth = 23;
            this.SaldoFactura.Name = "SaldoFactura";
            this.SaldoFactura.OptionsColumn.AllowEdit = false;
            this.SaldoFactura.OptionsColumn.ReadOnly = true;
            this.SaldoFactura.Visible = true;
            this.SaldoFactura.VisibleIndex = 27;
            this.SaldoFactura.Width = 87;
            // 
            // Departamento
            // 
            this.Departamento.Caption = "Departamento";
            this.Departamento.FieldName = "Departamento";
            this.Departamento.MinWidth = 23;
            this.Departamento.Name = "Departamento";
            this.Departamento.OptionsColumn.AllowEdit = false;
            this.Departamento.OptionsColumn.ReadOnly = true;
            this.Departamento.Visible = true;
            this.Departamento.VisibleIndex = 28;
            this.Departamento.Width = 87;
            // 
            // ReferenciaERP
            // 
            this.ReferenciaERP.Caption = "Referencia ERP";
            this.ReferenciaERP.FieldName = "ReferenciaERP";
            this.ReferenciaERP.MinWidth = 23;
            this.ReferenciaERP.Name = "ReferenciaERP";
            this.ReferenciaERP.OptionsColumn.AllowEdit = false;
            this.ReferenciaERP.OptionsColumn.ReadOnly = true;
            this.ReferenciaERP.Visible = true;
            this.ReferenciaERP.VisibleIndex = 29;
            this.ReferenciaERP.Width = 87;
            // 
            // NombreArchivoOrigen
            // 
            this.NombreArchivoOrigen.Caption = "Archivo de Origen";
            this.NombreArchivoOrigen.FieldName = "NombreArchivoOrigen";
            this.NombreArchivoOrigen.MinWidth = 23;
            this.NombreArchivoOrigen.Name = "NombreArchivoOrigen";
            this.NombreArchivoOrigen.OptionsColumn.AllowEdit = false;
            this.NombreArchivoOrigen.OptionsColumn.ReadOnly = true;
            this.NombreArchivoOrigen.Visible = true;
            this.NombreArchivoOrigen.VisibleIndex = 5;
            this.NombreArchivoOrigen.Width = 87;
            // 
            // Comentarios
            // 
            this.Comentarios.Caption = "Comentarios";
            this.Comentarios.FieldName = "Comentarios";
            this.Comentarios.MinWidth = 23;
            this.Comentarios.Name = "Comentarios";
            this.Comentarios.OptionsColumn.AllowEdit = false;
            this.Comentarios.OptionsColumn.ReadOnly = true;
            this.Comentarios.Width = 87;
            // 
            // Errores
            // 
            this.Errores.Caption = "Errores";
            this.Errores.FieldName = "Errores";
            this.Errores.MinWidth = 23;
            this.Errores.Name = "Errores";
            this.Errores.OptionsColumn.AllowEdit = false;
            this.Errores.OptionsColumn.ReadOnly = true;
            this.Errores.Width = 87;
            // 
            // Observaciones
            // 
            this.Observaciones.Caption = "Observaciones";
            this.Observaciones.FieldName = "Observaciones";
            this.Observaciones.MinWidth = 23;
            this.Observaciones.Name = "Observaciones";
            this.Observaciones.OptionsColumn.AllowEdit = false;
            this.Observaciones.OptionsColumn.ReadOnly = true;
            this.Observaciones.Width = 87;
            // 
            // MetodoPagogridColumn
            // 
            this.MetodoPagogridColumn.Caption = "Metodo de Pago";
            this.MetodoPagogridColumn.FieldName = "MetodoPago";
            this.MetodoPagogridColumn.MinWidth = 23;
            this.MetodoPagogridColumn.Name = "MetodoPagogridColumn";
            this.MetodoPagogridColumn.OptionsColumn.AllowEdit = false;
            this.MetodoPagogridColumn.OptionsColumn.ReadOnly = true;
            this.MetodoPagogridColumn.Visible = true;
            this.MetodoPagogridColumn.VisibleIndex = 30;
            this.MetodoPagogridColumn.Width = 87;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style16;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.simpleSeparator1,
            this.layoutControlItem4});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(933, 357);
            this.Root.TextVisible = false;
            // 
            // simpleSeparator1
            // 
            this.simpleSeparator1.AllowHotTrack = false;
            this.simpleSeparator1.Location = new System.Drawing.Point(0, 0);
            this.simpleSeparator1.Name = "simpleSeparator1";
            this.simpleSeparator1.Size = new System.Drawing.Size(909, 2);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.LayoutGridControl;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 2);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(909, 331);
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // NoCRPBarButtonItem
            // 
            this.NoCRPBarButtonItem.Caption = "Pagos No Emitidos";
            this.NoCRPBarButtonItem.Id = 14;
            this.NoCRPBarButtonItem.ImageOptions.LargeImage = global::LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties.Resources._24;
            this.NoCRPBarButtonItem.Name = "NoCRPBarButtonItem";
            toolTipTitleItem1.Text = "Pagos no emitidos por CRP";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Genera un archivo TXT con la información de los pagos que no lograron ser conciliados";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.NoCRPBarButtonItem.SuperTip = superToolTip1;
            this.NoCRPBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // NoEmitidos
            // 
            this.NoEmitidos.Name = "NoEmitidos";
            // 
            // xANC700010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(933, 554);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANC700010.IconOptions.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.Name = "xANC700010";
            this.Text = "Importacion de Archivos [SQL]";
            this.Load += new System.EventHandler(this.xANC700010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LayoutGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LayoutGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.simpleSeparator1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem SaveBarButtonItem;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.SimpleSeparator simpleSeparator1;
        private DevExpress.XtraGrid.GridControl LayoutGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView LayoutGridView;
        private DevExpress.XtraGrid.Columns.GridColumn No;
        private DevExpress.XtraGrid.Columns.GridColumn Version;
        private DevExpress.XtraGrid.Columns.GridColumn RFCEmisor;
        private DevExpress.XtraGrid.Columns.GridColumn OrigenComprobante;
        private DevExpress.XtraGrid.Columns.GridColumn TipoComprobante;
        private DevExpress.XtraGrid.Columns.GridColumn NoDocumentoPago;
        private DevExpress.XtraGrid.Columns.GridColumn SeriePago;
        private DevExpress.XtraGrid.Columns.GridColumn FolioPago;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDPago;
        private DevExpress.XtraGrid.Columns.GridColumn ClaveProveedor;
        private DevExpress.XtraGrid.Columns.GridColumn RFCProveedor;
        private DevExpress.XtraGrid.Columns.GridColumn RazonSocialProveedor;
        private DevExpress.XtraGrid.Columns.GridColumn FechaPago;
        private DevExpress.XtraGrid.Columns.GridColumn FormaPago;
        private DevExpress.XtraGrid.Columns.GridColumn Moneda;
        private DevExpress.XtraGrid.Columns.GridColumn TipoCambio;
        private DevExpress.XtraGrid.Columns.GridColumn MontoPago;
        private DevExpress.XtraGrid.Columns.GridColumn FechaRegistro;
        private DevExpress.XtraGrid.Columns.GridColumn SerieFactura;
        private DevExpress.XtraGrid.Columns.GridColumn FolioFactura;
        private DevExpress.XtraGrid.Columns.GridColumn UUIDFactura;
        private DevExpress.XtraGrid.Columns.GridColumn FechaFacturacion;
        private DevExpress.XtraGrid.Columns.GridColumn MonedaDR;
        private DevExpress.XtraGrid.Columns.GridColumn TipoCambioDR;
        private DevExpress.XtraGrid.Columns.GridColumn Parcialidad;
        private DevExpress.XtraGrid.Columns.GridColumn ImporteFactura;
        private DevExpress.XtraGrid.Columns.GridColumn ImportePagado;
        private DevExpress.XtraGrid.Columns.GridColumn SaldoFactura;
        private DevExpress.XtraGrid.Columns.GridColumn Departamento;
        private DevExpress.XtraGrid.Columns.GridColumn ReferenciaERP;
        private DevExpress.XtraGrid.Columns.GridColumn NombreArchivoOrigen;
        private DevExpress.XtraGrid.Columns.GridColumn Comentarios;
        private DevExpress.XtraGrid.Columns.GridColumn Errores;
        private DevExpress.XtraGrid.Columns.GridColumn Observaciones;
        private DevExpress.XtraGrid.Columns.GridColumn MetodoPagogridColumn;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraBars.BarButtonItem NoCRPBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ProveedoresButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ReporteRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem NoEmitidos;
        private DevExpress.XtraBars.BarButtonItem ClientesBarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ConfigBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
    }
}
