namespace DrataNo.Forms
{
    partial class xGRC110010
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xGRC110010));
            this.GeneralRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.OpcionesRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.AgregarBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.EditarbarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.EliminarbarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.RCFSgridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.RFCgridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialgridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.IDgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RFCgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.RazonSocialgridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.CapturagroupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.CancelarsimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.IDtextEdit = new DevExpress.XtraEditors.TextEdit();
            this.AceptarsimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.RazonSociallabelControl = new DevExpress.XtraEditors.LabelControl();
            this.RFClabelControl = new DevExpress.XtraEditors.LabelControl();
            this.RAZONSOCIALtextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RFCtextEdit = new DevExpress.XtraEditors.TextEdit();
            this.RFClayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.CapturalayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RCFSgridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturagroupControl1)).BeginInit();
            this.CapturagroupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IDtextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RAZONSOCIALtextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFCtextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFClayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturalayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.AgregarBarButtonItem,
            this.EditarbarButtonItem1,
            this.EliminarbarButtonItem1});
            this.RibbonControl.MaxItemId = 13;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.GeneralRibbonPage});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(441, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 130);
            this.ClientPanel.Size = new System.Drawing.Size(441, 442);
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
            // GeneralRibbonPage
            // 
            this.GeneralRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.OpcionesRibbonPageGroup});
            this.GeneralRibbonPage.Name = "GeneralRibbonPage";
            this.GeneralRibbonPage.Text = "General";
            // 
            // OpcionesRibbonPageGroup
            // 
            this.OpcionesRibbonPageGroup.ItemLinks.Add(this.AgregarBarButtonItem);
            this.OpcionesRibbonPageGroup.ItemLinks.Add(this.EditarbarButtonItem1);
            this.OpcionesRibbonPageGroup.ItemLinks.Add(this.EliminarbarButtonItem1);
            this.OpcionesRibbonPageGroup.Name = "OpcionesRibbonPageGroup";
            this.OpcionesRibbonPageGroup.Text = "Opciones";
            // 
            // AgregarBarButtonItem
            // 
            this.AgregarBarButtonItem.Caption = "Agregar";
            this.AgregarBarButtonItem.Id = 9;
            this.AgregarBarButtonItem.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("AgregarBarButtonItem.ImageOptions.Image")));
            this.AgregarBarButtonItem.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("AgregarBarButtonItem.ImageOptions.LargeImage")));
            this.AgregarBarButtonItem.Name = "AgregarBarButtonItem";
            this.AgregarBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AgregarBarButtonItem_ItemClick);
            // 
            // EditarbarButtonItem1
            // 
            this.EditarbarButtonItem1.Caption = "Editar";
            this.EditarbarButtonItem1.Id = 10;
            this.EditarbarButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("EditarbarButtonItem1.ImageOptions.Image")));
            this.EditarbarButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("EditarbarButtonItem1.ImageOptions.LargeImage")));
            this.EditarbarButtonItem1.Name = "EditarbarButtonItem1";
            this.EditarbarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EditarbarButtonItem1_ItemClick);
            // 
            // EliminarbarButtonItem1
            // 
            this.EliminarbarButtonItem1.Caption = "Eliminar";
            this.EliminarbarButtonItem1.Id = 12;
            this.EliminarbarButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("EliminarbarButtonItem1.ImageOptions.Image")));
            this.EliminarbarButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("EliminarbarButtonItem1.ImageOptions.LargeImage")));
            this.EliminarbarButtonItem1.Name = "EliminarbarButtonItem1";
            this.EliminarbarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.EliminarbarButtonItem1_ItemClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "RFC : ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Razon Social : ";
            // 
            // RCFSgridControl1
            // 
            this.RCFSgridControl1.Location = new System.Drawing.Point(12, 101);
            this.RCFSgridControl1.MainView = this.gridView1;
            this.RCFSgridControl1.MenuManager = this.RibbonControl;
            this.RCFSgridControl1.Name = "RCFSgridControl1";
            this.RCFSgridControl1.Size = new System.Drawing.Size(403, 302);
            this.RCFSgridControl1.TabIndex = 5;
            this.RCFSgridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.RFCgridColumn1,
            this.RazonSocialgridColumn1});
            this.gridView1.GridControl = this.RCFSgridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // RFCgridColumn1
            // 
            this.RFCgridColumn1.Caption = "RFC";
            this.RFCgridColumn1.FieldName = "RFC";
            this.RFCgridColumn1.Name = "RFCgridColumn1";
            this.RFCgridColumn1.Visible = true;
            this.RFCgridColumn1.VisibleIndex = 0;
            this.RFCgridColumn1.Width = 545;
            // 
            // RazonSocialgridColumn1
            // 
            this.RazonSocialgridColumn1.Caption = "Razon Social";
            this.RazonSocialgridColumn1.FieldName = "RAZONSOCIAL";
            this.RazonSocialgridColumn1.Name = "RazonSocialgridColumn1";
            this.RazonSocialgridColumn1.Visible = true;
            this.RazonSocialgridColumn1.VisibleIndex = 1;
            this.RazonSocialgridColumn1.Width = 1077;
            // 
            // layoutControl1
            // 
            this.layoutControl1.Controls.Add(this.gridControl1);
            this.layoutControl1.Controls.Add(this.CapturagroupControl1);
            this.layoutControl1.Location = new System.Drawing.Point(3, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.RFClayoutControlGroup;
            this.layoutControl1.Size = new System.Drawing.Size(430, 432);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // gridControl1
            // 
            this.gridControl1.Location = new System.Drawing.Point(12, 126);
            this.gridControl1.MainView = this.gridView2;
            this.gridControl1.MenuManager = this.RibbonControl;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(406, 275);
            this.gridControl1.TabIndex = 5;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.IDgridColumn,
            this.RFCgridColumn,
            this.RazonSocialgridColumn});
            this.gridView2.GridControl = this.gridControl1;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsBehavior.ReadOnly = true;
            this.gridView2.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gridView2_RowCellClick);
            // 
            // IDgridColumn
            // 
            this.IDgridColumn.Caption = "ID";
            this.IDgridColumn.FieldName = "NUM_DOC";
            this.IDgridColumn.Name = "IDgridColumn";
            // 
            // RFCgridColumn
            // 
            this.RFCgridColumn.Caption = "RFC";
            this.RFCgridColumn.FieldName = "RFC";
            this.RFCgridColumn.Name = "RFCgridColumn";
            this.RFCgridColumn.Visible = true;
            this.RFCgridColumn.VisibleIndex = 0;
            this.RFCgridColumn.Width = 539;
            // 
            // RazonSocialgridColumn
            // 
            this.RazonSocialgridColumn.Caption = "Razon Social";
            this.RazonSocialgridColumn.FieldName = "RAZONSOCIAL";
            this.RazonSocialgridColumn.Name = "RazonSocialgridColumn";
            this.RazonSocialgridColumn.Visible = true;
            this.RazonSocialgridColumn.VisibleIndex = 1;
            this.RazonSocialgridColumn.Width = 1083;
            // 
            // CapturagroupControl1
            // 
            this.CapturagroupControl1.Controls.Add(this.CancelarsimpleButton);
            this.CapturagroupControl1.Controls.Add(this.labelControl1);
            this.CapturagroupControl1.Controls.Add(this.IDtextEdit);
            this.CapturagroupControl1.Controls.Add(this.AceptarsimpleButton);
            this.CapturagroupControl1.Controls.Add(this.RazonSociallabelControl);
            this.CapturagroupControl1.Controls.Add(this.RFClabelControl);
            this.CapturagroupControl1.Controls.Add(this.RAZONSOCIALtextEdit);
            this.CapturagroupControl1.Controls.Add(this.RFCtextEdit);
            this.CapturagroupControl1.Location = new System.Drawing.Point(12, 12);
            this.CapturagroupControl1.Name = "CapturagroupControl1";
            this.CapturagroupControl1.Size = new System.Drawing.Size(406, 110);
            this.CapturagroupControl1.TabIndex = 4;
            this.CapturagroupControl1.Text = "Captura";
            // 
            // CancelarsimpleButton
            // 
            this.CancelarsimpleButton.Location = new System.Drawing.Point(292, 32);
            this.CancelarsimpleButton.Name = "CancelarsimpleButton";
            this.CancelarsimpleButton.Size = new System.Drawing.Size(53, 23);
            this.CancelarsimpleButton.TabIndex = 7;
            this.CancelarsimpleButton.Text = "Cancelar";
            this.CancelarsimpleButton.Click += new System.EventHandler(this.CancelarsimpleButton_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(5, 28);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(15, 13);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "ID:";
            this.labelControl1.Visible = false;
            // 
            // IDtextEdit
            // 
            this.IDtextEdit.Location = new System.Drawing.Point(24, 23);
            this.IDtextEdit.MenuManager = this.RibbonControl;
            this.IDtextEdit.Name = "IDtextEdit";
            this.IDtextEdit.Size = new System.Drawing.Size(10, 20);
            this.IDtextEdit.TabIndex = 5;
            this.IDtextEdit.Visible = false;
            // 
            // AceptarsimpleButton
            // 
            this.AceptarsimpleButton.Location = new System.Drawing.Point(227, 32);
            this.AceptarsimpleButton.Name = "AceptarsimpleButton";
            this.AceptarsimpleButton.Size = new System.Drawing.Size(53, 23);
            this.AceptarsimpleButton.TabIndex = 4;
            this.AceptarsimpleButton.Text = "Aceptar";
            this.AceptarsimpleButton.Click += new System.EventHandler(this.AceptarsimpleButton_Click);
            // 
            // RazonSociallabelControl
            // 
            this.RazonSociallabelControl.Location = new System.Drawing.Point(12, 66);
            this.RazonSociallabelControl.Name = "RazonSociallabelControl";
            this.RazonSociallabelControl.Size = new System.Drawing.Size(64, 13);
            this.RazonSociallabelControl.TabIndex = 3;
            this.RazonSociallabelControl.Text = "Razon Social:";
            // 
            // RFClabelControl
            // 
            this.RFClabelControl.Location = new System.Drawing.Point(52, 40);
            this.RFClabelControl.Name = "RFClabelControl";
            this.RFClabelControl.Size = new System.Drawing.Size(24, 13);
            this.RFClabelControl.TabIndex = 2;
            this.RFClabelControl.Text = "RFC:";
            // 
            // RAZONSOCIALtextEdit
            // 
            this.RAZONSOCIALtextEdit.Location = new System.Drawing.Point(82, 63);
            this.RAZONSOCIALtextEdit.MenuManager = this.RibbonControl;
            this.RAZONSOCIALtextEdit.Name = "RAZONSOCIALtextEdit";
            this.RAZONSOCIALtextEdit.Size = new System.Drawing.Size(263, 20);
            this.RAZONSOCIALtextEdit.TabIndex = 1;
            // 
            // RFCtextEdit
            // 
            this.RFCtextEdit.Location = new System.Drawing.Point(82, 37);
            this.RFCtextEdit.MenuManager = this.RibbonControl;
            this.RFCtextEdit.Name = "RFCtextEdit";
            this.RFCtextEdit.Size = new System.Drawing.Size(100, 20);
            this.RFCtextEdit.TabIndex = 0;
            // 
            // RFClayoutControlGroup
            // 
            this.RFClayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.RFClayoutControlGroup.GroupBordersVisible = false;
            this.RFClayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.CapturalayoutControlItem,
            this.emptySpaceItem1,
            this.layoutControlItem2});
            this.RFClayoutControlGroup.Name = "RFClayoutControlGroup";
            this.RFClayoutControlGroup.Size = new System.Drawing.Size(430, 432);
            this.RFClayoutControlGroup.Text = "RFClayoutControlGroup1";
            this.RFClayoutControlGroup.TextVisible = false;
            // 
            // CapturalayoutControlItem
            // 
            this.CapturalayoutControlItem.Control = this.CapturagroupControl1;
            this.CapturalayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.CapturalayoutControlItem.Name = "CapturalayoutControlItem";
            this.CapturalayoutControlItem.Size = new System.Drawing.Size(410, 114);
            this.CapturalayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.CapturalayoutControlItem.TextVisible = false;
            this.CapturalayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 393);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(410, 19);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.gridControl1;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 114);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(410, 279);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // xGRC110010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 603);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xGRC110010.IconOptions.Icon")));
            this.Name = "xGRC110010";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "RFCS";
            this.Load += new System.EventHandler(this.xGRC110010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RCFSgridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturagroupControl1)).EndInit();
            this.CapturagroupControl1.ResumeLayout(false);
            this.CapturagroupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IDtextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RAZONSOCIALtextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFCtextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RFClayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CapturalayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarButtonItem AgregarBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage GeneralRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup OpcionesRibbonPageGroup;
        private DevExpress.XtraBars.BarButtonItem EditarbarButtonItem1;
        private DevExpress.XtraGrid.GridControl RCFSgridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn RFCgridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn RazonSocialgridColumn1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarButtonItem EliminarbarButtonItem1;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.GroupControl CapturagroupControl1;
        private DevExpress.XtraEditors.SimpleButton AceptarsimpleButton;
        private DevExpress.XtraEditors.LabelControl RazonSociallabelControl;
        private DevExpress.XtraEditors.LabelControl RFClabelControl;
        private DevExpress.XtraEditors.TextEdit RAZONSOCIALtextEdit;
        private DevExpress.XtraEditors.TextEdit RFCtextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup RFClayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem CapturalayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn RFCgridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn RazonSocialgridColumn;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit IDtextEdit;
        private DevExpress.XtraGrid.Columns.GridColumn IDgridColumn;
        private DevExpress.XtraEditors.SimpleButton CancelarsimpleButton;
    }
}
