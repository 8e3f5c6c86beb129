using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP
{
    /// <summary>
    /// The Designer part the first commit does not hold, in its plainest working form: the ribbon
    /// items, the payments grid (its columns the code reads by name, with their summaries and
    /// template check boxes), the detail and flat invoice grids, each handler the three files name
    /// wired to its event.
    /// </summary>
    partial class xERP140011
    {
        private void InitializeComponent()
        {
            components = new Container();
            splashScreenManager1 = new SplashScreenManager(this, typeof(LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.WaitForm1), true, true);

            ExportarbarButtonItem = Item("Exportar", ExportarbarButtonItem_ItemClick);
            ExcelDetalladobarButtonItem = Item("Excel detallado", ExcelDetalladobarButtonItem_ItemClick);
            ResumenbarButtonItem = Item("Resumen", ResumenbarButtonItem_ItemClick);
            SearchbarButtonItem = Item("Buscar", SearchbarButtonItem_ItemClick);
            FilterbarButtonItem = Item("Filtro", FilterbarButtonItem_ItemClick);
            XMLbarButtonItem = Item("Ver XML", XMLbarButtonItem_ItemClick);
            VerFormatoBarButtonItem = Item("Ver formato", VerFormatoBarButtonItem_ItemClick);
            DescargarXMLbarButtonItem = Item("Descargar XML", DescargarXMLbarButtonItem_ItemClick);
            DescargarPDFBarButtonItem = Item("Descargar PDF", DescargarPDFBarButtonItem_ItemClick);
            CompararAuditbarButtonItem = Item("Comparar Audit", CompararAuditbarButtonItem_ItemClick);
            VerPagosBarButtonItem = Item("Ver pagos", VerPagosBarButtonItem_ItemClick);
            NotificarbarButtonItem = Item("Notificar", NotificarbarButtonItem_ItemClick_1);
            SelectButtonItem = Item("Seleccionar todos", SelectButtonItem_ItemClick);
            UnselectButtonItem = Item("Quitar selección", UnselectButtonItem_ItemClick);
            barSubItem1 = new BarSubItem { Caption = "Selección" };
            barSubItem1.ItemLinks.Add(SelectButtonItem);
            barSubItem1.ItemLinks.Add(UnselectButtonItem);
            btnConciliacionManual = Item("Conciliación manual", btnConciliacionManual_ItemClick);
            ForceBarButtonItem = Item("Forzar conciliación", ForceBarButtonItem_ItemClick);
            DeleteForceBarButtonItem = Item("Eliminar forzado", DeleteForceBarButtonItem_ItemClick);
            RecordBarButtonItem = Item("Historial", RecordBarButtonItem_ItemClick);

            ribbonPageGroup1 = Group("Resultado", ExportarbarButtonItem, ExcelDetalladobarButtonItem, ResumenbarButtonItem, SearchbarButtonItem, FilterbarButtonItem,
                XMLbarButtonItem, VerFormatoBarButtonItem, DescargarXMLbarButtonItem, DescargarPDFBarButtonItem, CompararAuditbarButtonItem, VerPagosBarButtonItem);
            ribbonPageGroup2 = Group("Notificaciones", NotificarbarButtonItem, barSubItem1);
            ribbonPageGroup3 = Group("Conciliación", btnConciliacionManual, ForceBarButtonItem, DeleteForceBarButtonItem, RecordBarButtonItem);
            ribbonPage1 = new RibbonPage("Complementos de pago");
            ribbonPage1.Groups.AddRange(new[] { ribbonPageGroup1, ribbonPageGroup2, ribbonPageGroup3 });
            RibbonControl.Items.AddRange(new BarItem[] { ExportarbarButtonItem, ExcelDetalladobarButtonItem, ResumenbarButtonItem, SearchbarButtonItem, FilterbarButtonItem, XMLbarButtonItem,
                VerFormatoBarButtonItem, DescargarXMLbarButtonItem, DescargarPDFBarButtonItem, CompararAuditbarButtonItem, VerPagosBarButtonItem, NotificarbarButtonItem, SelectButtonItem,
                UnselectButtonItem, barSubItem1, btnConciliacionManual, ForceBarButtonItem, DeleteForceBarButtonItem, RecordBarButtonItem });
            RibbonControl.Pages.Add(ribbonPage1);

            Plantilla1RepositoryItemCheckEdit = Check(repositoryItemCheckEdit1_CheckedChanged);
            Plantilla2RepositoryItemCheckEdit = Check(repositoryItemCheckEdit2_CheckedChanged);
            Plantilla3RepositoryItemCheckEdit = Check(repositoryItemCheckEdit3_CheckedChanged);
            Plantilla4RepositoryItemCheckEdit = Check(repositoryItemCheckEdit4_CheckedChanged);
            Plnatilla5RepositoryItemCheckEdit = Check(repositoryItemCheckEdit5_CheckedChanged);
            Plantilla6RepositoryItemCheckEdit = Check(repositoryItemCheckEdit6_CheckedChanged);

            ReportegridView = new GridView { Name = "ReportegridView" };
            ReportegridView.OptionsSelection.MultiSelect = true;
            ReportegridView.Columns.AddRange(new[]
            {
                NumeroColumn = Column("No", "No"), NoDocumentoPagoColumn = Column("NoDocumentoPago", "No. documento"), ClaveProveedorColumn = Column("Clave", "Clave [Proveedor]"),
                RFCProveedorColumn = Column("RFC", "RFC [Proveedor]"), RazonSocialProveedorColumn = Column("RazonSocial", "Razon Social [Proveedor]"),
                CorreoProveedorGridColumn1 = Column("CorreoProveedor", "Correo"), MontoPagoColumn = Column("MontoPago", "Monto"), FechaPagoColumn = Column("FechaPago", "Fecha de pago"),
                NotificarColumn = Column("Notificar", "Notificar"), Plantilla1 = Column("Plantilla1", "Plantilla 1"), Plantilla2 = Column("Plantilla2", "Plantilla 2"),
                Plantilla3 = Column("Plantilla3", "Plantilla 3"), Plantilla4 = Column("Plantilla4", "Plantilla 4"), Plantilla5 = Column("Plantilla5", "Plantilla 5"),
                Plantilla6 = Column("Plantilla6", "Plantilla 6"), ValidarExistencia = Column("ExisteSAT", "Existe en el SAT"), ValidarDatos = Column("DatosCorrectos", "Datos correctos"),
                ExistEmpresaColumn = Column("ExisteEmpresa", "Existe en la empresa"), EstatusPagoSATgridColumn = Column("EstatusPagoSAT", "Estatus [SAT]"),
                UUIDPagoSATgridColumn = Column("UUIDPagoSAT", "UUID pago [SAT]"), RFCEmisorSATgridColumn = Column("RFCEmisorSAT", "RFC Emisor [SAT]"),
                RFCReceptorSATgridColumn = Column("RFCReceptorSAT", "RFC Receptor [SAT]"), NombreEmisorSATgridColumn = Column("NombreEmisorSAT", "Nombre Emisor [SAT]"),
                PagoConciliadoManualgridColumn = Column("PagoConciliadoManual", "Conciliado manual"), msgColumn = Column("Mensajes", "Mensajes"),
                ErroresColumn = Column("Errores", "Errores"), TipoErrorgridColumn = Column("TipoError", "Tipo de error"), CorreoEnviado = Column("CorreoEnviado", "Correo enviado")
            });
            CorreoEnviado.Visible = false;
            Plantilla1.ColumnEdit = Plantilla1RepositoryItemCheckEdit;
            Plantilla2.ColumnEdit = Plantilla2RepositoryItemCheckEdit;
            Plantilla3.ColumnEdit = Plantilla3RepositoryItemCheckEdit;
            Plantilla4.ColumnEdit = Plantilla4RepositoryItemCheckEdit;
            Plantilla5.ColumnEdit = Plnatilla5RepositoryItemCheckEdit;
            Plantilla6.ColumnEdit = Plantilla6RepositoryItemCheckEdit;
            NoDocumentoPagoColumn.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Count, "NoDocumentoPago", "{0}"));
            ValidarExistencia.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Custom, "ExisteSAT", "{0}"));
            ValidarDatos.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Custom, "DatosCorrectos", "{0}"));
            ExistEmpresaColumn.Summary.Add(new GridColumnSummaryItem(SummaryItemType.Custom, "ExisteEmpresa", "{0}"));
            ReportegridView.RowCellStyle += ReportegridView1_RowCellStyle;
            ReportegridView.CustomSummaryCalculate += ReportegridView_CustomSummaryCalculate;
            ReportegridView.FocusedRowChanged += ReportegridView_FocusedRowChanged;
            ReportegridView.CustomRowCellEdit += ReportegridView_CustomRowCellEdit;
            FacturasgridView = new GridView { Name = "FacturasgridView" };
            FacturasgridView.RowCellStyle += FacturasgridView_RowCellStyle;
            FacturasgridView.CustomSummaryCalculate += FacturasgridView_CustomSummaryCalculate;
            ReportegridControl = new GridControl { Name = "ReportegridControl", Dock = DockStyle.Fill, MainView = ReportegridView };

            ALLgridView = new GridView { Name = "ALLgridView" };
            ALLgridControl = new GridControl { Name = "ALLgridControl", Dock = DockStyle.Bottom, Height = 160, MainView = ALLgridView, Visible = false };

            ClientPanel.Controls.Add(ReportegridControl);
            ClientPanel.Controls.Add(ALLgridControl);
            ClientSize = new System.Drawing.Size(1100, 650);
            Name = "xERP140011";
            Text = "Resultado de conciliación de complementos de pago";
            Load += xERP140010_Load;
            FormClosing += xERP140011_FormClosing;
        }

        private BarButtonItem Item(string caption, ItemClickEventHandler click)
        {
            var item = new BarButtonItem { Caption = caption };
            item.ItemClick += click;
            return item;
        }

        private static RibbonPageGroup Group(string text, params BarItem[] items)
        {
            var group = new RibbonPageGroup(text);
            foreach (BarItem item in items)
                group.ItemLinks.Add(item);
            return group;
        }

        private static GridColumn Column(string fieldName, string caption)
        {
            return new GridColumn { FieldName = fieldName, Caption = caption, Visible = true };
        }

        private static RepositoryItemCheckEdit Check(System.EventHandler checkedChanged)
        {
            var check = new RepositoryItemCheckEdit();
            check.CheckedChanged += checkedChanged;
            return check;
        }
    }
}
