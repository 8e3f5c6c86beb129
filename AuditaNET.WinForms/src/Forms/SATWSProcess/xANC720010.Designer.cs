namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess {
    partial class xANC720010 {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANC720010));
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.ResultGridControl = new DevExpress.XtraGrid.GridControl();
            this.ResultGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.MesGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.TipoGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CFDIDiarioGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.MetadatosGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gMetadatosSATGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gPHPMetadatosSATGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusMetadatosGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.XMLGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DiferenciaXMLGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.EstatusXMLGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.YearComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ProjectsLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.DDBMetadatosbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.DPHPMetadatosbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.VerificarSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.YearComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.DDBMetadatosbarButtonItem,
            this.DPHPMetadatosbarButtonItem});
            this.RibbonControl.MaxItemId = 12;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(940, 154);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 154);
            this.ClientPanel.Size = new System.Drawing.Size(940, 308);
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
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.VerificarSimpleButton);
            this.layoutControl1.Controls.Add(this.ResultGridControl);
            this.layoutControl1.Controls.Add(this.YearComboBoxEdit);
            this.layoutControl1.Controls.Add(this.ProjectsLookUpEdit);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.Root;
            this.layoutControl1.Size = new System.Drawing.Size(940, 308);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // ResultGridControl
            // 
            this.ResultGridControl.Location = new System.Drawing.Point(12, 43);
            this.ResultGridControl.MainView = this.ResultGridView;
            this.ResultGridControl.Name = "ResultGridControl";
            this.ResultGridControl.Size = new System.Drawing.Size(916, 253);
            this.ResultGridControl.TabIndex = 16;
            this.ResultGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ResultGridView});
            // 
            // ResultGridView
            // 
            this.ResultGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.MesGridColumn,
            this.TipoGridColumn,
            this.CFDIDiarioGridColumn,
            this.MetadatosGridColumn,
            this.gMetadatosSATGridColumn,
            this.gPHPMetadatosSATGridColumn,
            this.EstatusMetadatosGridColumn,
            this.XMLGridColumn,
            this.DiferenciaXMLGridColumn,
            this.EstatusXMLGridColumn});
            this.ResultGridView.GridControl = this.ResultGridControl;
            this.ResultGridView.GroupCount = 1;
            this.ResultGridView.Name = "ResultGridView";
            this.ResultGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.TipoGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // MesGridColumn
            // 
            this.MesGridColumn.Caption = "Mes";
            this.MesGridColumn.FieldName = "Mes";
            this.MesGridColumn.Name = "MesGridColumn";
            this.MesGridColumn.OptionsColumn.AllowEdit = false;
            this.MesGridColumn.OptionsColumn.ReadOnly = true;
            this.MesGridColumn.Visible = true;
            this.MesGridColumn.VisibleIndex = 0;
            // 
            // TipoGridColumn
            // 
            this.TipoGridColumn.Caption = "Tipo";
            this.TipoGridColumn.FieldName = "TIPO";
            this.TipoGridColumn.Name = "TipoGridColumn";
            this.TipoGridColumn.OptionsColumn.AllowEdit = false;
            this.TipoGridColumn.OptionsColumn.ReadOnly = true;
            this.TipoGridColumn.Visible = true;
            this.TipoGridColumn.VisibleIndex = 1;
            // 
            // CFDIDiarioGridColumn
            // 
            this.CFDIDiarioGridColumn.Caption = "CFDIDiario";
            this.CFDIDiarioGridColumn.FieldName = "CANTIDAD_METADATOS";
            this.CFDIDiarioGridColumn.Name = "CFDIDiarioGridColumn";
            this.CFDIDiarioGridColumn.OptionsColumn.AllowEdit = false;
            this.CFDIDiarioGridColumn.OptionsColumn.ReadOnly = true;
            this.CFDIDiarioGridColumn.Visible = true;
            this.CFDIDiarioGridColumn.VisibleIndex = 1;
            // 
            // MetadatosGridColumn
            // 
            this.MetadatosGridColumn.Caption = "Metadatos";
            this.MetadatosGridColumn.FieldName = "Cantidad_DetMetadatos";
            this.MetadatosGridColumn.Name = "MetadatosGridColumn";
            this.MetadatosGridColumn.OptionsColumn.AllowEdit = false;
            this.MetadatosGridColumn.OptionsColumn.ReadOnly = true;
            this.MetadatosGridColumn.Visible = true;
            this.MetadatosGridColumn.VisibleIndex = 2;
            // 
            // gMetadatosSATGridColumn
            // 
            this.gMetadatosSATGridColumn.Caption = "gMetadatosSAT";
            this.gMetadatosSATGridColumn.FieldName = "Cantidad_gMetadatosSAT";
            this.gMetadatosSATGridColumn.Name = "gMetadatosSATGridColumn";
            this.gMetadatosSATGridColumn.OptionsColumn.AllowEdit = false;
            this.gMetadatosSATGridColumn.OptionsColumn.ReadOnly = true;
            // 
            // gPHPMetadatosSATGridColumn
            // 
            this.gPHPMetadatosSATGridColumn.Caption = "PHP";
            this.gPHPMetadatosSATGridColumn.FieldName = "Cantidad_gPHPMetadatosSAT";
            this.gPHPMetadatosSATGridColumn.Name = "gPHPMetadatosSATGridColumn";
            this.gPHPMetadatosSATGridColumn.OptionsColumn.AllowEdit = false;
            this.gPHPMetadatosSATGridColumn.OptionsColumn.ReadOnly = true;
            this.gPHPMetadatosSATGridColumn.Visible = true;
            this.gPHPMetadatosSATGridColumn.VisibleIndex = 3;
            // 
            // EstatusMetadatosGridColumn
            // 
            this.EstatusMetadatosGridColumn.Caption = "Estatus Metadatos";
            this.EstatusMetadatosGridColumn.FieldName = "EstatusMetadatos";
            this.EstatusMetadatosGridColumn.Name = "EstatusMetadatosGridColumn";
            this.EstatusMetadatosGridColumn.OptionsColumn.AllowEdit = false;
            this.EstatusMetadatosGridColumn.OptionsColumn.ReadOnly = true;
            this.EstatusMetadatosGridColumn.Visible = true;
            this.EstatusMetadatosGridColumn.VisibleIndex = 4;
            // 
            // XMLGridColumn
            // 
            this.XMLGridColumn.Caption = "XML";
            this.XMLGridColumn.FieldName = "CANTIDAD_SAT";
            this.XMLGridColumn.Name = "XMLGridColumn";
            this.XMLGridColumn.OptionsColumn.AllowEdit = false;
            this.XMLGridColumn.OptionsColumn.ReadOnly = true;
            this.XMLGridColumn.Visible = true;
            this.XMLGridColumn.VisibleIndex = 5;
            // 
            // DiferenciaXMLGridColumn
            // 
            this.DiferenciaXMLGridColumn.Caption = "Diferencia XML";
            this.DiferenciaXMLGridColumn.FieldName = "DiferenciaXML";
            this.DiferenciaXMLGridColumn.Name = "DiferenciaXMLGridColumn";
            this.DiferenciaXMLGridColumn.OptionsColumn.AllowEdit = false;
            this.DiferenciaXMLGridColumn.OptionsColumn.ReadOnly = true;
            this.DiferenciaXMLGridColumn.Visible = true;
            this.DiferenciaXMLGridColumn.VisibleIndex = 6;
            // 
            // EstatusXMLGridColumn
            // 
            this.EstatusXMLGridColumn.Caption = "Estatus XML";
            this.EstatusXMLGridColumn.FieldName = "EstatusXML";
            this.EstatusXMLGridColumn.Name = "EstatusXMLGridColumn";
            this.EstatusXMLGridColumn.OptionsColumn.AllowEdit = false;
            this.EstatusXMLGridColumn.OptionsColumn.ReadOnly = true;
            this.EstatusXMLGridColumn.Visible = true;
            this.EstatusXMLGridColumn.VisibleIndex = 7;
            // 
            // YearComboBoxEdit
            // 
            this.YearComboBoxEdit.Location = new System.Drawing.Point(60, 12);
            this.YearComboBoxEdit.Name = "YearComboBoxEdit";
            this.YearComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.YearComboBoxEdit.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.YearComboBoxEdit.Properties.DropDownRows = 12;
            this.YearComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.YearComboBoxEdit.Size = new System.Drawing.Size(200, 22);
            this.YearComboBoxEdit.StyleController = this.layoutControl1;
            this.YearComboBoxEdit.TabIndex = 4;
            // 
            // ProjectsLookUpEdit
            // 
            this.ProjectsLookUpEdit.Location = new System.Drawing.Point(312, 12);
            this.ProjectsLookUpEdit.Name = "ProjectsLookUpEdit";
            this.ProjectsLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ProjectsLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PROJECTID", "ID", 15, DevExpress.Utils.FormatType.Numeric, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("PROJECTNAME", "PROYECTO", 50, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Default, DevExpress.Data.ColumnSortOrder.None, DevExpress.Utils.DefaultBoolean.Default)});
            this.ProjectsLookUpEdit.Size = new System.Drawing.Size(201, 22);
            this.ProjectsLookUpEdit.StyleController = this.layoutControl1;
            this.ProjectsLookUpEdit.TabIndex = 5;
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem3,
            this.layoutControlItem4,
            this.layoutControlItem2,
            this.emptySpaceItem1,
            this.layoutControlItem1});
            this.Root.Name = "Root";
            this.Root.Size = new System.Drawing.Size(940, 308);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.YearComboBoxEdit;
            this.layoutControlItem3.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem3.CustomizationFormText = "Año:";
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(252, 31);
            this.layoutControlItem3.Text = "Año:";
            this.layoutControlItem3.TextSize = new System.Drawing.Size(45, 13);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.ProjectsLookUpEdit;
            this.layoutControlItem4.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.layoutControlItem4.CustomizationFormText = "Empresa:";
            this.layoutControlItem4.Location = new System.Drawing.Point(252, 0);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(253, 31);
            this.layoutControlItem4.Text = "Empresa:";
            this.layoutControlItem4.TextSize = new System.Drawing.Size(45, 13);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.ResultGridControl;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 31);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(920, 257);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(643, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(277, 31);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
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
            this.ribbonPageGroup1.ItemLinks.Add(this.DDBMetadatosbarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.DPHPMetadatosbarButtonItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Procesos";
            // 
            // DDBMetadatosbarButtonItem
            // 
            this.DDBMetadatosbarButtonItem.Caption = "Descargar DBMetadatos";
            this.DDBMetadatosbarButtonItem.Id = 10;
            this.DDBMetadatosbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("DDBMetadatosbarButtonItem.ImageOptions.Image")));
            this.DDBMetadatosbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("DDBMetadatosbarButtonItem.ImageOptions.LargeImage")));
            this.DDBMetadatosbarButtonItem.Name = "DDBMetadatosbarButtonItem";
            this.DDBMetadatosbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DDBMetadatosbarButtonItem_ItemClick);
            // 
            // DPHPMetadatosbarButtonItem
            // 
            this.DPHPMetadatosbarButtonItem.Caption = "Descargar PHPMetadatos";
            this.DPHPMetadatosbarButtonItem.Id = 11;
            this.DPHPMetadatosbarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("DPHPMetadatosbarButtonItem.ImageOptions.Image")));
            this.DPHPMetadatosbarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("DPHPMetadatosbarButtonItem.ImageOptions.LargeImage")));
            this.DPHPMetadatosbarButtonItem.Name = "DPHPMetadatosbarButtonItem";
            this.DPHPMetadatosbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.DPHPMetadatosbarButtonItem_ItemClick);
            // 
            // VerificarSimpleButton
            // 
            this.VerificarSimpleButton.Location = new System.Drawing.Point(517, 12);
            this.VerificarSimpleButton.Name = "VerificarSimpleButton";
            this.VerificarSimpleButton.Size = new System.Drawing.Size(134, 27);
            this.VerificarSimpleButton.StyleController = this.layoutControl1;
            this.VerificarSimpleButton.TabIndex = 17;
            this.VerificarSimpleButton.Text = "Verificar";
            this.VerificarSimpleButton.Click += new System.EventHandler(this.VerificarSimpleButton_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.VerificarSimpleButton;
            this.layoutControlItem1.Location = new System.Drawing.Point(505, 0);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(138, 31);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // xANC720010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(940, 499);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANC720010.IconOptions.Icon")));
            this.Name = "xANC720010";
            this.Text = "Validador de Conciliación";
            this.Load += new System.EventHandler(this.xANC720010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ResultGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.YearComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProjectsLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraEditors.ComboBoxEdit YearComboBoxEdit;
        private DevExpress.XtraEditors.LookUpEdit ProjectsLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraGrid.GridControl ResultGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView ResultGridView;
        private DevExpress.XtraGrid.Columns.GridColumn MesGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn TipoGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn CFDIDiarioGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn MetadatosGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gMetadatosSATGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gPHPMetadatosSATGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusMetadatosGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn XMLGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn DiferenciaXMLGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn EstatusXMLGridColumn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem DDBMetadatosbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem DPHPMetadatosbarButtonItem;
        private DevExpress.XtraEditors.SimpleButton VerificarSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
