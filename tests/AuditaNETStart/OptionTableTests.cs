using System;
using System.Data;
using System.IO;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;

namespace Tests.AuditaNETStart
{
    /// <summary>AuditaNet.exe login password OPTION [params…]: sign-in, then the option's screen or process.</summary>
    public class OptionTableTests
    {
        [Theory]
        [InlineData("ANRE2", "xANC700010")]
        [InlineData("ANRW 1", "xANC780010")]
        [InlineData("ANRP", "xANC110014")]
        [InlineData("ANRN", "xANC110312")]
        [InlineData("ANRR", "xANC720010")]
        [InlineData("CXLS", "xANP100010")]
        [InlineData("CEEP", "xANC740010")]
        [InlineData("REEP S", "xANC750010")]
        [InlineData("ANRX 2024", "xANR150010")]
        [InlineData("ANRY 2024 3", "xANR160010")]
        [InlineData("ANRZ 2024 3", "xANR170010")]
        [InlineData("ANCJ 0", "xANP200111")]
        public void ScreenOptionOpensItsScreen(string option, string screen)
        {
            using (var db = new StandIn("sat.sql", "auditanet.sql", "auditanet2.sql", "visores_sat.sql", "ebook.sql"))
            {
                string folder = Environment.CurrentDirectory;
                Environment.CurrentDirectory = db.Start.Path;
                Directory.CreateDirectory("scripts");
                var runner = new OptionRunner();
                try
                {
                    var response = runner.Run(db.Start.Path, "usr pwd " + option);

                    Assert.True(response.OK, response.Description);
                    Assert.Equal(screen, runner.Screens[0]);
                }
                finally { Environment.CurrentDirectory = folder; }
            }
        }

        [Fact]
        public void ProcedureCheckCreatesTheProceduresTheProjectLacks()
        {
            using (var db = new StandIn("sat.sql", "visores_sat.sql", "minetracorp.sql"))
            {
                // The user's project in the corporate database (the stand-in's), its eBook the stand-in's too.
                db.ReadSettings();
                db.Execute("INSERT INTO DBPROJECTS (PROJECTID, PROJECTNAME, PROJECTKEY, Id, EbookServer, EbookUser, EbookPassword, EbookDatabase) VALUES (1, 'PRUEBAS', 'P1', 1, @p0, 'u', @p1, 'eBook')", db.Server, CLS_Encryption.Encrypt("p"));
                db.Execute("INSERT INTO DBPROJECTPERMIT (PROJECTKEY, INICIALES, PERMIT) VALUES ('P1', 'USR', 1)");
                GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", db.Start.Path) { DbMinetraServer = db.Server, DbMinetraConnectionString = db.ConnectionString };
                var runner = new OptionRunner();
                try
                {
                    var response = runner.Run(db.Start.Path, "usr pwd ANRQ");

                    Assert.True(response.OK, response.Description);
                }
                finally { GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", AppDomain.CurrentDomain.BaseDirectory); }
                Assert.Equal(new[] { "¿Confirma que desea ejecutar el proceso de verificación de Procedimiento?", "Proceso de verificación de Procedimiento terminado correctamente." }, runner.Messages);
                Assert.Equal(new[] { "USP_RPT_AUDITANET_COMPROBANTES_AXO", "USP_RPT_AUDITANET_GET_COMPROBANTES_AXOPAGINADO", "USP_RPT_AUDITANET_GET_COMPROBANTES_AXO_EXCEL", "USP_RPT_AUDITANET_GET_IMPUESTOSADECUADO_AXOPAGINADO",
                    "usp_RPT_AUTOAYUDABUSQUEDAAVANZADAMEJORADA", "usp_RPT_AUTOAYUDABUSQUEDAAVANZADAMEJORADASAT", "usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportados",
                    "usp_rpt_BusquedaAvanzadaMejoradaComprobantesImportadosSAT", "usp_RPT_RPT_VISORES_SAT_GENERATE_RFC_REGIMENES" },
                    SqlHelper.ExecuteDatatable("SELECT name FROM sysobjects WHERE type = 'P'", db.ConnectionString).Rows.Cast<DataRow>().Select(r => r[0].ToString()).OrderBy(n => n, StringComparer.OrdinalIgnoreCase));
            }
        }

        [Fact]
        public void RegimeCatalogueTakesEachRfcAndRegimeOfTheStoredCfdi()
        {
            using (var db = new StandIn("sat.sql", "visores_sat.sql", "auditanet_procedures.sql"))
            {
                db.Execute("INSERT INTO gComprobanteSATENC (NUM_DOC, UUID, FechaSAT, EmisorRfcSAT, EmisorRegimenFiscalSAT, ReceptorRfcSAT, ReceptorRegimenFiscalReceptorSAT) VALUES " +
                    "(1, 'U-1', '2024-01-10', 'PRO010101AAA', '626', 'EMP010101AB1', '601'), (2, 'U-2', '2024-03-05', 'PRO010101AAA', '626', 'EMP010101AB1', '601'), (3, 'U-3', '2024-02-01', 'EMP010101AB1', '601', 'CLI010101AAA', '612')");
                var runner = new OptionRunner();
                var response = runner.Run(db.Start.Path, "usr pwd ANSB");

                Assert.True(response.OK, response.Description);
                Assert.Equal(new[] { "Genera el catálogo histórico con los CFDI's descargados de Regimenes y RFC's, el proceso puede demorar unos minutos...", "Proceso finalizado..." }, runner.Messages);
                DataTable catalogo = SqlHelper.ExecuteDatatable("SELECT RFC, RegimenFiscal, FechaInicial, FechaFinal FROM VisoresSAT_RegimenesRFC ORDER BY RFC", db.ConnectionString);
                Assert.Equal(new[] { "CLI010101AAA 612 01/02/2024 01/02/2024", "EMP010101AB1 601 10/01/2024 05/03/2024", "PRO010101AAA 626 10/01/2024 05/03/2024" },
                    catalogo.Rows.Cast<DataRow>().Select(r => string.Format("{0} {1} {2:dd/MM/yyyy} {3:dd/MM/yyyy}", r[0], r[1], r[2], r[3])));
            }
        }

        [Theory]
        [InlineData("VERXML U-1", null)]
        [InlineData("VERXML U-9", "Options: XML no encontrado. Favor de intentar la descarga de comprobantes")]
        public void ViewXmlOfTheIvaScreenShowsTheStoredCfdi(string option, string failure)
        {
            using (var db = new StandIn("sat.sql"))
            {
                db.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, XMLSAT) VALUES (1, 'U-1', '<cfdi:Comprobante />')");
                var runner = new OptionRunner();
                var response = runner.Run(db.Start.Path, "usr pwd " + option);

                Assert.Equal(failure ?? "Proceso terminado.", response.Description);
                Assert.Equal(failure == null ? new[] { "xANV100010" } : new string[0], runner.Screens);
            }
        }

