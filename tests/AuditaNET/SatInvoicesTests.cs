using System;
using System.Data;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace Tests.AuditaNET
{
    /// <summary>ANRP: the SAT invoices of the user's projects, by page.</summary>
    public sealed class SatInvoicesTests : IDisposable
    {
        private const string Xml = "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" Version=\"4.0\" Sello=\"c2VsbG8=\" Total=\"116.00\">\n  <cfdi:Emisor Rfc=\"AAA010101AAA\" />\n</cfdi:Comprobante>";
        private readonly StandIn standIn = new StandIn("sat.sql", "auditanet.sql", "minetracorp.sql", "auditanet_procedures.sql");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "anrp-" + Guid.NewGuid().ToString("N"));

        public SatInvoicesTests()
        {
            Directory.CreateDirectory(folder);
            foreach (var cfdi in new[] { new { Id = 1, Uuid = "U-1", Origen = "Clientes", Cancelado = false }, new { Id = 2, Uuid = "U-2", Origen = "Proveedores", Cancelado = false }, new { Id = 3, Uuid = "U-3", Origen = "Clientes", Cancelado = true } })
                standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, SerieSAT, FolioSAT, OrigenSAT, TipoComprobanteSAT, RFCEmisorSAT, RFCReceptorSAT, TotalSAT, IvaSAT, CanceladoSAT, IsValidSAT, XMLSAT, FechaFacturacionSAT) " +
                    "VALUES (@p0, @p1, 'A', @p0, @p2, 'ingreso', 'AAA010101AAA', 'CLI010101AAA', 116, 16, @p3, 1, @p4, @p5)", cfdi.Id, cfdi.Uuid, cfdi.Origen, cfdi.Cancelado, Xml, DateTime.Today);
            standIn.Execute("INSERT INTO PermisosUsuario (NUM_DOC, Login, Satelite, Permisos) VALUES (1, 'usr', 'AuditaNET', '111')");
            // The corporate projects database is the stand-in's, and so is the user's project's eBook.
            standIn.ReadSettings();
            standIn.Execute("INSERT INTO DBPROJECTS (PROJECTID, PROJECTNAME, PROJECTKEY, Id, EbookServer, EbookUser, EbookPassword, EbookDatabase) VALUES (1, 'PRUEBAS', 'P1', 1, @p0, 'u', @p1, 'eBook')", standIn.Server, CLS_Encryption.Encrypt("p"));
            standIn.Execute("INSERT INTO DBPROJECTPERMIT (PROJECTKEY, INICIALES, PERMIT) VALUES ('P1', 'USR', 1)");
            GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", standIn.Start.Path) { DbMinetraServer = standIn.Server, DbMinetraConnectionString = standIn.ConnectionString };
        }

        public void Dispose()
        {
            GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", AppDomain.CurrentDomain.BaseDirectory);
            standIn.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SearchListsThePagesOfTheUsersProjectsWithTheirTaxesAndWorksOnTheirInvoices()
        {
            string workbook = Path.Combine(folder, "comprobantes.xlsx");

            ScreenDriver screen = ScreenDriver.Run(standIn, "ANRP", p => new xANC110014(), async s =>
            {
                var projects = s.Get<DevExpress.XtraEditors.CheckedComboBoxEdit>("ProyectcheckedComboBoxEdit");
                await s.Until(() => projects.Text == "PRUEBAS", "la lista de proyectos");

                // This month's CFDI of the project, the cancelled one hidden, with the column of their IVA.
                s.Get<DevExpress.XtraEditors.SimpleButton>("SearchSimpleButton").PerformClick();
                var view = s.Get<GridView>("ImportGrid1View");
                await s.Until(() => view.DataRowCount == 2, "la página sin el comprobante cancelado");
                Assert.Equal(new object[] { "U-1", "U-2" }, new[] { view.GetRowCellValue(0, "UUID"), view.GetRowCellValue(1, "UUID") });
                Assert.Equal(16d, view.GetRowCellValue(0, "+IVA 16%"));

                view.SetRowCellValue(0, "CheckMarkSelection", true);
                s.Click("VerXMLbarButtonItem");
                await s.UntilMessage("[xANV100010]");

                view.SetRowCellValue(0, "CheckMarkSelection", true);
                s.Click("DownloadXMLbarButtonItem");
                await s.UntilMessage("Archivos descargados correctamente.");

                // The project's pages to a workbook (then opened with the desktop's file opener, which Mono lacks).
                s.Click("ExportExcelbarButtonItem");
                await s.UntilMessage("ExportExcel: Access denied");

                view.SetRowCellValue(1, "CheckMarkSelection", true);
                s.Click("CancelarbarButtonItem");
                await s.Until(() => Convert.ToBoolean(SqlHelper.ExecuteScalar("SELECT CanceladoSAT FROM gMaestraSAT WHERE NUM_DOC = 2", standIn.ConnectionString)), "la cancelación");
            }, folder, workbook);

            Assert.Contains("Confirma que desea cancelar los documentos seleccionados?", screen.Messages);
            using (var book = new XLWorkbook(workbook))
            {
                IXLWorksheet sheet = book.Worksheets.Single();
                Assert.Equal(new[] { "ID", "Origen", "UUID" }, new[] { sheet.Cell(1, 1).GetString(), sheet.Cell(1, 2).GetString(), sheet.Cell(1, 3).GetString() });
                Assert.Equal("+IVA 16%", sheet.Row(1).LastCellUsed().GetString());
                Assert.Equal(new[] { "U-1", "U-2", "U-3" }, sheet.RowsUsed().Skip(1).Select(r => r.Cell(3).GetString()));
            }
            Assert.Equal(Xml.Replace("\n  ", "").Replace("\n", ""), File.ReadAllText(Path.Combine(folder, "U-1.xml")));
            DataTable cancelled = SqlHelper.ExecuteDatatable("SELECT IsValidSAT, InformacionSAT FROM gMaestraSAT WHERE NUM_DOC = 2", standIn.ConnectionString);
            Assert.Equal("False Cancelado", string.Join(" ", cancelled.Rows[0].ItemArray));
            Assert.Equal("Descargas de XML A-1.xml", string.Join(" ", SqlHelper.ExecuteDatatable("SELECT Proceso, Archivo FROM BitacoraSAT", standIn.ConnectionString).Rows[0].ItemArray));
            Assert.Equal("Canceladas A2.xml", string.Join(" ", SqlHelper.ExecuteDatatable("SELECT Proceso, Archivo FROM Bitacora", standIn.ConnectionString).Rows[0].ItemArray));
        }
    }
}
