using System.Data;
using System.IO;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using Xunit;

namespace Tests.AuditaNETStart
{
    /// <summary>CLS_Functions: which project, and which of its databases, an option works on.</summary>
    public class ProjectRulesTests
    {
        [Fact]
        public void ProjectIdOfProjectsSysBecomesTheSessionsDatabases()
        {
            using (var db = new StandIn())
            {
                db.ReadSettings();
                var projects = new DataSet();
                DataTable project = projects.Tables.Add("Project");
                foreach (string column in new[] { "Id", "ConfigurationName", "LicenseSerial", "EbookServer", "EbookUser", "EbookPassword", "EbookDatabase" })
                    project.Columns.Add(column);
                project.Rows.Add("5", "Proyecto cinco", "SERIE-9", db.Server, "u", CLS_Encryption.Encrypt("p"), "eBookCinco");
                projects.WriteXml(Path.Combine(db.Start.Path, "Projects.sys"));

                CLS_Functions.ChangeConfig99Connection(5);

                Assert.Equal("Proyecto cinco", GLOBAL.CONFIG.ProjectName);
                Assert.Equal("5", GLOBAL.CONFIG.ProjectCode);
                Assert.Equal("SERIE-9", GLOBAL.CONFIG.LicenseSerial);
                Assert.Contains("eBookCinco", GLOBAL.CONFIG.SystemConnectionString);
                Assert.Equal(GLOBAL.CONFIG.SystemConnectionString, GLOBAL.CONFIG.CONN_STRING_BOOK);
            }
        }

        [Fact]
        public void EbookConnectionOfACorporateProjectAndNoneForAnUnknownOne()
        {
            using (var db = new StandIn("minetracorp.sql"))
            {
                db.ReadSettings();
                File.WriteAllText(Path.Combine(db.Start.Path, "MinetraCorp.sys"), "<MinetraCorp><DbMinetraServer>" + db.Server +
                    "</DbMinetraServer><DbMinetraUser>u</DbMinetraUser><DbMinetraPassword>p</DbMinetraPassword><DbMinetraDatabase>Corp</DbMinetraDatabase></MinetraCorp>");
                db.Execute("INSERT INTO DBPROJECTS (PROJECTID, PROJECTNAME, PROJECTKEY, Id, EbookServer, EbookUser, EbookPassword, EbookDatabase) VALUES (7, 'Siete', 'P7', 7, @p0, 'u7', @p1, 'eBookSiete')",
                    db.Server, CLS_Encryption.Encrypt("clave7"));
                GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", db.Start.Path);
                try
                {
                    string connection = CLS_Functions.GetEbookConnectionString(7, db.Start.Path);

                    Assert.Contains("eBookSiete", connection);
                    Assert.Contains("clave7", connection);
                    Assert.Equal(string.Empty, CLS_Functions.GetEbookConnectionString(8, db.Start.Path));
                }
                finally { GLOBAL.CONFIG_CORP = new CLS_ConfigCorp("MinetraCorp", System.AppDomain.CurrentDomain.BaseDirectory); }
            }
        }
    }
}
