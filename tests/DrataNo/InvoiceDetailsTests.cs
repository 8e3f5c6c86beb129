using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;
using static Tests.DrataNo.ScreenDriver;

namespace Tests.DrataNo
{
    /// <summary>xGRC130010, invoices and their details, opened as DrataNo.exe opens it.</summary>
    public sealed class InvoiceDetailsTests
    {
        private static BarItem[] Buttons(Form subset)
        {
            return subset.Controls.OfType<RibbonControl>().Single().Items.ToArray();
        }

        private static string[] Rows(Form subset, params string[] columns)
        {
            var rows = (DataTable)subset.Controls.OfType<GridControl>().Single().DataSource;
            return rows.AsEnumerable().Select(r => string.Join(" ", columns.Select(c => string.Format(CultureInfo.InvariantCulture, "{0:0.##}", r[c])))).ToArray();
        }

        [Fact]
        public void PastedUuidsCreateTheBookThenTheSubsetsOfTheirDetailsAndPaymentsOpen()
        {
            using (var standIn = new StandIn("ebook.sql", "sat.sql"))
            {
                // UUID-1, with two lines, a withheld tax and a payment complement (P-1); UUID-2 is not stored.
                standIn.Execute("INSERT INTO gComprobanteSATENC (NUM_DOC, UUID, IdgMaestraSAT, SerieSAT, FolioSAT, EmisorRfcSAT, TotalSAT) VALUES (1, 'UUID-1', 7, 'A', '10', 'PRO010101AAA', 1160)");
                standIn.Execute("INSERT INTO gComprobanteSATDET (NUM_DOC, UUID, IdComprobanteSAT, DescripcionSAT, ImporteSAT) VALUES (1, 'UUID-1', 1, 'Servicio', 800), (2, 'UUID-1', 1, 'Soporte', 200)");
                standIn.Execute("INSERT INTO Aud_ImpuestosRetenciones (NUM_DOC, UUID, IdComprobante, Impuesto, Importe) VALUES (1, 'UUID-1', 1, '001', 100)");
                standIn.Execute("INSERT INTO ComplementosPagosPagoSAT (NUM_DOC, UUID, OperacionIdSAT, FechaPagoSAT, MonedaPSAT, MontoSAT) VALUES (1, 'P-1', 9, '2024-03-01', 'MXN', 600)");
                standIn.Execute("INSERT INTO ComplementosPagosDoctoRelacionadoSAT (NUM_DOC, UUID, OperacionIdSAT, IdPagoSAT, IdDocumentoSAT, NumParcialidadSAT, ImpPagadoSAT, ImpSaldoInsolutoSAT) VALUES (1, 'P-1', 9, 1, 'UUID-1', 1, 600, 560)");
                var driver = new ScreenDriver();
                string[] facturas = null, pagos = null, detalles = null, complementos = null;
                var response = driver.Run(standIn.Start.Path, "xGRC130010", screen =>
                {
                    Get<MemoEdit>(screen, "UUIDsmemoEdit").Text = "UUID-1\nUUID-2";      // the line break Mono's editor gives
                    Get<SimpleButton>(screen, "AceptarsimpleButton").PerformClick();

                    Form subset = Application.OpenForms.Cast<Form>().Single(f => f.Text == "FACTURAS CON DETALLES");
                    facturas = Buttons(subset).Select(b => b.Caption).ToArray();
                    detalles = Rows(subset, "ID", "UUIDSAT", "Descripcion", "Importe", "ImpuestosRetenidos", "Pagado");
                    Buttons(subset).Single(b => b.Caption == "Complementos de Pagos").PerformClick();
                    Form payments = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Pagos de las Facturas");
                    pagos = Buttons(payments).Select(b => b.Caption).ToArray();
                    complementos = Rows(payments, "ID", "UUIDDELPAGO", "UUIDFACTURA", "Monto", "ImportePagado", "SaldoInsoluto");
                    payments.Close();
                    subset.Close();
                });

                // The screen writes the buttons' icons beside the program that runs it.
                System.IO.Directory.Delete(System.IO.Path.Combine(Application.StartupPath, "CXCTmp"), true);
                Assert.True(response.OK, response.Description);
                Assert.True(new CLS_Book().ChkifBookExists("UUIDsParaDetalle"));
                Assert.Equal(new[] { "UUID-1", "UUID-2" }, SqlHelper.ExecuteDatatable("SELECT UUID FROM UUIDsParaDetalle ORDER BY UUID", GLOBAL.CONFIG.SystemConnectionString).AsEnumerable().Select(r => r.Field<string>("UUID")));
                Assert.Empty(driver.Messages);
                Assert.Equal(new[] { "7 UUID-1 Servicio 800 100 600", "7 UUID-1 Soporte 200 100 600" }, detalles);
                Assert.Equal(new[] { "9 P-1 UUID-1 600 600 560" }, complementos);
                Assert.Equal(new[] { "Ver XML", "Ver PDF", "Descargar XML", "Descargar PDF", "Complementos de Pagos", "Exportar a Excel" }, facturas);
                Assert.Equal(new[] { "Ver XML", "Ver PDF", "Descargar XML", "Descargar PDF", "Exportar a Excel" }, pagos);
                CLS_ButtonInfo verPdf = new CLS_Button().FindBy(new CLS_ButtonInfo { IdConfiguracion = 1, ProgramName = "Minetra", ProgramSectionName = "Subconjunto", Prompt = "Ver PDF" }).Single();
                Assert.Equal("AuditaNet.exe", verPdf.ExeFullPath);
                Assert.Equal("&USR &PASS VERFACTURA &UUIDSAT 1", verPdf.ExeParameters);
            }
        }
    }
}
