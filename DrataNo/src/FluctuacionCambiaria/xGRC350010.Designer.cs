namespace DrataNo.Forms.FluctuacionCambiaria
{
    partial class xGRC350010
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(xGRC350010));
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ImportarbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.CuentasbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.TDCbarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            this.ImportarclientesbarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ImportarproveedoresbarButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // RibbonControl
            // 
            this.RibbonControl.ApplicationButtonImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("RibbonControl.ApplicationButtonImageOptions.Image")));
            this.RibbonControl.ExpandCollapseItem.Id = 0;
            this.RibbonControl.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ImportarbarButtonItem,
            this.CuentasbarButtonItem,
            this.TDCbarButtonItem,
            this.ImportarclientesbarButtonItem1,
            this.ImportarproveedoresbarButtonItem1});
            this.RibbonControl.MaxItemId = 15;
            this.RibbonControl.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.RibbonControl.SearchEditItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.RibbonControl.SearchEditItem.EditWidth = 150;
            this.RibbonControl.SearchEditItem.Id = -5000;
            this.RibbonControl.SearchEditItem.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.RibbonControl.Size = new System.Drawing.Size(640, 130);
            this.RibbonControl.Toolbar.ShowCustomizeItem = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Location = new System.Drawing.Point(0, 130);
            this.ClientPanel.Size = new System.Drawing.Size(640, 107);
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
            this.ribbonPage1.Text = "General";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.ImportarbarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.CuentasbarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.TDCbarButtonItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.ImportarclientesbarButtonItem1);
            this.ribbonPageGroup1.ItemLinks.Add(this.ImportarproveedoresbarButtonItem1);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "Opciones";
            // 
            // ImportarbarButtonItem
            // 
            this.ImportarbarButtonItem.Caption = "Importar Informacion de cuentas de mayor";
            this.ImportarbarButtonItem.Id = 10;
            this.ImportarbarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("ImportarbarButtonItem.ImageOptions.SvgImage")));
            this.ImportarbarButtonItem.Name = "ImportarbarButtonItem";
            this.ImportarbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportarbarButtonItem_ItemClick);
            // 
            // CuentasbarButtonItem
            // 
            this.CuentasbarButtonItem.Caption = "Importar Tipo de Cuentas";
            this.CuentasbarButtonItem.Id = 11;
            this.CuentasbarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("CuentasbarButtonItem.ImageOptions.SvgImage")));
            this.CuentasbarButtonItem.Name = "CuentasbarButtonItem";
            this.CuentasbarButtonItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.CuentasbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CuentasbarButtonItem_ItemClick);
            // 
            // TDCbarButtonItem
            // 
            this.TDCbarButtonItem.Caption = "Importar TDC";
            this.TDCbarButtonItem.Id = 12;
            this.TDCbarButtonItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("TDCbarButtonItem.ImageOptions.SvgImage")));
            this.TDCbarButtonItem.Name = "TDCbarButtonItem";
            this.TDCbarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.TDCbarButtonItem_ItemClick);
            // 
            // ImportarclientesbarButtonItem1
            // 
            this.ImportarclientesbarButtonItem1.Caption = "Importar Clientes";
            this.ImportarclientesbarButtonItem1.Id = 13;
            this.ImportarclientesbarButtonItem1.ImageOptions.Image = global::DrataNo.Properties.Resources._2;
            this.ImportarclientesbarButtonItem1.Name = "ImportarclientesbarButtonItem1";
            this.ImportarclientesbarButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.ImportarclientesbarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportarclientesbarButtonItem1_ItemClick);
            // 
            // ImportarproveedoresbarButtonItem1
            // 
            this.ImportarproveedoresbarButtonItem1.Caption = "Importar Proveedores";
            this.ImportarproveedoresbarButtonItem1.Id = 14;
            this.ImportarproveedoresbarButtonItem1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("ImportarproveedoresbarButtonItem1.ImageOptions.Image")));
            this.ImportarproveedoresbarButtonItem1.ImageOptions.LargeImage = ((System.Drawing.Image)(resources.GetObject("ImportarproveedoresbarButtonItem1.ImageOptions.LargeImage")));
            this.ImportarproveedoresbarButtonItem1.Name = "ImportarproveedoresbarButtonItem1";
            this.ImportarproveedoresbarButtonItem1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.ImportarproveedoresbarButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ImportarproveedoresbarButtonItem1_ItemClick);
            // 
            // xGRC350010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 270);
            this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("xGRC350010.IconOptions.Icon")));
            this.Name = "xGRC350010";
            this.Text = "Importación ";
            this.Load += new System.EventHandler(this.xGRC350010_Load);
            ((System.ComponentModel.ISupportInitialize)(this.RibbonControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ClientPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GeneralSmallImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RepositoryItemProgressBar1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraBars.BarButtonItem ImportarbarButtonItem;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem CuentasbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem TDCbarButtonItem;
        private DevExpress.XtraBars.BarButtonItem ImportarclientesbarButtonItem1;
        private DevExpress.XtraBars.BarButtonItem ImportarproveedoresbarButtonItem1;
    }
}
