using System;
using System.IO;
using JaldeTec.Classes;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using Xunit;

namespace Tests.JaldeTec
{
    public class ExecuteOptionTests
    {
        [Fact]
        public void FirstSignInReadsTheSettingsAndReportsAnUnreachableServer()
        {
            using (var start = new StartFolder(StartFolder.ClosedServer()))
            {
                var response = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption("7", "usr pwd GRRE 1 [ProjectId=1]", start.Path);

                Assert.False(response.OK);
                Assert.Equal("No fue posible conectarse con los datos de conexion: Pruebas", response.Description);
                Assert.Contains("<Campo3>No fue posible conectarse con los datos de conexion: Pruebas</Campo3>", response.Data);
                Assert.Equal("Pruebas", GLOBAL.CONFIG.ProjectName);
            }
        }

        [Fact]
        public void MissingSettingsFileIsReportedWithItsPath()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            GLOBAL.CONFIG = null;
            var response = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "usr pwd CHK", folder);

            Assert.False(response.OK);
            Assert.Contains(Path.Combine(folder, "Lorvavex.config"), response.Description);
            GLOBAL.CONFIG = null;
        }

        [Fact]
        public void LogFileGoesToTheDailyFileOfTheProcessKind()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            new CLS_Execute().LOGFile(folder, "uno", 0);
            new CLS_Execute().LOGFile(folder, "dos");

            string day = DateTime.Now.ToString("yyyyMMdd");
            Assert.EndsWith(" - uno" + Environment.NewLine, File.ReadAllText(Path.Combine(folder, "PROCLOG", "PROCESS_LOG_Execute_" + day + ".txt")));
            Assert.EndsWith(" - dos" + Environment.NewLine, File.ReadAllText(Path.Combine(folder, "PROCLOG", "PROCESS_LOG_" + day + ".txt")));
            Directory.Delete(folder, true);
        }
    }
}
