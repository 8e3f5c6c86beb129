using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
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

        [Fact]
        public void PastedUuidsCreateTheBookThenTheSubsetsWithTheirButtonsOpen()
        {
            using (var standIn = new StandIn("ebook.sql", "sat.sql"))
            {
                var driver = new ScreenDriver();
                string[] facturas = null, pagos = null;
                var response = driver.Run(standIn.Start.Path, "xGRC130010", screen =>
                {
                    Get<MemoEdit>(screen, "UUIDsmemoEdit").Text = "UUID-1\nUUID-2";      // the line break Mono's editor gives
                    Get<SimpleButton>(screen, "AceptarsimpleButton").PerformClick();

                    Form subset = Application.OpenForms.Cast<Form>().Single(f => f.Text == "FACTURAS CON DETALLES");
                    facturas = Buttons(subset).Select(b => b.Caption).ToArray();
                    Buttons(subset).Single(b => b.Caption == "Complementos de Pagos").PerformClick();
                    Form payments = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Pagos de las Facturas");
                    pagos = Buttons(payments).Select(b => b.Caption).ToArray();
                    Buttons(subset).Single(b => b.Caption == "Ver PDF").PerformClick();
                    payments.Close();
                    subset.Close();
                });

                // The screen writes the buttons' icons beside the program that runs it.
                System.IO.Directory.Delete(System.IO.Path.Combine(Application.StartupPath, "CXCTmp"), true);
                Assert.True(response.OK, response.Description);
                Assert.True(new CLS_Book().ChkifBookExists("UUIDsParaDetalle"));
                Assert.Equal(new[] { "UUID-1", "UUID-2" }, SqlHelper.ExecuteDatatable("SELECT UUID FROM UUIDsParaDetalle ORDER BY UUID", GLOBAL.CONFIG.SystemConnectionString).AsEnumerable().Select(r => r.Field<string>("UUID")));
                Assert.Equal(new[] { "Seleccione un renglón con la columna [UUIDSAT]" }, driver.Messages);
                Assert.Equal(new[] { "Ver XML", "Ver PDF", "Descargar XML", "Descargar PDF", "Complementos de Pagos", "Exportar a Excel" }, facturas);
                Assert.Equal(new[] { "Ver XML", "Ver PDF", "Descargar XML", "Descargar PDF", "Exportar a Excel" }, pagos);
                CLS_ButtonInfo verPdf = new CLS_Button().FindBy(new CLS_ButtonInfo { IdConfiguracion = 1, ProgramName = "Minetra", ProgramSectionName = "Subconjunto", Prompt = "Ver PDF" }).Single();
                Assert.Equal("AuditaNet.exe", verPdf.ExeFullPath);
                Assert.Equal("&USR &PASS VERFACTURA &UUIDSAT 1", verPdf.ExeParameters);
            }
        }
    }
}
