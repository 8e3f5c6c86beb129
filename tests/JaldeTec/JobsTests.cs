using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using JaldeTec.Classes;
using JaldeTec.DataLayer;
using JaldeTec.EntityObjects;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using Functions = LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer.Functions;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using OfficeOpenXml;
using Xunit;

namespace Tests.JaldeTec
{
    /// <summary>The JaldeTec options run as JaldeTec.exe runs them, against the SQL Server stand-in.</summary>
    public sealed class JobsTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn("jaldetec.sql", "sat.sql", "drata.sql", "auditanet2.sql", "auditanet.sql", "jaldetec_procedures.sql");
        private readonly string output = Path.Combine(Path.GetTempPath(), "jaldetec-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            standIn.Dispose();
            if (Directory.Exists(output))
                Directory.Delete(output, true);
        }

        private CLS_ServerZeroClient.Response Run(string arguments)
        {
            return (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "usr pwd " + arguments, standIn.Start.Path);
        }

        private void ConfigureReportFolders()
        {
            standIn.Execute("INSERT INTO QUAVARIAConfigReportesEspeciales (NUM_DOC, DirEntrada, DirSalida, DirSalidaPago) VALUES (1, @p0, @p1, @p1)", Path.Combine(output, "entrada"), output);
        }

        [Fact]
        public void ExportWritesTheGroupsInvoicesOfEachMonthWithoutTheCancelledOnes()
        {
            standIn.ReadSettings();
            int year = DateTime.Now.Year - 1;
            DateTime june = new DateTime(year, 6, 15);
            // D is of this month, which has not ended.
            foreach (var invoice in new[] { new { Uuid = "A", Origen = "Clientes", Cancelado = "0", Fecha = june }, new { Uuid = "B", Origen = "Clientes", Cancelado = "1", Fecha = june },
                new { Uuid = "C", Origen = "Proveedores", Cancelado = "0", Fecha = june }, new { Uuid = "D", Origen = "Clientes", Cancelado = "0", Fecha = DateTime.Today } })
                Functions.InsertinBook("gMaestraSAT", new List<CLS_FieldValues>
                {
                    new CLS_FieldValues("UUIDSAT", invoice.Uuid), new CLS_FieldValues("OrigenSAT", invoice.Origen), new CLS_FieldValues("RFCEmisorSAT", "AAA010101AAA"),
                    new CLS_FieldValues("TotalSAT", "116", ModEnums.FieldType.e_decimal), new CLS_FieldValues("CanceladoSAT", invoice.Cancelado, ModEnums.FieldType.Boolean),
                    new CLS_FieldValues("FechaFacturacionSAT", invoice.Fecha.ToString(), ModEnums.FieldType.e_datetime)
                }, null, GLOBAL.CONFIG.SystemConnectionString);
            int group = new CLS_Grupo_DAL().Insert(new CLS_Grupo_Info { Name = "Ventas", Descripcion = "Ventas", Email = "", StorageDirectory = output, Process = "ARCHIVO" });

            // A cut-off month past December exports every month of the last year and this year's
            // months before the current one.
            var response = Run(string.Format("ANCT {0} 0 0 13 0", group));

            Assert.True(response.OK, response.Description);
            Assert.Equal("Proceso finalizado correctamente.", response.Description);
            string workbook = Path.Combine(output, string.Format("Ventas_Clientes_{0}06_ENC.xlsx", year));
            Assert.Equal(new[] { workbook }, Directory.GetFiles(output, "*.xlsx"));
            using (var package = new ExcelPackage(new FileInfo(workbook)))
            {
                var sheet = package.Workbook.Worksheets.First();
                Assert.Equal("UUIDSAT", sheet.Cells[1, 1].Value);
                Assert.Equal("A", sheet.Cells[2, 1].Value);
                Assert.Equal(new DateTime(year, 6, 15), sheet.Cells[2, 3].Value);
                Assert.Null(sheet.Cells[3, 1].Value);
            }
        }

