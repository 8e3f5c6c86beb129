using System;
using System.Data;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace Tests.AuditaNET
{
    /// <summary>ANRE2: the ERP's payments imported from its SQL table and reconciled with the SAT's payment CFDI.</summary>
    public sealed class PaymentsImportTests : IDisposable
    {
        private const string Company = "AAA010101AAA";
        private readonly StandIn standIn = new StandIn("sat.sql", "auditanet2.sql", "auditanet.sql");

        public PaymentsImportTests()
        {
            standIn.Execute("INSERT INTO Compania (NUM_DOC, Rfc, RazonSocial) VALUES (1, @p0, 'Empresa')", Company);
            standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, TipoComprobanteSAT, RFCEmisorSAT, RFCReceptorSAT, CanceladoSAT) VALUES (1, 'PAGO-1', 'pago', 'PRO010101AAA', @p0, 0)", Company);
            standIn.Execute("CREATE TABLE PagosExternos (Id INT, Procesado BIT, RFCEmisor NVARCHAR(20), OrigenComprobante NVARCHAR(1), NoDocumentoPago NVARCHAR(20), UUIDPago NVARCHAR(50), RFCProveedor NVARCHAR(20), MontoPago DECIMAL(18, 2))");
        }

        public void Dispose()
        {
            standIn.Dispose();
        }

        private void AddErpPayment(int id, int? procesado, string rfcEmisor, string origen, string uuidPago, string rfcProveedor)
        {
            standIn.Execute("INSERT INTO PagosExternos VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, 100)", id, (object)procesado ?? DBNull.Value, rfcEmisor, origen, "DOC-" + id, uuidPago, rfcProveedor);
        }

        [Fact]
        public void ImportBringsTheCompanysUnprocessedPaymentsOfBothOriginsAndReconcilesThem()
        {
            standIn.ReadSettings();
            AddErpPayment(1, 0, Company, "C", "PAGO-2", "CLI010101AAA");
            AddErpPayment(2, null, Company, "P", "PAGO-1", "PRO010101AAA");
            AddErpPayment(3, 0, Company, "P", "PAGO-1", "OTR010101AAA");
            AddErpPayment(4, 0, "BBB010101BBB", "P", "PAGO-3", "PRO010101AAA");
            AddErpPayment(5, 1, Company, "P", "PAGO-4", "PRO010101AAA");
            File.WriteAllText(Path.Combine(standIn.Start.Path, xANC690010.ConfigFileName), string.Format(
                "<ExternalTable_Info><ServerConfig><Server>{0}</Server><UserName>u</UserName><Password>{1}</Password><DataBaseName>ERP</DataBaseName><TableName>PagosExternos</TableName></ServerConfig>" +
                "<BindingFields><Field FieldName=\"Procesado\" BindingFieldName=\"Procesado\" /></BindingFields></ExternalTable_Info>", standIn.Server, CLS_Encryption.Encrypt("p")));

            // As option ANRE2 opens it: one company, not automatic.
            ScreenDriver screen = ScreenDriver.Run(standIn, "ANRE2 0 0", p => new xANC700010 { Multiempresa = p[0] == "1", IsAutomatic = p[1] == "1" }, async s =>
            {
                s.Click("SaveBarButtonItem");
                await s.UntilMessage("Proceso finalizado");
                Assert.Equal(3, s.Get<DevExpress.XtraGrid.Views.Grid.GridView>("LayoutGridView").DataRowCount);
            });

            Assert.Equal(new[] { "Proceso finalizado " + Environment.NewLine + "Importados: 3" }, screen.Messages);
            DataTable erp = SqlHelper.ExecuteDatatable("SELECT Id FROM PagosExternos WHERE Procesado = 1 ORDER BY Id", standIn.ConnectionString);
            Assert.Equal(new[] { 1, 2, 3, 5 }, erp.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["Id"])));
            DataTable pagos = SqlHelper.ExecuteDatatable("SELECT NoDocumentoPago, ExisteSAT, DatosCorrectos FROM PagosERP ORDER BY NoDocumentoPago", standIn.ConnectionString);
            Assert.Equal(new[] { "DOC-1 NO EXISTE NO", "DOC-2 EXISTE SI", "DOC-3 EXISTE NO" }, pagos.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
        }

        [Fact]
        public void ImportWithoutTheConnectionSettingsSaysSoAndImportsNothing()
        {
            standIn.ReadSettings();
            AddErpPayment(1, 0, Company, "C", "PAGO-2", "CLI010101AAA");

            ScreenDriver screen = ScreenDriver.Run(standIn, "ANRE2 0 0", p => new xANC700010(), async s =>
            {
                s.Click("SaveBarButtonItem");
                await s.UntilMessage("No se encontró la configuración de conexión");
            });

            Assert.Equal(new[] { "No se encontró la configuración de conexión" }, screen.Messages);
            Assert.Empty(SqlHelper.ExecuteDatatable("SELECT Id FROM PagosExternos WHERE Procesado = 1", standIn.ConnectionString).Rows);
        }

        [Fact]
        public void ReconciliationLooksForTheSuppliersOrTheCustomersPaymentCfdi()
        {
            standIn.ReadSettings();
            standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, TipoComprobanteSAT, RFCEmisorSAT, RFCReceptorSAT, CanceladoSAT) VALUES (2, 'PAGO-2', 'pago', @p0, 'CLI010101AAA', 0)", Company);
            standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, TipoComprobanteSAT, RFCEmisorSAT, RFCReceptorSAT, CanceladoSAT) VALUES (3, 'PAGO-3', 'pago', @p0, 'CLI010101AAA', 1)", Company);
            int folio = 0;
            Action<string, string, string, string> pago = (tipo, uuid, rfc, existe) => standIn.Execute(
                "INSERT INTO PagosERP (NUM_DOC, NoDocumentoPago, Tipo, UUIDPago, RFCProveedor, ExisteSAT) VALUES (@p0, @p1, @p2, @p3, @p4, @p5)", ++folio, "DOC-" + folio, tipo, uuid, rfc, (object)existe ?? DBNull.Value);
            pago("P", "PAGO-1", "PRO010101AAA", null);   // the supplier issued it
            pago("P", "PAGO-2", "CLI010101AAA", null);   // the customer received it, not issued it
            pago("C", "PAGO-2", "CLI010101AAA", null);   // the customer received it
            pago("C", "PAGO-3", "CLI010101AAA", null);   // cancelled at the SAT
            pago("C", "PAGO-9", "CLI010101AAA", "EXISTE");   // reconciled before: left as it is

            new CLS_PagoConciliado_BAL().ConciliarPagos("", "", "P", "", "0", false);
            new CLS_PagoConciliado_BAL().ConciliarPagos("", "", "C", "", "0", false);

            DataTable pagos = SqlHelper.ExecuteDatatable("SELECT ExisteSAT, DatosCorrectos FROM PagosERP ORDER BY NUM_DOC", standIn.ConnectionString);
            Assert.Equal(new[] { "EXISTE SI", "EXISTE NO", "EXISTE SI", "NO EXISTE NO", "EXISTE " }, pagos.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));
            Assert.Single(new CLS_PagoConciliado_BAL().GetReportPagosERPNoEmitidos("", "", "C").Rows);
        }
    }
}
