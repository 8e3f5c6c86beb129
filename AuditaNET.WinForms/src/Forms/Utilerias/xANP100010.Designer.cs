namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Utilerias
{
    partial class xANP100010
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xANP100010));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.VerEjemplosimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.DirectorioDeEntradabuttonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.DirectorioDeSalidabuttonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.BancocomboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.DirectorioDeSalidalayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DirectorioDeEntradalayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.BancolayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.OptionsRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.GeneralRibbonPageGroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.BuildBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.Progresstimer = new System.Windows.Forms.Timer(this.components);
            this.TipoDeCambiosimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            this.ClientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeEntradabuttonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeSalidabuttonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BancocomboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeSalidalayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeEntradalayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BancolayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.BuildBarButtonItem});
            this.RibbonControl.MaxItemId = 11;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.OptionsRibbonPage});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(790, 141);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            this.RibbonControl.Click += new System.EventHandler(this.RibbonControl_Click);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.layoutControl1);
            this.ClientPanel.Location = new System.Drawing.Point(0, 141);
            this.ClientPanel.Size = new System.Drawing.Size(790, 434);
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
            this.layoutControl1.Controls.Add(this.VerEjemplosimpleButton);
            this.layoutControl1.Controls.Add(this.DirectorioDeEntradabuttonEdit);
            this.layoutControl1.Controls.Add(this.DirectorioDeSalidabuttonEdit);
            this.layoutControl1.Controls.Add(this.BancocomboBoxEdit);
            this.layoutControl1.Controls.Add(this.TipoDeCambiosimpleButton);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsView.UseDefaultDragAndDropRendering = false;
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(790, 434);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // VerEjemplosimpleButton
            // 
            this.VerEjemplosimpleButton.Location = new System.Drawing.Point(597, 48);
            this.VerEjemplosimpleButton.Name = "VerEjemplosimpleButton";
            this.VerEjemplosimpleButton.Size = new System.Drawing.Size(134, 22);
            this.VerEjemplosimpleButton.StyleController = this.layoutControl1;
            this.VerEjemplosimpleButton.TabIndex = 10;
            this.VerEjemplosimpleButton.Text = "Ver Ejemplo";
            this.VerEjemplosimpleButton.Click += new System.EventHandler(this.VerEjemplosimpleButton_Click);
            // 
            // DirectorioDeEntradabuttonEdit
            // 
            this.DirectorioDeEntradabuttonEdit.EditValue = "";
            this.DirectorioDeEntradabuttonEdit.Location = new System.Drawing.Point(118, 48);
            this.DirectorioDeEntradabuttonEdit.MenuManager = this.RibbonControl;
            this.DirectorioDeEntradabuttonEdit.Name = "DirectorioDeEntradabuttonEdit";
            this.DirectorioDeEntradabuttonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DirectorioDeEntradabuttonEdit.Size = new System.Drawing.Size(475, 20);
            this.DirectorioDeEntradabuttonEdit.StyleController = this.layoutControl1;
            this.DirectorioDeEntradabuttonEdit.TabIndex = 9;
            this.DirectorioDeEntradabuttonEdit.Click += new System.EventHandler(this.DirectorioDeEntrada);
            // 
            // DirectorioDeSalidabuttonEdit
            // 
            this.DirectorioDeSalidabuttonEdit.Location = new System.Drawing.Point(118, 72);
            this.DirectorioDeSalidabuttonEdit.MenuManager = this.RibbonControl;
            this.DirectorioDeSalidabuttonEdit.Name = "DirectorioDeSalidabuttonEdit";
            this.DirectorioDeSalidabuttonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.DirectorioDeSalidabuttonEdit.Size = new System.Drawing.Size(475, 20);
            this.DirectorioDeSalidabuttonEdit.StyleController = this.layoutControl1;
            this.DirectorioDeSalidabuttonEdit.TabIndex = 8;
            this.DirectorioDeSalidabuttonEdit.Click += new System.EventHandler(this.DirectorioDeSalida);
            // 
            // BancocomboBoxEdit
            // 
            this.BancocomboBoxEdit.Location = new System.Drawing.Point(118, 24);
            this.BancocomboBoxEdit.MenuManager = this.RibbonControl;
            this.BancocomboBoxEdit.Name = "BancocomboBoxEdit";
            this.BancocomboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.BancocomboBoxEdit.Properties.Items.AddRange(new object[] {
            "BBVA BANCOMER",
            "BANAMEX",
            "HSBC",
            "MULTIBANCO"});
            this.BancocomboBoxEdit.Size = new System.Drawing.Size(475, 20);
            this.BancocomboBoxEdit.StyleController = this.layoutControl1;
            this.BancocomboBoxEdit.TabIndex = 11;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.emptySpaceItem3,
            this.DirectorioDeSalidalayoutControlItem,
            this.DirectorioDeEntradalayoutControlItem,
            this.emptySpaceItem2,
            this.layoutControlItem3,
            this.emptySpaceItem4,
            this.emptySpaceItem5,
            this.BancolayoutControlItem,
            this.layoutControlItem1});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new System.Drawing.Size(790, 434);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(585, 12);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 84);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(585, 330);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // DirectorioDeSalidalayoutControlItem
            // 
            this.DirectorioDeSalidalayoutControlItem.Control = this.DirectorioDeSalidabuttonEdit;
            this.DirectorioDeSalidalayoutControlItem.Location = new System.Drawing.Point(0, 60);
            this.DirectorioDeSalidalayoutControlItem.Name = "DirectorioDeSalidalayoutControlItem";
            this.DirectorioDeSalidalayoutControlItem.Size = new System.Drawing.Size(585, 24);
            this.DirectorioDeSalidalayoutControlItem.Text = "Directorio De Salida";
            this.DirectorioDeSalidalayoutControlItem.TextSize = new System.Drawing.Size(103, 13);
            // 
            // DirectorioDeEntradalayoutControlItem
            // 
            this.DirectorioDeEntradalayoutControlItem.Control = this.DirectorioDeEntradabuttonEdit;
            this.DirectorioDeEntradalayoutControlItem.Location = new System.Drawing.Point(0, 36);
            this.DirectorioDeEntradalayoutControlItem.Name = "DirectorioDeEntradalayoutControlItem";
            this.DirectorioDeEntradalayoutControlItem.Size = new System.Drawing.Size(585, 24);
            this.DirectorioDeEntradalayoutControlItem.Text = "Directorio De Entrada";
            this.DirectorioDeEntradalayoutControlItem.TextSize = new System.Drawing.Size(103, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(585, 62);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(138, 352);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.VerEjemplosimpleButton;
            this.layoutControlItem3.Location = new System.Drawing.Point(585, 36);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(138, 26);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(585, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(138, 10);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(723, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(47, 414);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // BancolayoutControlItem
            // 
            this.BancolayoutControlItem.Control = this.BancocomboBoxEdit;
            this.BancolayoutControlItem.Location = new System.Drawing.Point(0, 12);
            this.BancolayoutControlItem.Name = "BancolayoutControlItem";
            this.BancolayoutControlItem.Size = new System.Drawing.Size(585, 24);
            this.BancolayoutControlItem.Text = "Banco";
            this.BancolayoutControlItem.TextSize = new System.Drawing.Size(103, 13);
            // 
            // OptionsRibbonPage
            // 
            this.OptionsRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.GeneralRibbonPageGroup});
            this.OptionsRibbonPage.Name = "OptionsRibbonPage";
            this.OptionsRibbonPage.Text = "Opciones";
            // 
            // GeneralRibbonPageGroup
            // 
            this.GeneralRibbonPageGroup.ItemLinks.Add(this.BuildBarButtonItem);
            this.GeneralRibbonPageGroup.Name = "GeneralRibbonPageGroup";
            this.GeneralRibbonPageGroup.Text = "General";
            // 
            // BuildBarButtonItem
            // 
            this.BuildBarButtonItem.Caption = "Procesar";
            this.BuildBarButtonItem.Id = 9;
            this.BuildBarButtonItem.ImageOptions.LargeImage = global::LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties.Resources._28;
            this.BuildBarButtonItem.Name = "BuildBarButtonItem";
            this.BuildBarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            toolTipTitleItem1.Text = "Procesar";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Ejecuta el proceso de generación de los impuestos x Producto";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Soluciones Ejemplo";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipSeparatorItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.BuildBarButtonItem.SuperTip = superToolTip1;
            this.BuildBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BuildBarButtonItem_ItemClick);
            // 
            // TipoDeCambiosimpleButton
            // 
            this.TipoDeCambiosimpleButton.Location = new System.Drawing.Point(597, 22);
            this.TipoDeCambiosimpleButton.Name = "TipoDeCambiosimpleButton";
            this.TipoDeCambiosimpleButton.Size = new System.Drawing.Size(134, 22);
            this.TipoDeCambiosimpleButton.StyleController = this.layoutControl1;
            this.TipoDeCambiosimpleButton.TabIndex = 12;
            this.TipoDeCambiosimpleButton.Text = "Agregar Tipo de Cambio";
            this.TipoDeCambiosimpleButton.Click += new System.EventHandler(this.TipoDeCambiosimpleButton_Click);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.TipoDeCambiosimpleButton;
            this.layoutControlItem1.Location = new System.Drawing.Point(585, 10);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(138, 26);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // xANP100010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(790, 599);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xANP100010.IconOptions.Icon")));
            this.Name = "xANP100010";
            this.Text = "Utilería para convertir .xls de un formato a otro";
            this.Load += new System.EventHandler(this.xANP100010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            this.ClientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeEntradabuttonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeSalidabuttonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BancocomboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeSalidalayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DirectorioDeEntradalayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BancolayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraBars.BarButtonItem BuildBarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage OptionsRibbonPage;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup GeneralRibbonPageGroup;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private System.Windows.Forms.Timer Progresstimer;
        private DevExpress.XtraEditors.SimpleButton VerEjemplosimpleButton;
        private DevExpress.XtraEditors.ButtonEdit DirectorioDeEntradabuttonEdit;
        private DevExpress.XtraEditors.ButtonEdit DirectorioDeSalidabuttonEdit;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem DirectorioDeSalidalayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem DirectorioDeEntradalayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.ComboBoxEdit BancocomboBoxEdit;
        private DevExpress.XtraLayout.LayoutControlItem BancolayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton TipoDeCambiosimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
