using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Utilerias;
using Xunit;
using static Tests.AuditaNET2.ScreenDriver;

namespace Tests.AuditaNET2
{
    /// <summary>CXLS: the bank-statement conversion screen turns each bank's workbook into the common layout.</summary>
    public class BankConversionTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "cxls-" + Guid.NewGuid().ToString("N"));
        private readonly string startFolder = Environment.CurrentDirectory;

        public BankConversionTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
            using (var rates = new XLWorkbook())
            {
                var sheet = rates.Worksheets.Add("TipoDeCambio");
                sheet.Cell("A1").Value = "FECHA";
                sheet.Cell("B1").Value = "TIPO DE CAMBIO";
                sheet.Cell("A2").Value = new DateTime(2024, 3, 1);
                sheet.Cell("B2").Value = 17.0;
                sheet.Cell("A3").Value = new DateTime(2024, 3, 4);
                sheet.Cell("B3").Value = 16.5;
                rates.SaveAs(Path.Combine(folder, "TipoDeCambio.xlsx"));
            }
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = startFolder;
            try { Directory.Delete(folder, true); } catch (IOException) { }
        }

        /// <summary>A copy of the template shipped with the screen, changed as the test needs, in the working folder.</summary>
        private string Workbook(string template, Action<XLWorkbook> change = null)
        {
            string path = Path.Combine(folder, "edo." + template + ".xlsx");
            using (var book = new XLWorkbook(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "AuditaNET.WinForms", "src", "Resources", "Plantilla" + template + ".xlsx")))
            {
                change?.Invoke(book);
                book.SaveAs(path);
            }
            return path;
        }

        /// <summary>Runs Procesar on the workbook picked in the file dialog with the bank chosen and the folder picked for the output; the sheets written, as rows of text by column name.</summary>
        private (List<string> Messages, Dictionary<string, List<Dictionary<string, string>>> Sheets) Convert(string bank, string input)
        {
            var screen = new xANP100010();
            var driver = new ScreenDriver();
            driver.Folders.Enqueue(input);
            driver.Folders.Enqueue(folder);
            driver.Run(screen, Do(() =>
            {
                Field<ComboBoxEdit>(screen, "BancocomboBoxEdit").EditValue = bank;
                Call(screen, "DirectorioDeEntrada", screen, EventArgs.Empty);
                Call(screen, "DirectorioDeSalida", screen, EventArgs.Empty);
                Field<BarButtonItem>(screen, "BuildBarButtonItem").PerformClick();
            }));
            var sheets = new Dictionary<string, List<Dictionary<string, string>>>();
            string output = Path.Combine(folder, "edo_Procesado.xls");
            if (File.Exists(output))
                using (var stream = File.OpenRead(output))
                using (var book = new XLWorkbook(stream))
                    foreach (IXLWorksheet sheet in book.Worksheets)
                    {
                        var names = sheet.Row(1).CellsUsed().Select(c => c.GetString()).ToList();
                        sheets[sheet.Name] = sheet.RowsUsed().Skip(1).Select(r => names.Select((n, i) => new { n, v = r.Cell(i + 1).GetString() }).ToDictionary(x => x.n, x => x.v)).ToList();
                    }
            return (driver.Messages, sheets);
        }

        private static string Movements(List<Dictionary<string, string>> rows) =>
            string.Join("; ", rows.Select(r => string.Join(" ", r["Referencia"], r["Fecha Operación"], r["Depósito"], r["Retiro"], r["Saldo"])));

        [Fact]
        public void MultibancoWorkbookBecomesOneSheetPerAccountInTheCommonLayout()
        {
            var result = Convert("MULTIBANCO", Workbook("Multibanco"));

            Assert.Equal(new[] { "Proceso finalizado." }, result.Messages);
            Assert.Equal(new[] { "BANAMEX CTA 1234567890", "BBVA BANCOMER CTA 0123456789", "HSBC CTA 4055123456" }, result.Sheets.Keys);
            Assert.Equal(new[] { "Banco", "Cuenta", "Fecha Operación", "Descripción", "Fecha Valor", "Depósito", "Retiro", "Saldo", "Referencia", "Movimiento", "Referencia 2" },
                result.Sheets.Values.SelectMany(rows => rows[0].Keys).Distinct());
            Assert.All(result.Sheets.Values, rows => Assert.Equal(3, rows.Count));
        }

        [Theory]
        [InlineData("BANAMEX", "Banamex", "D1 01/03/24 15000 0 15000; R1 04/03/24 0 3250.5 11749.5; D2 04/03/24 500 0 11749.5; D3 05/03/24 8200 0 19949.5")]
        [InlineData("BBVA BANCOMER", "BBVA", "D1 01/03/24 15000 0 0; R1 04/03/24 0 3250.5 0; R2 05/03/24 0 120 0")]
        [InlineData("HSBC", "HSBC", "D1 01/03/24 15000 0 15000; R1 04/03/24 0 3250.5 11749.5; R2 05/03/24 0 120 11629.5")]
        public void EachBankLayoutGivesItsMovementsNumberedByKind(string bank, string template, string movements)
        {
            // The Banamex statement gets a row with both a deposit and a withdrawal.
            var result = Convert(bank, Workbook(template, book => { if (template == "Banamex") book.Worksheet(1).Cell("C5").Value = 500.0; }));

            Assert.Equal(movements, Movements(result.Sheets.Values.Single()));
        }

        [Fact]
        public void WorkbookOfAnotherBankIsRefusedAndNothingIsWritten()
        {
            var result = Convert("HSBC", Workbook("BBVA"));

            Assert.Equal(new[] { "ValidCampos:El banco seleccionado no corresponde al banco en la plantilla." }, result.Messages);
            Assert.Empty(result.Sheets);
        }

        [Fact]
        public void DollarAccountTakesTheRateOfEachDateFromTipoDeCambio()
        {
            var rows = Convert("BBVA BANCOMER", Workbook("BBVA", book => book.Worksheet(1).Cell("E1").Value = "SI")).Sheets.Values.Single();

            // 4 March has a rate of 16.5; 5 March has none, so its amount passes at 1.
            Assert.Equal(new[] { "17 255000 0", "16.5 0 53633.25", "1 0 120" }, rows.Select(r => string.Join(" ", r["TC"], r["Depósito MN"], r["Retiro MN"])));
        }
    }
}
