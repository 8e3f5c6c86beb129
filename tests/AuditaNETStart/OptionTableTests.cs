using System;
using System.IO;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms;
using LORVAVEX.PROCNASA;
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
        public void ProcedureCheckAsksThenEndsAtTheCorporateProjects()
        {
            using (var db = new StandIn())
            {
                var runner = new OptionRunner();
                var response = runner.Run(db.Start.Path, "usr pwd ANRQ");

                Assert.Equal(new[] { "¿Confirma que desea ejecutar el proceso de verificación de Procedimiento?" }, runner.Messages);
                Assert.False(response.OK);
                Assert.StartsWith("Options: VerifySp:GetProjectsWithAuditaNET: GetProjectsWithModuleByUser: ", response.Description);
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
