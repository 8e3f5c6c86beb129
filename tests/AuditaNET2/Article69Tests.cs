using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using FacturakStandIn;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace Tests.AuditaNET2
{
    /// <summary>ANCJ: the company's clients and suppliers checked against the SAT's Article 69 list through the Facturak service.</summary>
    public class Article69Tests
    {
        /// <summary>
        /// The company's supplier BBB010101BBB and client CCC010101CCC, both stored as listed by an
        /// earlier check, checked as the option table opens the screen for "ANCJ 0 START" against
        /// the Facturak service at the address; the messages shown and the stored list (a record taken
        /// out of a book keeps its NUM_DOC negated).
        /// </summary>
        private static (List<string> Messages, string[] Stored) Check(string facturak)
        {
            using (var db = new StandIn("sat.sql", "auditanet2.sql"))
            {
                db.ReadSettings();
                GLOBAL.CONFIG.FacturakService = facturak;
                db.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, RFCEmisorSAT, RFCReceptorSAT, OrigenSAT, FechaFacturacionSAT) VALUES " +
                    "(1, 'P1', 'BBB010101BBB', 'AAA010101AAA', 'Proveedores', @p0), (2, 'C1', 'AAA010101AAA', 'CCC010101CCC', 'Clientes', @p0)", new DateTime(2026, 3, 1));
                db.Execute("INSERT INTO Articulo69 (NUM_DOC, RFC, Tipo, EstatusInvestigacion, Origen) VALUES (1, 'BBB010101BBB', 'Firmes', 'En revisión', 'Proveedores'), (2, 'CCC010101CCC', 'Firmes', '', 'Clientes')");

                var screen = new xANP200111 { VerRelacion = xANP200111.VerRelacionType.Yes, SendMail = true, CurrentArticle = xANP200111.ArticleType.Articulo69, Text = "Articulo 69",
                    AutoVerify = xANP200111.AutoStart.Yes, Origin = xANP200111.OriginType.All };
                var driver = new ScreenDriver();
                driver.Run(screen, () => driver.Messages.Count > 0);

                return (driver.Messages, SqlHelper.ExecuteDatatable("SELECT NUM_DOC, RFC, RazonSocial, Tipo, EstatusInvestigacion FROM Articulo69 WHERE NUM_DOC > 0 ORDER BY NUM_DOC", db.ConnectionString)
                    .Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray());
            }
        }

        [Fact]
        public void CheckStoresTheRfcOfTheSatListAndDropsTheOther()
        {
            string list = Path.GetTempFileName();
            File.WriteAllText(list, "RFC,RAZÓN SOCIAL,TIPO PERSONA,SUPUESTO,FECHAS DE PRIMERA PUBLICACION\r\nBBB010101BBB,\"PROVEEDORA NORTE, S.A.\",M,FIRMES,15/03/2019\r\n");
            using (var facturak = new FacturakServer(list, null))
            {
                facturak.Start(0);
                var result = Check("http://localhost:" + facturak.Port + "/FacturakService.asmx");

                Assert.Equal(new[] { "Verificación terminada: 2 RFC consultados, 1 en la lista." }, result.Messages);
                Assert.Equal(new[] { "1 BBB010101BBB PROVEEDORA NORTE, S.A. FIRMES En revisión" }, result.Stored);
            }
            File.Delete(list);
        }

        [Fact]
        public void CheckStopsAtTheFacturakServiceAndKeepsTheListedRfcs()
        {
            var result = Check("http://" + StartFolder.ClosedServer().Replace(",", ":") + "/FacturakService.asmx");

            Assert.Single(result.Messages);
            Assert.StartsWith("Verificar: ", result.Messages[0]);
            Assert.Equal(new[] { "1 BBB010101BBB  Firmes En revisión", "2 CCC010101CCC  Firmes " }, result.Stored);
        }
    }
}
