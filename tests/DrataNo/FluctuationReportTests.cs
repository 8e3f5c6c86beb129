using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashScreen;
using DrataNo.Forms.FluctuacionCambiaria;
using JaldeTec.EntityObjects.Enums;
using Xunit;
using static Tests.DrataNo.ScreenDriver;

namespace Tests.DrataNo
{
    /// <summary>xGRC350011, the exchange-rate fluctuation report, opened as DrataNo.exe opens it.</summary>
    public sealed class FluctuationReportTests
    {
        [Fact]
        public void AccountsEndInTheLookupsQueryAndAReportIsExportedToExcel()
        {
            string file = Path.Combine(Path.GetTempPath(), "fluctuacion-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var standIn = new StandIn("drata.sql"))
            {
                var driver = new ScreenDriver();
                driver.Files.Enqueue(file);
                Exception accounts = null;
                var response = driver.Run(standIn.Start.Path, "xGRC350011", screen =>
                {
                    var cuenta = Get<LookUpEdit>(screen, "CuentacomboBoxEdit");
                    accounts = Record.Exception(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cuenta, new object[] { EventArgs.Empty }));
                    SplashScreenManager.CloseDefaultWaitForm();
                    Get<BarButtonItem>(screen, "GenerarbarButtonItem").PerformClick();
                    Get<BarButtonItem>(screen, "ExpportExcelbarButtonItem").PerformClick();

                    // A report as Generar Reporte leaves it: one opening-balance row of the account.
                    DataTable report = ((xGRC350011)screen).CreateDataTable();
                    DataRow row = report.Rows.Add("352898", "Saldo", "Saldo inicial", "", "", "SA", new DateTime(2023, 12, 31), "", 1700m, 100m, 17m);
                    row["Año"] = 2023;
                    row["Mes"] = 12;
                    Get<GridControl>(screen, "gridControl1").DataSource = report;
                    Get<BarButtonItem>(screen, "ExpportExcelbarButtonItem").PerformClick();
                });

                Assert.True(response.OK, response.Description);
                Assert.StartsWith("near \"WITH\": syntax error", Assert.IsType<SqlException>(Assert.IsType<TargetInvocationException>(accounts).InnerException).Message);
                Assert.Equal(new[] { "Selecciona una cuenta", "No Hay información a exportar", "Exportación completada.\nArchivo guardado en: " + file }, driver.Messages);
                using (var book = new XLWorkbook(file))
                {
                    var sheet = book.Worksheet(1);
                    Assert.Equal("LibrMay", sheet.Cell(1, 1).GetString());
                    Assert.Equal("352898", sheet.Cell(2, 1).GetString());
                    Assert.Equal(100, sheet.Cell(2, 10).GetDouble());
                }
                File.Delete(file);
            }
        }

        [Fact]
        public void OriginNamesTheLedgerOfTheAccountIgnoringCase()
        {
            using (var screen = new xGRC350011())
            {
                Assert.Equal(Origen.CuentasMayor, screen.GetOrigin("CuentaMayor"));
                Assert.Equal(Origen.Proveedores, screen.GetOrigin("proveedores"));
                Assert.Equal(Origen.Clientes, screen.GetOrigin("CLIENTES"));
                Assert.Equal(Origen.Undefined, screen.GetOrigin("Bancos"));
            }
        }
    }
}
