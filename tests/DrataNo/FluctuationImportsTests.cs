using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DrataNo.Forms.FluctuacionCambiaria;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;
using static Tests.DrataNo.ScreenDriver;

namespace Tests.DrataNo
{
    /// <summary>xGRC350010, the imports of the exchange-rate fluctuation, opened as DrataNo.exe opens it.</summary>
    public sealed class FluctuationImportsTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fluctuacion-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>A workbook in its own folder whose first sheet holds the rows from that row and column (1-based).</summary>
        private string Workbook(string name, int row, int column, object[][] rows)
        {
            string path = Path.Combine(folder, Path.GetFileNameWithoutExtension(name), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (var book = new XLWorkbook())
            {
                var sheet = book.AddWorksheet("Hoja1");
                for (int r = 0; r < rows.Length; r++)
                    for (int c = 0; c < rows[r].Length; c++)
                        sheet.Cell(row + r, column + c).Value = rows[r][c];
                book.SaveAs(path);
            }
            return path;
        }

        /// <summary>An SAP list of open items of clients (Deudor) or suppliers (Acreedor): headers on row 7 from column B, an opening balance without its date.</summary>
        private string OpenItems(string party)
        {
            return Workbook(party + ".xlsx", 7, 2, new[]
            {
                new object[] { party, "Asignación", "Texto Cab.documento", "Referencia", "N°documento", "Clase", "Fecha contab.", "ClvCT", "Texto", "Imp. Moneda Fuerte", "Moneda",
                    "Importe Moneda Local", "Moneda", "Importe Moneda Docto.", "Moneda", "Tipo de cambi", "Doc.comp.", "Compensación", "Tipo de cambio", "Cta Mayor Per/Gan", "Descrip. Cuenta", "Usuario" },
                new object[] { 100200, "SALDO INICIAL", "", "", 0, "", "00.00.0000", 0, "", 10, "USD", 200, "MXN", 10, "USD", 20, 0, "", 20, "", "", "" },
                new object[] { 100200, "F-1", "Factura", "R-1", 5100, "RV", "15.03.2023", 1, "Venta", 50, "USD", 900, "MXN", 50, "USD", 18, 7100, "20.04.2023", 18.5, "7001", "Utilidad cambiaria", "JPEREZ" }
            });
        }

        [Fact]
        public void EachImportStoresItsRowsAndTheRatesImportKeepsOneRateADay()
        {
            string ledger = Workbook("352898.xlsx", 9, 2, new[]
            {
                new object[] { "Libr.may.", "Asign.", "Txt.cab.doc.", "Referencia", "Nº doc.", "Clase", "Fecha doc.", "CT", "Importe en ML", "Importe en MD", "TpCambio", "Mon.", "Doc.comp.", "Cta.CP", "Usuario", "TC dic 2023", "Importe m.n", "Efecto por dev." },
                new object[0],
                new object[0],
                new object[] { "", "Saldo", "Saldo inicial", "", "", "SA", new DateTime(2023, 12, 31), "", 1700, 100, "17", "USD", "", "", "JPEREZ", "17", 1700, 0 },
                new object[] { 352898, "A-1", "Pago", "R-1", "1500001", "KZ", new DateTime(2024, 1, 15), "50", 1850, 100, "18.5", "USD", "", "", "JPEREZ", "17", 1850, 150 },
                new object[] { 352898, "A-2", "Pago", "R-2", "1500002", "KZ", new DateTime(2024, 1, 20), "50", 925, 50, "18.5", "USD", "", "", "JPEREZ", "17", 925, "" },
                new object[] { "Total", "", "", "", "", "", new DateTime(2024, 1, 31), "", 3550, 200, "", "", "", "", "", "", 3550, 150 }
            });
            string accounts = Workbook("cuentas.xlsx", 1, 1, new[] { new object[] { "NOMBRE DE CUENTA", "CUENTA CONTABLE" }, new object[] { "Bancos dólares", 352898 } });
            Func<string, double, string> rates = (name, value) => Workbook(name, 1, 1, new[]
            {
                new object[] { "Fecha", "Valor" }, new object[] { new DateTime(2024, 1, 15), value }, new object[] { new DateTime(2024, 1, 16), value + 0.1 }
            });
            OpenItems("Deudor");
            OpenItems("Acreedor");
            using (var standIn = new StandIn("drata.sql"))
            {
                var driver = new ScreenDriver();
                foreach (string path in new[] { Path.GetDirectoryName(ledger), accounts, rates("tdc1.xlsx", 17.1), rates("tdc2.xlsx", 18.1), Path.Combine(folder, "Deudor"), Path.Combine(folder, "Acreedor") })
                    driver.Files.Enqueue(path);
                var response = driver.Run(standIn.Start.Path, "xGRC350010", screen =>
                {
                    foreach (string item in new[] { "ImportarbarButtonItem", "CuentasbarButtonItem", "TDCbarButtonItem", "TDCbarButtonItem", "ImportarclientesbarButtonItem1", "ImportarproveedoresbarButtonItem1" })
                        Get<BarButtonItem>(screen, item).PerformClick();
                });
                Func<string, string[]> read = sql => SqlHelper.ExecuteDatatable(sql, GLOBAL.CONFIG.SystemConnectionString).AsEnumerable()
                    .Select(r => string.Join("|", r.ItemArray.Select(v => string.Format(CultureInfo.InvariantCulture, v is DateTime ? "{0:yyyy-MM-dd}" : "{0}", v)))).ToArray();

                Assert.True(response.OK, response.Description);
                Assert.Equal(Enumerable.Repeat("Proceso finalizado correctamente", 6), driver.Messages);
                Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(ledger), "Importados", "352898.xlsx")));
                Assert.Equal(new[] { "352898||2023-12-31|100", "352898|1500001|2024-01-15|100", "352898|1500002|2024-01-20|50" }, read("SELECT LibrMay, NoDoc, FechaDoc, ImporteEnMD FROM FluctuacionCambiariaQuavariaCuentasMayor ORDER BY FechaDoc"));
                Assert.Equal(new[] { "Bancos dólares|352898" }, read("SELECT NombreCuenta, CuentaContable FROM CuentasContablesQuavaria"));
                Assert.Equal(new[] { "2024-01-15|18.1000", "2024-01-16|18.2000" }, read("SELECT fecha, valor FROM tipos_de_cambios_quavaria ORDER BY fecha"));
                // The open items are numbered from the book's FOL_ACT, which is left at the next number.
                Assert.Equal(new[] { "1|SALDO INICIAL", "2|F-1" }, read("SELECT NUM_DOC, Asignacion FROM FluctuacionCambiariaClientes ORDER BY NUM_DOC"));
                Assert.Equal(new[] { "1|SALDO INICIAL", "2|F-1" }, read("SELECT NUM_DOC, Asignacion FROM FluctuacionCambiariaProveedores ORDER BY NUM_DOC"));
                Assert.Equal(new[] { "FluctuacionCambiariaClientes|3", "FluctuacionCambiariaProveedores|3" }, read("SELECT DES_BLOQ, FOL_ACT FROM dbCONF_BLOQ WHERE CVE_BLOQ IN (303, 304) ORDER BY CVE_BLOQ"));
            }
        }

        [Fact]
        public void ClientRowsTakeTheCurrenciesByPositionAndTheOpeningBalanceTheYearsFirstOfDecember()
        {
            string clients = OpenItems("Deudor");
            // The reader parses the SAP dates (dd.MM.yyyy) in the culture of its users' machines.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            try
            {
                DataTable rows;
                using (var screen = new xGRC350010())
                    rows = screen.LeerExcelGenerarDataTablecliente(clients);

                Assert.Equal(2, rows.Rows.Count);
                Assert.Equal(new object[] { "USD", "MXN", "USD" }, new[] { "Moneda_ImpMonFuerte", "Moneda_ImpMonLocal", "Moneda_ImpMonDocto" }.Select(c => rows.Rows[1][c]));
                Assert.Equal(new DateTime(2023, 12, 1), rows.Rows[0]["Fecha contab."]);
                Assert.Equal(new DateTime(2023, 3, 15), rows.Rows[1]["Fecha contab."]);
                Assert.Equal(5100L, rows.Rows[1]["N°documento"]);
                Assert.Equal(18.5, rows.Rows[1]["Tipo de cambio"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
