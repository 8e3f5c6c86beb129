using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace Tests.AuditaNET
{
    /// <summary>ANRP: the SAT invoices of the user's projects, by page.</summary>
    public sealed class SatInvoicesTests : IDisposable
    {
        private const string Xml = "<cfdi:Comprobante xmlns:cfdi=\"http://www.sat.gob.mx/cfd/4\" Version=\"4.0\" Sello=\"c2VsbG8=\" Total=\"116.00\">\n  <cfdi:Emisor Rfc=\"AAA010101AAA\" />\n</cfdi:Comprobante>";
        private readonly StandIn standIn = new StandIn("sat.sql", "auditanet.sql");
        private readonly string folder = Path.Combine(Path.GetTempPath(), "anrp-" + Guid.NewGuid().ToString("N"));

        public SatInvoicesTests()
        {
            Directory.CreateDirectory(folder);
            foreach (var cfdi in new[] { new { Id = 1, Uuid = "U-1", Origen = "Clientes", Cancelado = false }, new { Id = 2, Uuid = "U-2", Origen = "Proveedores", Cancelado = false }, new { Id = 3, Uuid = "U-3", Origen = "Clientes", Cancelado = true } })
                standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, SerieSAT, FolioSAT, OrigenSAT, TipoComprobanteSAT, RFCEmisorSAT, RFCReceptorSAT, TotalSAT, CanceladoSAT, IsValidSAT, XMLSAT) " +
                    "VALUES (@p0, @p1, 'A', @p0, @p2, 'ingreso', 'AAA010101AAA', 'CLI010101AAA', 116, @p3, 1, @p4)", cfdi.Id, cfdi.Uuid, cfdi.Origen, cfdi.Cancelado, Xml);
            standIn.Execute("INSERT INTO PermisosUsuario (NUM_DOC, Login, Satelite, Permisos) VALUES (1, 'usr', 'AuditaNET', '111')");
            // The corporate projects database is the stand-in's.
            GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", standIn.Start.Path) { DbMinetraServer = standIn.Server, DbMinetraConnectionString = standIn.ConnectionString };
        }

        public void Dispose()
        {
            GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", AppDomain.CurrentDomain.BaseDirectory);
            standIn.Dispose();
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ScreenListsNoProjectOnTheStandInAndWorksOnTheInvoicesOfAPage()
        {
            standIn.ReadSettings();
            string workbook = Path.Combine(folder, "comprobantes.xlsx");

            ScreenDriver screen = ScreenDriver.Run(standIn, "ANRP", p => new xANC110014(), async s =>
            {
                // The user's projects come from T-SQL with temporary tables, which the stand-in cannot run.
                await s.UntilMessage("GetProjectsWithAuditaNET: GetProjectsWithModuleByUser: ");

                // The page the missing paging procedure would give, handed to the screen as its worker does.
                DataTable rows = SqlHelper.ExecuteDatatable("SELECT * FROM gMaestraSAT ORDER BY NUM_DOC", standIn.ConnectionString);
                var page = new Dictionary<string, object>
                {
                    { "NUEVALISTA", new List<CLS_VerifyProyectsBAL.Business> { new CLS_VerifyProyectsBAL.Business { RazonSocial = "Pruebas", Conexion = standIn.ConnectionString, NumPaginas = "1," } } },
                    { "GMAESTRASAT", rows.Rows.Cast<DataRow>().Select(r => new CLS_gMaestraSAT_BAL().GetEntityObjects(r, new CLS_gMaestraSATFieldNames())).ToList() }
                };
                s.Get<CLS_BackgroundCallBack>("callback").FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "UDATEPAG", Obj = page, IntValue = 1, StrValue = "1" });
                var view = s.Get<GridView>("ImportGrid1View");
                await s.Until(() => view.DataRowCount == 2, "la página sin el comprobante cancelado");

                view.SetRowCellValue(0, "CheckMarkSelection", true);
                s.Click("VerXMLbarButtonItem");
                await s.UntilMessage("[xANV100010]");

                view.SetRowCellValue(0, "CheckMarkSelection", true);
                s.Click("DownloadXMLbarButtonItem");
                await s.UntilMessage("Archivos descargados correctamente.");

                // Without the page count no project's pages are exported.
                s.Click("ExportExcelbarButtonItem");
                await s.UntilMessage("ExportExcel: ");

                view.SetRowCellValue(1, "CheckMarkSelection", true);
                s.Click("CancelarbarButtonItem");
                await s.Until(() => Convert.ToBoolean(SqlHelper.ExecuteScalar("SELECT CanceladoSAT FROM gMaestraSAT WHERE NUM_DOC = 2", standIn.ConnectionString)), "la cancelación");
            }, folder, workbook);

            Assert.Contains("Confirma que desea cancelar los documentos seleccionados?", screen.Messages);
            Assert.Equal(Xml.Replace("\n  ", "").Replace("\n", ""), File.ReadAllText(Path.Combine(folder, "U-1.xml")));
            DataTable cancelled = SqlHelper.ExecuteDatatable("SELECT IsValidSAT, InformacionSAT FROM gMaestraSAT WHERE NUM_DOC = 2", standIn.ConnectionString);
            Assert.Equal("False Cancelado", string.Join(" ", cancelled.Rows[0].ItemArray));
            Assert.Equal("Descargas de XML A-1.xml", string.Join(" ", SqlHelper.ExecuteDatatable("SELECT Proceso, Archivo FROM BitacoraSAT", standIn.ConnectionString).Rows[0].ItemArray));
            Assert.Equal("Canceladas A2.xml", string.Join(" ", SqlHelper.ExecuteDatatable("SELECT Proceso, Archivo FROM Bitacora", standIn.ConnectionString).Rows[0].ItemArray));
        }
    }
}
