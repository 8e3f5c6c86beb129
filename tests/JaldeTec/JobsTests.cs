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
        private readonly StandIn standIn = new StandIn("jaldetec.sql", "sat.sql");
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
            foreach (var invoice in new[] { new { Uuid = "A", Origen = "Clientes", Cancelado = "0" }, new { Uuid = "B", Origen = "Clientes", Cancelado = "1" }, new { Uuid = "C", Origen = "Proveedores", Cancelado = "0" } })
                Functions.InsertinBook("gMaestraSAT", new List<CLS_FieldValues>
                {
                    new CLS_FieldValues("UUIDSAT", invoice.Uuid), new CLS_FieldValues("OrigenSAT", invoice.Origen), new CLS_FieldValues("RFCEmisorSAT", "AAA010101AAA"),
                    new CLS_FieldValues("TotalSAT", "116", ModEnums.FieldType.e_decimal), new CLS_FieldValues("CanceladoSAT", invoice.Cancelado, ModEnums.FieldType.Boolean),
                    new CLS_FieldValues("FechaFacturacionSAT", new DateTime(year, 6, 15).ToString(), ModEnums.FieldType.e_datetime)
                }, null, GLOBAL.CONFIG.SystemConnectionString);
            int group = new CLS_Grupo_DAL().Insert(new CLS_Grupo_Info { Name = "Ventas", Descripcion = "Ventas", Email = "", StorageDirectory = output, Process = "ARCHIVO" });

            // A cut-off month past December exports every month of this year and of the last.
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

        [Fact]
        public void SpecialReportSwitchesToTheProjectOfProjectsSysAndRunsTheReport()
        {
            ConfigureReportFolders();
            standIn.ReadSettings();
            var projects = new DataSet();
            DataTable project = projects.Tables.Add("Project");
            foreach (string column in new[] { "Id", "ConfigurationName", "IdSerial", "LicenseSerial", "EbookDatabase", "EstuderDatabase", "PasswordDatabase", "PasswordServer", "PasswordUser", "PasswordPassword" })
                project.Columns.Add(column);
            project.Rows.Add("5", "Proyecto cinco", "9", "SERIE-9", "eBookCinco", "EstuderCinco", "PassCinco", standIn.Server, "u", CLS_Encryption.Encrypt("p"));
            projects.WriteXml(Path.Combine(standIn.Start.Path, "Projects.sys"));

            var response = Run("GRRE 1 [ProjectId=000005]");

            Assert.Equal("PerformQuavariaRepo: No se encontró contenido para el reporte CFDIDescuentosDevoluciones.", response.Description);
            Assert.Equal("Proyecto cinco", GLOBAL.CONFIG.ProjectName);
            Assert.Equal("5", GLOBAL.CONFIG.ProjectCode);
            Assert.Equal("9", GLOBAL.CONFIG.LicenseCode);
            Assert.Contains("database=eBookCinco", GLOBAL.CONFIG.SystemConnectionString);
            Assert.Equal("AuditaNet", GLOBAL.CONFIG.CLAVE_SISTEMA);
        }

        [Fact]
        public void PaymentReportsNeedTheirProceduresAndCheckTheirArguments()
        {
            ConfigureReportFolders();

            var payments = Run("GRRP 2024/01/01 P");
            var withoutCancelledFlag = Run("GRRP2 2024/01/01 P");
            var withoutEndDate = Run("GRRP3 2024/01/01 P 1");
            var compliance = Run("GRRPE 2024/01/01 P");

            Assert.StartsWith("PerformQuavariaRepoPago: ", payments.Description);
            Assert.Contains("ExecuteNonQuery", payments.Description);
            Assert.StartsWith("PerformQuavariaRepoPago: No se recibieron los parámetros necesarios", withoutCancelledFlag.Description);
            Assert.StartsWith("PerformQuavariaRepoPago: No se recibieron los parámetros necesarios", withoutEndDate.Description);
            Assert.Equal("PerformQuavariaRepoPago4: CargarReporteEstatusDeCumplimientoDeProveedores: Could not find stored procedure 'sp_VendorComplianceStatusWithRespectToThePayment'.", compliance.Description.Split('\n')[0].Trim());
        }
    }
}
