using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace Tests.AuditaNET2
{
    /// <summary>ANCJ: the company's clients and suppliers checked against the SAT's Article 69 list through the Facturak service.</summary>
    public class Article69Tests
    {
        [Fact]
        public void CheckStopsAtTheFacturakServiceAndKeepsTheListedRfcs()
        {
            using (var db = new StandIn("sat.sql", "auditanet2.sql"))
            {
                db.ReadSettings();
                GLOBAL.CONFIG.FacturakService = "http://" + StartFolder.ClosedServer().Replace(",", ":") + "/FacturakService.asmx";
                db.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, RFCEmisorSAT, RFCReceptorSAT, OrigenSAT, FechaFacturacionSAT) VALUES " +
                    "(1, 'P1', 'BBB010101BBB', 'AAA010101AAA', 'Proveedores', @p0), (2, 'C1', 'AAA010101AAA', 'CCC010101CCC', 'Clientes', @p0)", new DateTime(2026, 3, 1));
                db.Execute("INSERT INTO Articulo69 (NUM_DOC, RFC, Tipo, EstatusInvestigacion, Origen) VALUES (1, 'BBB010101BBB', 'Firmes', 'En revisión', 'Proveedores')");

                // As the option table opens it for "ANCJ 0 START".
                var screen = new xANP200111 { VerRelacion = xANP200111.VerRelacionType.Yes, SendMail = true, CurrentArticle = xANP200111.ArticleType.Articulo69, Text = "Articulo 69",
                    AutoVerify = xANP200111.AutoStart.Yes, Origin = xANP200111.OriginType.All };
                var driver = new ScreenDriver();
                driver.Run(screen, () => driver.Messages.Count > 0);

                Assert.Single(driver.Messages);
                Assert.StartsWith("Verificar: ", driver.Messages[0]);
                Assert.Equal("1 BBB010101BBB En revisión", string.Join(" ", SqlHelper.ExecuteDatatable("SELECT NUM_DOC, RFC, EstatusInvestigacion FROM Articulo69", db.ConnectionString).Rows[0].ItemArray));
            }
        }
    }
}