        [Theory]
        [InlineData("usr mala CXLS", "El usuario especificado no existe, favor de verificar los datos.")]
        [InlineData("usr", "No se establecieron los datos de usuario")]
        [InlineData("usr pwd", "No se ha especificado la opción a ejecutar")]
        public void SignInFailureIsTheResponse(string arguments, string message)
        {
            using (var db = new StandIn())
            {
                var runner = new OptionRunner();
                var response = runner.Run(db.Start.Path, arguments);

                Assert.False(response.OK);
                Assert.Equal(message, response.Description);
                Assert.Empty(runner.Screens);
            }
        }

        [Fact]
        public void ProgramShowsTheFailureAndEndsWithOne()
        {
            using (var start = new StartFolder(StartFolder.ClosedServer()))
            {
                GLOBAL.CONFIG = new LORVAVEX.PROCNASA.BusinessLayer.CLS_Config99("Lorvavex", start.Path);
                GLOBAL.CONFIG.Read();
                var runner = new OptionRunner();
                int code = 0;
                runner.While(() => code = Program.Main(new[] { "usr", "pwd", "CXLS" }));

                Assert.Equal(1, code);
                Assert.Equal(new[] { "No fue posible conectarse con los datos de conexion: Pruebas" }, runner.Messages);
            }
        }

        [Theory]
        [InlineData("ANBN 2024", true)]
        [InlineData("ANBN 2024 5", false)]
        [InlineData("RPAPER 2024", true)]
        [InlineData("RPAPER 2024 5", false)]
        [InlineData("VERFACTURA 5A1B", true)]
        [InlineData("ANBQWS 1 1 3", true)]
        public void MendedChecksReadOnlyTheParametersGiven(string option, bool done)
        {
            using (var db = new StandIn())
            {
                var runner = new OptionRunner();
                var response = runner.Run(db.Start.Path, "usr pwd " + option);

                Assert.Equal(done ? "Proceso terminado." : "Options: Proceso no implementado. (En desarrollo...)", response.Description);
            }
        }
    }
}
