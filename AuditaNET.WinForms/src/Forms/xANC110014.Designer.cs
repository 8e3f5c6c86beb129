namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    // The Designer of xANC110014 is not in the first commit; this one creates the controls that
    // xANC110014.cs declares and the code uses, lays them out plainly and wires each handler the
    // code holds (named xANC110010_* after the screen it was copied from). The handlers of a grouping
    // control (ctrL_GeneralAgrupacion*_FocuserRowChanged) stay unwired: the screen has no such control.
    partial class xANC110014
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.VerXMLbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerPrintFormatBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DownloadXMLbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DownLoadPDFbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExportExcelbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.AgrupacionBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CambiarañoBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CancelarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ShowCancelledbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.btnValidarSat = new DevExpress.XtraBars.BarButtonItem();
            this.ShowInfobarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ExpandbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ColapsebarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.FilterbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.SearchbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.PrintPreviewbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.OpcionesribbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.VisoresribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DownloadsribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.OptionsribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ToolsribbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ImportGrid2Control1 = new DevExpress.XtraGrid.GridControl();
            this.ImportGrid1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.OrigenGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IdGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCReceptorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialReceptorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCEmisorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialEmisorGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaEmisiongridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FechaTimbradoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.UUIDGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SerieGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FolioGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TipoComprobanteGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SubTotalGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DescuentoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.BasegridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotImpTrasgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotImpRetgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TotalGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MonedaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ParidadgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusSatgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FhaIniSATgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FhaUltSATgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MetodoDePagoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.FormaDePagoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CondicionesgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.VersionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsValidGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsCancelledGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PeriodicidadGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TipoNominaGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IsValidRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.IsCancelledRepositoryItemCheckEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.LabelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.LabelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.OrigenlabelControl = new DevExpress.XtraEditors.LabelControl();
            this.ProyectolabelControl = new DevExpress.XtraEditors.LabelControl();
            this.PagActuallabelControl = new DevExpress.XtraEditors.LabelControl();
            this.UltimaPaglabelControl = new DevExpress.XtraEditors.LabelControl();
            this.AnioSpinEdit = new DevExpress.XtraEditors.DateEdit();
            this.MonthComboBoxEdit = new DevExpress.XtraEditors.DateEdit();
            this.OrigencheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.ProyectcheckedComboBoxEdit = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.RFCEMISORtextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RFCRECEPTORtextEdit = new DevExpress.XtraEditors.TextEdit();
            this.FOLIOFISCALtextEdit = new DevExpress.XtraEditors.TextEdit();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.SearchSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.BACKsimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.NEXTsimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.PaginadopanelControl = new DevExpress.XtraEditors.PanelControl();
            this.FiltrosPanelControl = new DevExpress.XtraEditors.PanelControl();
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(WaitForm1), true, true);
            this.SuspendLayout();
            // 
            // Ribbon: page Opciones
            // 
            this.VerXMLbarButtonItem.Caption = "Ver XML";
            this.VerXMLbarButtonItem.Id = 1;
            this.VerXMLbarButtonItem.Name = "VerXMLbarButtonItem";
            this.VerXMLbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerXMLbarButtonItem_ItemClick);
            this.VisoresribbonPageGroup.ItemLinks.Add(this.VerXMLbarButtonItem);
            this.VerPrintFormatBarButtonItem.Caption = "Ver formato impreso";
            this.VerPrintFormatBarButtonItem.Id = 2;
            this.VerPrintFormatBarButtonItem.Name = "VerPrintFormatBarButtonItem";
            this.VerPrintFormatBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.VerPrintFormatBarButtonItem_ItemClick);
            this.VisoresribbonPageGroup.ItemLinks.Add(this.VerPrintFormatBarButtonItem);
            this.DownloadXMLbarButtonItem.Caption = "Descargar XML";
            this.DownloadXMLbarButtonItem.Id = 3;
            this.DownloadXMLbarButtonItem.Name = "DownloadXMLbarButtonItem";
            this.DownloadXMLbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DownloadXMLbarButtonItem_ItemClick);
            this.DownloadsribbonPageGroup.ItemLinks.Add(this.DownloadXMLbarButtonItem);
            this.DownLoadPDFbarButtonItem.Caption = "Descargar PDF";
            this.DownLoadPDFbarButtonItem.Id = 4;
            this.DownLoadPDFbarButtonItem.Name = "DownLoadPDFbarButtonItem";
            this.DownLoadPDFbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DownLoadPDFbarButtonItem_ItemClick);
            this.DownloadsribbonPageGroup.ItemLinks.Add(this.DownLoadPDFbarButtonItem);
            this.ExportExcelbarButtonItem.Caption = "Exportar Excel";
            this.ExportExcelbarButtonItem.Id = 5;
            this.ExportExcelbarButtonItem.Name = "ExportExcelbarButtonItem";
            this.ExportExcelbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExportExcelbarButtonItem_ItemClick);
            this.DownloadsribbonPageGroup.ItemLinks.Add(this.ExportExcelbarButtonItem);
            this.AgrupacionBarButtonItem.Caption = "Agrupación";
            this.AgrupacionBarButtonItem.Id = 6;
            this.AgrupacionBarButtonItem.Name = "AgrupacionBarButtonItem";
            this.AgrupacionBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AgrupacionBarButtonItem_ItemClick);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.AgrupacionBarButtonItem);
            this.CambiarañoBarButtonItem.Caption = "Cambiar ejercicio";
            this.CambiarañoBarButtonItem.Id = 7;
            this.CambiarañoBarButtonItem.Name = "CambiarañoBarButtonItem";
            this.CambiarañoBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CambiarañoBarButtonItem_ItemClick);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.CambiarañoBarButtonItem);
            this.CancelarbarButtonItem.Caption = "Cancelar";
            this.CancelarbarButtonItem.Id = 8;
            this.CancelarbarButtonItem.Name = "CancelarbarButtonItem";
            this.CancelarbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CancelarbarButtonItem_ItemClick);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.CancelarbarButtonItem);
            this.ShowCancelledbarButtonItem.Caption = "Mostrar canceladas";
            this.ShowCancelledbarButtonItem.Id = 9;
            this.ShowCancelledbarButtonItem.Name = "ShowCancelledbarButtonItem";
            this.ShowCancelledbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowCancelledbarButtonItem_ItemClick);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.ShowCancelledbarButtonItem);
            this.btnValidarSat.Caption = "Validar en SAT";
            this.btnValidarSat.Id = 10;
            this.btnValidarSat.Name = "btnValidarSat";
            this.btnValidarSat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnValidarSat_ItemClick);
            this.OptionsribbonPageGroup.ItemLinks.Add(this.btnValidarSat);
            this.ShowInfobarButtonItem.Caption = "Info";
            this.ShowInfobarButtonItem.Id = 11;
            this.ShowInfobarButtonItem.Name = "ShowInfobarButtonItem";
            this.ShowInfobarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ShowInfobarButtonItem_ItemClick);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ShowInfobarButtonItem);
            this.ExpandbarButtonItem.Caption = "Expandir";
            this.ExpandbarButtonItem.Id = 12;
            this.ExpandbarButtonItem.Name = "ExpandbarButtonItem";
            this.ExpandbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ExpandbarButtonItem_ItemClick);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ExpandbarButtonItem);
            this.ColapsebarButtonItem.Caption = "Colapsar";
            this.ColapsebarButtonItem.Id = 13;
            this.ColapsebarButtonItem.Name = "ColapsebarButtonItem";
            this.ColapsebarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ColapsebarButtonItem_ItemClick);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.ColapsebarButtonItem);
            this.FilterbarButtonItem.Caption = "Filtro";
            this.FilterbarButtonItem.Id = 14;
            this.FilterbarButtonItem.Name = "FilterbarButtonItem";
            this.FilterbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FilterbarButtonItem_ItemClick);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.FilterbarButtonItem);
            this.SearchbarButtonItem.Caption = "Buscar";
            this.SearchbarButtonItem.Id = 15;
            this.SearchbarButtonItem.Name = "SearchbarButtonItem";
            this.SearchbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.SearchbarButtonItem_ItemClick);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.SearchbarButtonItem);
            this.PrintPreviewbarButtonItem.Caption = "Vista previa";
            this.PrintPreviewbarButtonItem.Id = 16;
            this.PrintPreviewbarButtonItem.Name = "PrintPreviewbarButtonItem";
            this.PrintPreviewbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PrintPreviewbarButtonItem_ItemClick);
            this.ToolsribbonPageGroup.ItemLinks.Add(this.PrintPreviewbarButtonItem);
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.VerXMLbarButtonItem,
            this.VerPrintFormatBarButtonItem,
            this.DownloadXMLbarButtonItem,
            this.DownLoadPDFbarButtonItem,
            this.ExportExcelbarButtonItem,
            this.AgrupacionBarButtonItem,
            this.CambiarañoBarButtonItem,
            this.CancelarbarButtonItem,
            this.ShowCancelledbarButtonItem,
            this.btnValidarSat,
            this.ShowInfobarButtonItem,
            this.ExpandbarButtonItem,
            this.ColapsebarButtonItem,
            this.FilterbarButtonItem,
            this.SearchbarButtonItem,
            this.PrintPreviewbarButtonItem});
            this.VisoresribbonPageGroup.Name = "VisoresribbonPageGroup";
            this.VisoresribbonPageGroup.Text = "Visores";
            this.DownloadsribbonPageGroup.Name = "DownloadsribbonPageGroup";
            this.DownloadsribbonPageGroup.Text = "Descargas";
            this.OptionsribbonPageGroup.Name = "OptionsribbonPageGroup";
            this.OptionsribbonPageGroup.Text = "Opciones";
            this.ToolsribbonPageGroup.Name = "ToolsribbonPageGroup";
            this.ToolsribbonPageGroup.Text = "Herramientas";
            this.OpcionesribbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.VisoresribbonPageGroup,
            this.DownloadsribbonPageGroup,
            this.OptionsribbonPageGroup,
            this.ToolsribbonPageGroup});
            this.OpcionesribbonPage.Name = "OpcionesribbonPage";
            this.OpcionesribbonPage.Text = "Opciones";
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { this.OpcionesribbonPage });
            this.RibbonControl.Click += new System.EventHandler(this.RibbonControl_Click);
            // 
            // FiltrosPanelControl: the search's dates, origins, RFCs, folio fiscal and projects
            // 
            this.labelControl3.Text = "Fecha inicial";
            this.labelControl3.Location = new System.Drawing.Point(8, 8);
            this.AnioSpinEdit.Location = new System.Drawing.Point(8, 24);
            this.AnioSpinEdit.Size = new System.Drawing.Size(110, 20);
            this.AnioSpinEdit.Name = "AnioSpinEdit";
            this.labelControl4.Text = "Fecha final";
            this.labelControl4.Location = new System.Drawing.Point(126, 8);
            this.MonthComboBoxEdit.Location = new System.Drawing.Point(126, 24);
            this.MonthComboBoxEdit.Size = new System.Drawing.Size(110, 20);
            this.MonthComboBoxEdit.Name = "MonthComboBoxEdit";
            this.LabelControl1.Text = "Origen";
            this.LabelControl1.Location = new System.Drawing.Point(244, 8);
            this.OrigencheckedComboBoxEdit.Location = new System.Drawing.Point(244, 24);
            this.OrigencheckedComboBoxEdit.Size = new System.Drawing.Size(200, 20);
            this.OrigencheckedComboBoxEdit.Name = "OrigencheckedComboBoxEdit";
            this.labelControl12.Text = "Proyectos";
            this.labelControl12.Location = new System.Drawing.Point(452, 8);
            this.ProyectcheckedComboBoxEdit.Location = new System.Drawing.Point(452, 24);
            this.ProyectcheckedComboBoxEdit.Size = new System.Drawing.Size(220, 20);
            this.ProyectcheckedComboBoxEdit.Name = "ProyectcheckedComboBoxEdit";
            this.labelControl5.Text = "RFC Emisor";
            this.labelControl5.Location = new System.Drawing.Point(8, 52);
            this.RFCEMISORtextEdit.Location = new System.Drawing.Point(8, 68);
            this.RFCEMISORtextEdit.Size = new System.Drawing.Size(140, 20);
            this.RFCEMISORtextEdit.Name = "RFCEMISORtextEdit";
            this.labelControl6.Text = "RFC Receptor";
            this.labelControl6.Location = new System.Drawing.Point(156, 52);
            this.RFCRECEPTORtextEdit.Location = new System.Drawing.Point(156, 68);
            this.RFCRECEPTORtextEdit.Size = new System.Drawing.Size(140, 20);
            this.RFCRECEPTORtextEdit.Name = "RFCRECEPTORtextEdit";
            this.labelControl8.Text = "Folio fiscal";
            this.labelControl8.Location = new System.Drawing.Point(304, 52);
            this.FOLIOFISCALtextEdit.Location = new System.Drawing.Point(304, 68);
            this.FOLIOFISCALtextEdit.Size = new System.Drawing.Size(260, 20);
            this.FOLIOFISCALtextEdit.Name = "FOLIOFISCALtextEdit";
            this.OrigencheckedComboBoxEdit.Properties.Items.Add("Clientes", "Clientes");
            this.OrigencheckedComboBoxEdit.Properties.Items.Add("Proveedores", "Proveedores");
            this.OrigencheckedComboBoxEdit.Properties.Items.Add("Recibos de Nómina", "Recibos de Nómina");
            this.SearchSimpleButton.Text = "Buscar";
            this.SearchSimpleButton.Name = "SearchSimpleButton";
            this.SearchSimpleButton.Location = new System.Drawing.Point(572, 66);
            this.SearchSimpleButton.Size = new System.Drawing.Size(100, 22);
            this.SearchSimpleButton.Click += new System.EventHandler(this.SearchSimpleButton_Click);
            this.LabelControl2.Text = "Proyecto:";
            this.LabelControl2.Location = new System.Drawing.Point(690, 12);
            this.ProyectolabelControl.Location = new System.Drawing.Point(690, 28);
            this.ProyectolabelControl.Name = "ProyectolabelControl";
            // Holds the origins the user may see as a quoted list, filled from the permissions.
            this.OrigenlabelControl.Text = "";
            this.OrigenlabelControl.Visible = false;
            this.OrigenlabelControl.Name = "OrigenlabelControl";
            this.FiltrosPanelControl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.labelControl3, this.AnioSpinEdit, this.labelControl4, this.MonthComboBoxEdit, this.LabelControl1, this.OrigencheckedComboBoxEdit, this.labelControl12, this.ProyectcheckedComboBoxEdit, this.labelControl5, this.RFCEMISORtextEdit, this.labelControl6, this.RFCRECEPTORtextEdit, this.labelControl8, this.FOLIOFISCALtextEdit, this.SearchSimpleButton, this.LabelControl2, this.ProyectolabelControl, this.OrigenlabelControl});
            this.FiltrosPanelControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.FiltrosPanelControl.Height = 96;
            this.FiltrosPanelControl.Name = "FiltrosPanelControl";
            // 
            // PaginadopanelControl: back, page of last page, next, go to page
            // 
            this.BACKsimpleButton.Location = new System.Drawing.Point(8, 6);
            this.BACKsimpleButton.Size = new System.Drawing.Size(30, 22);
            this.BACKsimpleButton.Text = "<";
            this.BACKsimpleButton.Name = "BACKsimpleButton";
            this.labelControl7.Location = new System.Drawing.Point(44, 6);
            this.labelControl7.Text = "Página";
            this.labelControl7.Name = "labelControl7";
            this.PagActuallabelControl.Location = new System.Drawing.Point(90, 6);
            this.PagActuallabelControl.Text = "0";
            this.PagActuallabelControl.Name = "PagActuallabelControl";
            this.labelControl9.Location = new System.Drawing.Point(120, 6);
            this.labelControl9.Text = "de";
            this.labelControl9.Name = "labelControl9";
            this.UltimaPaglabelControl.Location = new System.Drawing.Point(140, 6);
            this.UltimaPaglabelControl.Text = "0";
            this.UltimaPaglabelControl.Name = "UltimaPaglabelControl";
            this.NEXTsimpleButton.Location = new System.Drawing.Point(176, 6);
            this.NEXTsimpleButton.Size = new System.Drawing.Size(30, 22);
            this.NEXTsimpleButton.Text = ">";
            this.NEXTsimpleButton.Name = "NEXTsimpleButton";
            this.labelControl11.Location = new System.Drawing.Point(220, 6);
            this.labelControl11.Text = "Ir a la página";
            this.labelControl11.Name = "labelControl11";
            this.textEdit1.Location = new System.Drawing.Point(300, 6);
            this.textEdit1.Size = new System.Drawing.Size(60, 22);
            this.textEdit1.Name = "textEdit1";
            this.BACKsimpleButton.Click += new System.EventHandler(this.BACKsimpleButton_Click);
            this.NEXTsimpleButton.Click += new System.EventHandler(this.NEXTsimpleButton_Click);
            this.textEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEdit1_KeyDown);
            this.PaginadopanelControl.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.BACKsimpleButton, this.labelControl7, this.PagActuallabelControl, this.labelControl9, this.UltimaPaglabelControl, this.NEXTsimpleButton, this.labelControl11, this.textEdit1});
            this.PaginadopanelControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PaginadopanelControl.Height = 34;
            this.PaginadopanelControl.Name = "PaginadopanelControl";
            // 
            // ImportGrid2Control1: the page of SAT invoices
            // 
            this.ImportGrid2Control1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ImportGrid2Control1.MainView = this.ImportGrid1View;
            this.ImportGrid2Control1.Name = "ImportGrid2Control1";
            this.ImportGrid2Control1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.IsValidRepositoryItemCheckEdit, this.IsCancelledRepositoryItemCheckEdit });
            this.OrigenGridColumn.FieldName = "Origen";
            this.OrigenGridColumn.Caption = "Origen";
            this.OrigenGridColumn.Name = "OrigenGridColumn";
            this.OrigenGridColumn.Visible = true;
            this.OrigenGridColumn.VisibleIndex = 1;
            this.IdGridColumn.FieldName = "ID";
            this.IdGridColumn.Caption = "ID";
            this.IdGridColumn.Name = "IdGridColumn";
            this.IdGridColumn.Visible = true;
            this.IdGridColumn.VisibleIndex = 2;
            this.RFCReceptorGridColumn.FieldName = "RFCReceptor";
            this.RFCReceptorGridColumn.Caption = "RFC Receptor";
            this.RFCReceptorGridColumn.Name = "RFCReceptorGridColumn";
            this.RFCReceptorGridColumn.Visible = true;
            this.RFCReceptorGridColumn.VisibleIndex = 3;
            this.RazonSocialReceptorGridColumn.FieldName = "RazonSocialReceptor";
            this.RazonSocialReceptorGridColumn.Caption = "Razón social receptor";
            this.RazonSocialReceptorGridColumn.Name = "RazonSocialReceptorGridColumn";
            this.RazonSocialReceptorGridColumn.Visible = true;
            this.RazonSocialReceptorGridColumn.VisibleIndex = 4;
            this.RFCEmisorGridColumn.FieldName = "RFCEmisor";
            this.RFCEmisorGridColumn.Caption = "RFC Emisor";
            this.RFCEmisorGridColumn.Name = "RFCEmisorGridColumn";
            this.RFCEmisorGridColumn.Visible = true;
            this.RFCEmisorGridColumn.VisibleIndex = 5;
            this.RazonSocialEmisorGridColumn.FieldName = "RazonSocialEmisor";
            this.RazonSocialEmisorGridColumn.Caption = "Razón social emisor";
            this.RazonSocialEmisorGridColumn.Name = "RazonSocialEmisorGridColumn";
            this.RazonSocialEmisorGridColumn.Visible = true;
            this.RazonSocialEmisorGridColumn.VisibleIndex = 6;
            this.FechaEmisiongridColumn.FieldName = "FechaFacturacion";
            this.FechaEmisiongridColumn.Caption = "Fecha de emisión";
            this.FechaEmisiongridColumn.Name = "FechaEmisiongridColumn";
            this.FechaEmisiongridColumn.Visible = true;
            this.FechaEmisiongridColumn.VisibleIndex = 7;
            this.FechaTimbradoGridColumn.FieldName = "FechaTimbrado";
            this.FechaTimbradoGridColumn.Caption = "Fecha de timbrado";
            this.FechaTimbradoGridColumn.Name = "FechaTimbradoGridColumn";
            this.FechaTimbradoGridColumn.Visible = true;
            this.FechaTimbradoGridColumn.VisibleIndex = 8;
            this.UUIDGridColumn.FieldName = "UUID";
            this.UUIDGridColumn.Caption = "Folio fiscal";
            this.UUIDGridColumn.Name = "UUIDGridColumn";
            this.UUIDGridColumn.Visible = true;
            this.UUIDGridColumn.VisibleIndex = 9;
            this.SerieGridColumn.FieldName = "Serie";
            this.SerieGridColumn.Caption = "Serie";
            this.SerieGridColumn.Name = "SerieGridColumn";
            this.SerieGridColumn.Visible = true;
            this.SerieGridColumn.VisibleIndex = 10;
            this.FolioGridColumn.FieldName = "Folio";
            this.FolioGridColumn.Caption = "Folio";
            this.FolioGridColumn.Name = "FolioGridColumn";
            this.FolioGridColumn.Visible = true;
            this.FolioGridColumn.VisibleIndex = 11;
            this.TipoComprobanteGridColumn.FieldName = "TipoComprobante";
            this.TipoComprobanteGridColumn.Caption = "Tipo";
            this.TipoComprobanteGridColumn.Name = "TipoComprobanteGridColumn";
            this.TipoComprobanteGridColumn.Visible = true;
            this.TipoComprobanteGridColumn.VisibleIndex = 12;
            this.SubTotalGridColumn.FieldName = "Subtotal";
            this.SubTotalGridColumn.Caption = "Subtotal";
            this.SubTotalGridColumn.Name = "SubTotalGridColumn";
            this.SubTotalGridColumn.Visible = true;
            this.SubTotalGridColumn.VisibleIndex = 13;
            this.DescuentoGridColumn.FieldName = "Descuento";
            this.DescuentoGridColumn.Caption = "Descuento";
            this.DescuentoGridColumn.Name = "DescuentoGridColumn";
            this.DescuentoGridColumn.Visible = true;
            this.DescuentoGridColumn.VisibleIndex = 14;
            this.BasegridColumn.FieldName = "ImporteBase";
            this.BasegridColumn.Caption = "Importe base";
            this.BasegridColumn.Name = "BasegridColumn";
            this.BasegridColumn.Visible = true;
            this.BasegridColumn.VisibleIndex = 15;
            this.TotImpTrasgridColumn.FieldName = "TotalImpuestosTrasladados";
            this.TotImpTrasgridColumn.Caption = "Impuestos trasladados";
            this.TotImpTrasgridColumn.Name = "TotImpTrasgridColumn";
            this.TotImpTrasgridColumn.Visible = true;
            this.TotImpTrasgridColumn.VisibleIndex = 16;
            this.TotImpRetgridColumn.FieldName = "TotalImpuestosRetenidos";
            this.TotImpRetgridColumn.Caption = "Impuestos retenidos";
            this.TotImpRetgridColumn.Name = "TotImpRetgridColumn";
            this.TotImpRetgridColumn.Visible = true;
            this.TotImpRetgridColumn.VisibleIndex = 17;
            this.TotalGridColumn.FieldName = "Total";
            this.TotalGridColumn.Caption = "Total";
            this.TotalGridColumn.Name = "TotalGridColumn";
            this.TotalGridColumn.Visible = true;
            this.TotalGridColumn.VisibleIndex = 18;
            this.MonedaGridColumn.FieldName = "Moneda";
            this.MonedaGridColumn.Caption = "Moneda";
            this.MonedaGridColumn.Name = "MonedaGridColumn";
            this.MonedaGridColumn.Visible = true;
            this.MonedaGridColumn.VisibleIndex = 19;
            this.ParidadgridColumn.FieldName = "TipoCambio";
            this.ParidadgridColumn.Caption = "Tipo de cambio";
            this.ParidadgridColumn.Name = "ParidadgridColumn";
            this.ParidadgridColumn.Visible = true;
            this.ParidadgridColumn.VisibleIndex = 20;
            this.EstatusSatgridColumn.FieldName = "EstatusSAT";
            this.EstatusSatgridColumn.Caption = "Estatus SAT";
            this.EstatusSatgridColumn.Name = "EstatusSatgridColumn";
            this.EstatusSatgridColumn.Visible = true;
            this.EstatusSatgridColumn.VisibleIndex = 21;
            this.FhaIniSATgridColumn.FieldName = "FechaIniSAT";
            this.FhaIniSATgridColumn.Caption = "Validado desde";
            this.FhaIniSATgridColumn.Name = "FhaIniSATgridColumn";
            this.FhaIniSATgridColumn.Visible = true;
            this.FhaIniSATgridColumn.VisibleIndex = 22;
            this.FhaUltSATgridColumn.FieldName = "FechaUltSAT";
            this.FhaUltSATgridColumn.Caption = "Última validación";
            this.FhaUltSATgridColumn.Name = "FhaUltSATgridColumn";
            this.FhaUltSATgridColumn.Visible = true;
            this.FhaUltSATgridColumn.VisibleIndex = 23;
            this.MetodoDePagoGridColumn.FieldName = "MetodoDePago";
            this.MetodoDePagoGridColumn.Caption = "Método de pago";
            this.MetodoDePagoGridColumn.Name = "MetodoDePagoGridColumn";
            this.MetodoDePagoGridColumn.Visible = true;
            this.MetodoDePagoGridColumn.VisibleIndex = 24;
            this.FormaDePagoGridColumn.FieldName = "FormaDePago";
            this.FormaDePagoGridColumn.Caption = "Forma de pago";
            this.FormaDePagoGridColumn.Name = "FormaDePagoGridColumn";
            this.FormaDePagoGridColumn.Visible = true;
            this.FormaDePagoGridColumn.VisibleIndex = 25;
            this.CondicionesgridColumn.FieldName = "CondicionesDePago";
            this.CondicionesgridColumn.Caption = "Condiciones de pago";
            this.CondicionesgridColumn.Name = "CondicionesgridColumn";
            this.CondicionesgridColumn.Visible = true;
            this.CondicionesgridColumn.VisibleIndex = 26;
            this.VersionGridColumn.FieldName = "VersionCFDI";
            this.VersionGridColumn.Caption = "Versión";
            this.VersionGridColumn.Name = "VersionGridColumn";
            this.VersionGridColumn.Visible = true;
            this.VersionGridColumn.VisibleIndex = 27;
            this.IsValidGridColumn.FieldName = "IsValid";
            this.IsValidGridColumn.Caption = "Válido";
            this.IsValidGridColumn.Name = "IsValidGridColumn";
            this.IsValidGridColumn.Visible = true;
            this.IsValidGridColumn.VisibleIndex = 28;
            this.IsCancelledGridColumn.FieldName = "Cancelado";
            this.IsCancelledGridColumn.Caption = "Cancelado";
            this.IsCancelledGridColumn.Name = "IsCancelledGridColumn";
            this.IsCancelledGridColumn.Visible = true;
            this.IsCancelledGridColumn.VisibleIndex = 29;
            this.PeriodicidadGridColumn.FieldName = "PeriodicidadPago";
            this.PeriodicidadGridColumn.Caption = "Periodicidad";
            this.PeriodicidadGridColumn.Name = "PeriodicidadGridColumn";
            this.PeriodicidadGridColumn.Visible = true;
            this.PeriodicidadGridColumn.VisibleIndex = 30;
            this.TipoNominaGridColumn.FieldName = "TipoNomina";
            this.TipoNominaGridColumn.Caption = "Tipo de nómina";
            this.TipoNominaGridColumn.Name = "TipoNominaGridColumn";
            this.TipoNominaGridColumn.Visible = true;
            this.TipoNominaGridColumn.VisibleIndex = 31;
            this.IsValidGridColumn.ColumnEdit = this.IsValidRepositoryItemCheckEdit;
            this.IsCancelledGridColumn.ColumnEdit = this.IsCancelledRepositoryItemCheckEdit;
            this.ImportGrid1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.OrigenGridColumn,
            this.IdGridColumn,
            this.RFCReceptorGridColumn,
            this.RazonSocialReceptorGridColumn,
            this.RFCEmisorGridColumn,
            this.RazonSocialEmisorGridColumn,
            this.FechaEmisiongridColumn,
            this.FechaTimbradoGridColumn,
            this.UUIDGridColumn,
            this.SerieGridColumn,
            this.FolioGridColumn,
            this.TipoComprobanteGridColumn,
            this.SubTotalGridColumn,
            this.DescuentoGridColumn,
            this.BasegridColumn,
            this.TotImpTrasgridColumn,
            this.TotImpRetgridColumn,
            this.TotalGridColumn,
            this.MonedaGridColumn,
            this.ParidadgridColumn,
            this.EstatusSatgridColumn,
            this.FhaIniSATgridColumn,
            this.FhaUltSATgridColumn,
            this.MetodoDePagoGridColumn,
            this.FormaDePagoGridColumn,
            this.CondicionesgridColumn,
            this.VersionGridColumn,
            this.IsValidGridColumn,
            this.IsCancelledGridColumn,
            this.PeriodicidadGridColumn,
            this.TipoNominaGridColumn});
            this.ImportGrid1View.GridControl = this.ImportGrid2Control1;
            this.ImportGrid1View.Name = "ImportGrid1View";
            this.ImportGrid1View.OptionsBehavior.Editable = true;
            this.ImportGrid1View.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.ImportGrid1View_RowStyle);
            this.ImportGrid1View.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this.ImportGrid1View_CustomColumnDisplayText);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.ImportGrid2Control1);
            this.ClientPanel.Controls.Add(this.PaginadopanelControl);
            this.ClientPanel.Controls.Add(this.FiltrosPanelControl);
            this.ClientPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.ClientPanel_Paint);
            // 
            // xANC110014
            // 
            this.ClientSize = new System.Drawing.Size(1100, 640);
            this.Name = "xANC110014";
            this.Text = "Comprobantes SAT";
            this.Activated += new System.EventHandler(this.xANC110010_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.xANC110010_FormClosing);
            this.Load += new System.EventHandler(this.xANC110010_Load);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.PanelControl FiltrosPanelControl;
    }
}
