using System;
using System.Data;
using System.Globalization;
using System.Linq;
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
        public void TheAccountsMonthsComeWithTheirRatesAndAreExportedToExcel()
        {
            string file = Path.Combine(Path.GetTempPath(), "fluctuacion-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var standIn = new StandIn("drata.sql"))
            {
                standIn.Execute("INSERT INTO CuentasContablesQuavaria (NombreCuenta, CuentaContable) VALUES ('Bancos dólares', 352898)");
                standIn.Execute("INSERT INTO FluctuacionCambiariaQuavariaCuentasMayor (NUM_DOC, LibrMay, Asign, TxtCabDoc, NoDoc, Clase, FechaDoc, ImporteEnML, ImporteEnMD, TpCambio, Mon, TCDic, ImporteMN, EfectoPorDev) VALUES " +
                    "(1, '352898', 'Saldo', 'Saldo inicial', '', 'SA', @p0, 1700, 100, '17', 'USD', '17', 1700, 0), (2, '352898', 'A-1', 'Pago', '1500001', 'KZ', @p1, 1850, 100, '18.5', 'USD', '17', 1850, 150)",
                    new DateTime(2024, 1, 1), new DateTime(2024, 2, 15));
                standIn.Execute("INSERT INTO tipos_de_cambios_quavaria (fecha, valor) VALUES (@p0, 16.9), (@p1, 17), (@p2, 18), (@p3, 18.5), (@p4, 18.2)",
                    new DateTime(2023, 12, 28), new DateTime(2023, 12, 29), new DateTime(2024, 1, 31), new DateTime(2024, 2, 15), new DateTime(2024, 2, 29));
                var driver = new ScreenDriver();
                driver.Files.Enqueue(file);
                string[] months = null, february = null;
                var response = driver.Run(standIn.Start.Path, "xGRC350011", screen =>
                {
                    var cuenta = Get<LookUpEdit>(screen, "CuentacomboBoxEdit");
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(cuenta, new object[] { EventArgs.Empty });
                    cuenta.EditValue = 352898;
                    Get<DateEdit>(screen, "AñodateEdit").DateTime = new DateTime(2024, 1, 1);
                    Get<BarButtonItem>(screen, "GenerarbarButtonItem").PerformClick();
                    var view = (DevExpress.XtraGrid.Views.Grid.GridView)Get<GridControl>(screen, "gridControl1").MainView;
                    Func<string[]> rows = () => Enumerable.Range(0, view.DataRowCount).Select(r => ((DataRowView)view.GetRow(r)).Row)
                        .Select(r => string.Format(CultureInfo.InvariantCulture, "{0}-{1}|{2:0.0}|{3:0.0}|{4:0}", r["Año"], r["Mes"], r["TipoCambioTC"], r["TCSig"], r["SumaMD"])).ToArray();
                    months = rows();
                    Get<BarButtonItem>(screen, "ExpportExcelbarButtonItem").PerformClick();
                    Get<DevExpress.XtraScheduler.UI.MonthEdit>(screen, "MesmonthEdit").Month = 2;
                    Get<BarButtonItem>(screen, "GenerarbarButtonItem").PerformClick();
                    february = rows();
                });

                // The opening balance at December's rate, then each month with its closing rate and the dollars held.
                Assert.True(response.OK, response.Description);
                Assert.Equal(new[] { "2023-12|17.0|18.0|100", "2024-1|18.0|18.0|100", "2024-2|18.0|18.5|200" }, months);
                Assert.Equal(new[] { "Proceso Finalizado", "Exportación completada.\nArchivo guardado en: " + file, "Proceso Finalizado" }, driver.Messages);
                // A chosen month keeps the opening balance.
                Assert.Equal(new[] { "2024-2|18.0|18.5|200", "2023-12|17.0|18.0|100" }, february);
                using (var book = new XLWorkbook(file))
                {
                    var sheet = book.Worksheet(1);
                    Assert.Equal("LibrMay", sheet.Cell(1, 1).GetString());
                    Assert.Equal("352898", sheet.Cell(2, 1).GetString());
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
