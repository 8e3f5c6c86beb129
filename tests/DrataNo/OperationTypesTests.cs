using System;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DevExpress.XtraBars;
using DrataNo.Forms.Transportistas;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;
using static Tests.DrataNo.ScreenDriver;

namespace Tests.DrataNo
{
    /// <summary>xGRC100010, the operation types of the RFCs, opened as DrataNo.exe opens it.</summary>
    public sealed class OperationTypesTests
    {
        private static string Workbook(params string[][] rows)
        {
            string file = Path.Combine(Path.GetTempPath(), "tipos-" + Guid.NewGuid().ToString("N") + ".xlsx");
            using (var book = new XLWorkbook())
            {
                book.AddWorksheet("Tipos").Cell(1, 1).InsertData(rows);
                book.SaveAs(file);
            }
            return file;
        }

        [Fact]
        public void WorkbookRowsWithAnRfcReplaceThatRfcsOperationTypes()
        {
            string file = Workbook(
                new[] { "Nombre", "Dirección de correo electrónico", "RFC", "Clasificacion", "Clave Sociedad" },
                new[] { "Transportes Uno", "uno@correo.mx", "AAA010101AAA", "Transportista", "Q01" },
                new[] { "Sin RFC", "", "", "Cliente", "Q01" },
                new[] { "Servicios Dos", "dos@correo.mx", "BBB010101BBB", "Proveedor", "Q02" });
            using (var standIn = new StandIn("drata.sql"))
            {
                standIn.Execute("INSERT INTO TipoOperacionQuavaria (Nombre, RFC, Clasificacion) VALUES ('Anterior', 'AAA010101AAA', 'Cliente')");
                var driver = new ScreenDriver();
                driver.Files.Enqueue(file);
                var response = driver.Run(standIn.Start.Path, "xGRC100010", screen => Get<BarButtonItem>(screen, "ImportbarButtonItem").PerformClick());
                File.Delete(file);

                Assert.True(response.OK, response.Description);
                Assert.Equal(new[] { "Proceso finalizado correctamente" }, driver.Messages);
                DataTable rows = SqlHelper.ExecuteDatatable("SELECT Nombre, CorreoElectronico, RFC, Clasificacion, clavesociedad FROM TipoOperacionQuavaria ORDER BY RFC", GLOBAL.CONFIG.SystemConnectionString);
                Assert.Equal(new[] { "Transportes Uno|uno@correo.mx|AAA010101AAA|Transportista|Q01", "Servicios Dos|dos@correo.mx|BBB010101BBB|Proveedor|Q02" },
                    rows.AsEnumerable().Select(r => string.Join("|", r.ItemArray)));
            }
        }

        [Fact]
        public void AWorkbookThatFailsToLoadKeepsItsRfcsOperationTypes()
        {
            // The mail column's header is not the one the load maps.
            string file = Workbook(
                new[] { "Nombre", "Correo", "RFC", "Clasificacion", "Clave Sociedad" },
                new[] { "Transportes Uno", "uno@correo.mx", "AAA010101AAA", "Transportista", "Q01" });
            using (var standIn = new StandIn("drata.sql"))
            {
                standIn.Execute("INSERT INTO TipoOperacionQuavaria (Nombre, RFC, Clasificacion) VALUES ('Anterior', 'AAA010101AAA', 'Cliente')");
                var driver = new ScreenDriver();
                driver.Files.Enqueue(file);
                Exception failure = null;
                driver.Run(standIn.Start.Path, "xGRC100010", screen =>
                {
                    try { Get<BarButtonItem>(screen, "ImportbarButtonItem").PerformClick(); }
                    catch (Exception ex) { failure = ex; }
                });
                File.Delete(file);

                Assert.NotNull(failure);
                DataTable rows = SqlHelper.ExecuteDatatable("SELECT Nombre, RFC FROM TipoOperacionQuavaria", GLOBAL.CONFIG.SystemConnectionString);
                Assert.Equal(new[] { "Anterior|AAA010101AAA" }, rows.AsEnumerable().Select(r => string.Join("|", r.ItemArray)));
            }
        }
    }
}