        /// <summary>Project 5 in Projects.sys, on the stand-in.</summary>
        private void WriteProjectFive()
        {
            standIn.ReadSettings();
            var projects = new DataSet();
            DataTable project = projects.Tables.Add("Project");
            foreach (string column in new[] { "Id", "ConfigurationName", "IdSerial", "LicenseSerial", "EbookDatabase", "EstuderDatabase", "PasswordDatabase", "PasswordServer", "PasswordUser", "PasswordPassword" })
                project.Columns.Add(column);
            project.Rows.Add("5", "Proyecto cinco", "9", "SERIE-9", "eBookCinco", "EstuderCinco", "PassCinco", standIn.Server, "u", CLS_Encryption.Encrypt("p"));
            projects.WriteXml(Path.Combine(standIn.Start.Path, "Projects.sys"));
        }

        [Fact]
        public void SpecialReportSwitchesToTheProjectOfProjectsSysAndRunsTheReport()
        {
            ConfigureReportFolders();
            WriteProjectFive();

            // Last month's credit note to a client, related to its invoice (books gMaestraSAT, gComprobanteSATENC, UUIDRelacionadoCFDISAT).
            DateTime fecha = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);
            standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, OrigenSAT, TipoComprobanteSAT, RFCReceptorSAT, FechaFacturacionSAT, SubtotalSAT, DescuentoSAT, IvaSAT, CanceladoSAT) VALUES (1, 'E-1', 'Clientes', 'egreso', 'CLI010101AAA', @p0, 100, 0, 16, 0)", fecha);
            standIn.Execute("INSERT INTO gComprobanteSATENC (NUM_DOC, UUID, IdgMaestraSAT) VALUES (1, 'E-1', 1)");
            standIn.Execute("INSERT INTO UUIDRelacionadoCFDISAT (NUM_DOC, UUIDMaestra, UUIDRelacionado, TipoRelacion) VALUES (1, 'E-1', 'I-1', '01')");

            var response = Run("GRRE 1 [ProjectId=000005]");

            Assert.Equal("Proceso terminado.", response.Description);
            using (var package = new ExcelPackage(new FileInfo(Directory.GetFiles(output, "CFDIDescuentosDevoluciones_*.xlsx").Single())))
            {
                var sheet = package.Workbook.Worksheets.Single();
                Assert.Equal(new object[] { "CLI010101AAA", "E-1", 16d, "I-1" }, new[] { sheet.Cells["A2"].Value, sheet.Cells["G2"].Value, sheet.Cells["I2"].Value, sheet.Cells["K2"].Value });
            }
            Assert.Equal("Proyecto cinco", GLOBAL.CONFIG.ProjectName);
            Assert.Equal("5", GLOBAL.CONFIG.ProjectCode);
            Assert.Equal("9", GLOBAL.CONFIG.LicenseCode);
            Assert.Contains("database=eBookCinco", GLOBAL.CONFIG.SystemConnectionString);
            Assert.Equal("AuditaNet", GLOBAL.CONFIG.CLAVE_SISTEMA);
        }

        [Fact]
        public void IncomeReportListsEachInvoiceOnceWithItsWithheldIva()
        {
            ConfigureReportFolders();
            WriteProjectFive();
            // Last month's invoice to a client, with an ISR (001) and an IVA (002) withholding (book Aud_ImpuestosRetenciones).
            DateTime fecha = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddDays(-1);
            standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, OrigenSAT, TipoComprobanteSAT, RFCReceptorSAT, FechaFacturacionSAT, SubtotalSAT, DescuentoSAT, IvaSAT, CanceladoSAT) VALUES (1, 'I-1', 'Clientes', 'ingreso', 'CLI010101AAA', @p0, 100, 0, 16, 0)", fecha);
            standIn.Execute("INSERT INTO gComprobanteSATENC (NUM_DOC, UUID, IdgMaestraSAT) VALUES (1, 'I-1', 1)");
            standIn.Execute("INSERT INTO Aud_ImpuestosRetenciones (NUM_DOC, IdComprobante, Impuesto, Importe) VALUES (1, 1, '001', 10), (2, 1, '002', 10.5)");

            var response = Run("GRRE 2 [ProjectId=000005]");

            Assert.Equal("Proceso terminado.", response.Description);
            using (var package = new ExcelPackage(new FileInfo(Directory.GetFiles(output, "CFDIIngresos_*.xlsx").Single())))
            {
                var sheet = package.Workbook.Worksheets.Single();
                Assert.Equal(new object[] { "I-1", 100d, 10.5d, null }, new[] { sheet.Cells["G2"].Value, sheet.Cells["H2"].Value, sheet.Cells["L2"].Value, sheet.Cells["G3"].Value });
            }
        }

        /// <summary>An ERP payment of a supplier (book PagosERP) and the SAT's payment complements (gMaestraSAT and its payment books).</summary>
        private void AddPayment(int id, string documento, string uuidPago, string rfc, DateTime fecha, string existeSAT, string datosCorrectos, string factura = null)
        {
            standIn.Execute("INSERT INTO PagosERP (NUM_DOC, RFCEmisor, NoDocumentoPago, UUIDPago, RFCProveedor, RazonSocialProveedor, FechaPago, Moneda, TipoCambio, MontoPago, " +
                "UUIDFactura, FechaFacturacion, MonedaDR, TipoCambioDR, ImporteFactura, ImportePagado, MetodoPago, Tipo, ExisteSAT, DatosCorrectos) " +
                "VALUES (@p0, 'EMP010101AB1', @p1, @p2, @p3, 'PROVEEDOR', @p4, 'MXN', 1, 1160, @p7, @p4, 'MXN', 1, 1160, 1160, 'PPD', 'P', @p5, @p6)",
                id, documento, (object)uuidPago ?? DBNull.Value, rfc, fecha, existeSAT, datosCorrectos, factura ?? "F-" + documento);
        }

        [Fact]
        public void PaymentReportChecksTheErpPaymentsAgainstTheSatComplementsAndItsArguments()
        {
            ConfigureReportFolders();
            standIn.Execute("INSERT INTO ConfigERP (NUM_DOC, DiferenciaCantidades, FechaEntradaVigor) VALUES (1, 0.1, '2020-01-01')");
            foreach (int plantilla in Enumerable.Range(1, 6))
                standIn.Execute("INSERT INTO ConfigERPPlantillas (NUM_DOC, Nombre, DiasMinimo, DiasMaximo) VALUES (@p0, 'Plantilla ERP ' + CAST(@p0 AS VARCHAR), @p1, 0)", plantilla, plantilla > 3 ? 31 : 0);
            standIn.Execute("INSERT INTO TipoOperacionQuavaria (Nombre, CorreoElectronico, RFC, Clasificacion, clavesociedad) VALUES ('PROVEEDOR', 'pagos@proveedor.mx', 'PRO010101AAA', 'Nacional', '1000')");
            standIn.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, TipoComprobanteSAT, RFCEmisorSAT, RFCReceptorSAT, FechaFacturacionSAT, CanceladoSAT) VALUES (1, 'P-1', 'pago', 'PRO010101AAA', 'EMP010101AB1', '2024-03-01', 0), (2, 'F-PAG-1', 'ingreso', 'PRO010101AAA', 'EMP010101AB1', '2024-02-01', 0)");
            standIn.Execute("UPDATE gMaestraSAT SET TotalSAT = 1160, MetodoDePagoSAT = 'PPD' WHERE NUM_DOC = 2");
            standIn.Execute("INSERT INTO ComplementosPagosPagoSAT (NUM_DOC, UUID, OperacionIdSAT, FechaPagoSAT, MonedaPSAT, MontoSAT) VALUES (1, 'P-1', 1, '2024-03-01', 'MXN', 1160)");
            standIn.Execute("INSERT INTO ComplementosPagosDoctoRelacionadoSAT (NUM_DOC, UUID, OperacionIdSAT, IdPagoSAT, IdDocumentoSAT, MonedaDRSAT, EquivalenciaDRSAT, ImpPagadoSAT, ImpSaldoInsolutoSAT) VALUES (1, 'P-1', 1, 1, 'F-PAG-1', 'MXN', 1, 1160, 0)");
            AddPayment(1, "PAG-1", "P-1", "PRO010101AAA", new DateTime(2024, 3, 1), "EXISTE", "SI");
            AddPayment(2, "PAG-2", null, "PRO020202BBB", new DateTime(2024, 4, 1), "NO EXISTE", "NO");
            // PAG-1 also pays an invoice that its complement does not name.
            AddPayment(3, "PAG-1", "P-1", "PRO010101AAA", new DateTime(2024, 3, 1), "EXISTE", "NO", "F-PAG-9");

            var payments = Run("GRRP 2024/01/01 P");
            var withoutCancelledFlag = Run("GRRP2 2024/01/01 P");
            var withoutEndDate = Run("GRRP3 2024/01/01 P 1");

            Assert.Equal("Proceso terminado.", payments.Description);
            Assert.StartsWith("PerformQuavariaRepoPago: No se recibieron los parámetros necesarios", withoutCancelledFlag.Description);
            Assert.False(withoutCancelledFlag.OK);
            Assert.StartsWith("PerformQuavariaRepoPago: No se recibieron los parámetros necesarios", withoutEndDate.Description);
            using (var package = new ExcelPackage(new FileInfo(Directory.GetFiles(output, "ReportePagos_P_*.xlsx").Single())))
            {
                Assert.Equal(new[] { "ALL", "Encabezado", "Detalles" }, package.Workbook.Worksheets.Select(w => w.Name));
                var header = package.Workbook.Worksheets["Encabezado"];
                Func<int, string, object> cell = (row, column) => header.Cells[row, Enumerable.Range(1, header.Dimension.End.Column).Single(c => Equals(header.Cells[1, c].Value, column))].Value;
                Assert.Equal(new object[] { "PAG-1", true, "P-1", "pagos@proveedor.mx", "OK|No se pudo recuperar el importe pagado Monedas no coinciden |", true, true },
                    new[] { cell(2, "NoDocumentoPago"), cell(2, "exist"), cell(2, "UUIDComplementoSAT"), cell(2, "CorreoProveedor"), cell(2, "msg"), cell(2, "Notificar"), cell(2, "Plantilla5") });
                Assert.Equal(new object[] { "PAG-2", false, "No se encontro complemento de pago" }, new[] { cell(3, "NoDocumentoPago"), cell(3, "exist"), cell(3, "msg") });
            }
        }

        [Fact]
        public void ComplianceReportSummarisesEachSuppliersPaymentsStillPendingAtTheSat()
        {
            ConfigureReportFolders();
            standIn.Execute("INSERT INTO TipoOperacionQuavaria (Nombre, CorreoElectronico, RFC, Clasificacion, clavesociedad) VALUES ('PROVEEDOR', 'pagos@proveedor.mx', 'PRO010101AAA', 'Nacional', '1000')");
            DateTime hoy = DateTime.Today;
            AddPayment(1, "PAG-1", "P-1", "PRO010101AAA", hoy.AddDays(-10), "EXISTE", "SI");
            AddPayment(2, "PAG-2", "P-2", "PRO010101AAA", hoy.AddDays(-40), "EXISTE", "NO");
            AddPayment(3, "PAG-3", null, "PRO010101AAA", hoy.AddDays(-100), "NO EXISTE", "NO");
            AddPayment(4, "PAG-4", null, "PRO020202BBB", hoy.AddDays(-5), "NO EXISTE", "NO");
            // The workbook goes to the user's desktop.
            Directory.CreateDirectory(output);
            Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", output);
            try
            {
                var compliance = Run("GRRPE 2020/01/01 P");

                Assert.Equal("Proceso terminado.", compliance.Description);
            }
            finally { Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null); }
            using (var package = new ExcelPackage(new FileInfo(Directory.GetFiles(output, "Reporte_P_*.xlsx").Single())))
            {
                var sheet = package.Workbook.Worksheets["Resumen Proveedores"];
                Func<int, object[]> row = r => Enumerable.Range(1, 10).Select(c => sheet.Cells[r, c].Value).ToArray();
                Assert.Equal(new object[] { "Nacional", "PRO010101AAA", "PROVEEDOR", 1d, 1d, 2d, 0d, 1d, 1d, 2320d }, row(2));
                Assert.Equal(new object[] { "SIN CLASIFICACION", "PRO020202BBB", "PROVEEDOR", 1d, 0d, 1d, 1d, 0d, 0d, 1160d }, row(3));
            }
        }
    }
}
