using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPivotGrid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Dalnolio;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;
using static Tests.AuditaNET2.ScreenDriver;

namespace Tests.AuditaNET2
{
    /// <summary>CEEP and REEP: the companies of a licence and the status report over them (EmpresasProyectosConfig.xml in the working folder).</summary>
    public class ProjectStatusTests
    {
        private const string Config = "<Empresas><Empresa Licencia=\"AB12-CD34-EF56-GH78\">" +
            "<Sucursal Id=\"1\" Proyecto=\"Norte\" Active=\"1\" EbookDatabase=\"eBook\" UserDatabase=\"Pass\" EstuderDatabase=\"Estuder\" CveProyecto=\"1\" />" +
            "<Sucursal Id=\"2\" Proyecto=\"Sur\" Active=\"0\" EbookDatabase=\"eBookSur\" UserDatabase=\"Pass\" EstuderDatabase=\"Estuder\" CveProyecto=\"2\" /></Empresa></Empresas>";

        [Fact]
        public void LicenceServiceRefusesTheKeyAndTheSavedChoiceOfCompaniesIsKept()
        {
            string folder = Environment.CurrentDirectory;
            using (var start = new Tests.StartFolder(StartFolder.ClosedServer()))
            {
                Environment.CurrentDirectory = start.Path;
                try
                {
                    File.WriteAllText("EmpresasProyectosConfig.xml", Config);
                    var screen = new xANC740010();
                    var driver = new ScreenDriver();
                    driver.Run(screen,
                        () => Field<GridView>(screen, "ProyectosGridView").DataRowCount == 2,
                        Do(() => Field<SimpleButton>(screen, "SearchButton").PerformClick()),
                        () => driver.Messages.Contains("Esta Licencia no es correcta"),
                        Do(() => Field<BarButtonItem>(screen, "SaveButton").PerformClick()));

                    Assert.Equal(new[] { "Esta Licencia no es correcta", "Datos Guardados" }, driver.Messages);
                    XElement empresa = XDocument.Load("EmpresasProyectosConfig.xml").Root.Element("Empresa");
                    Assert.Equal("AB12-CD34-EF56-GH78", (string)empresa.Attribute("Licencia"));
                    Assert.Equal(new[] { "1 1 eBook", "2 0 eBookSur" }, empresa.Elements("Sucursal").Select(s => s.Attribute("Id").Value + " " + s.Attribute("Active").Value + " " + s.Attribute("EbookDatabase").Value));
                }
                finally { Environment.CurrentDirectory = folder; }
            }
        }

        [Fact]
        public void StatusReportSummarisesTheActiveCompaniesStoresThemAndExports()
        {
            string folder = Environment.CurrentDirectory;
            string export = Path.Combine(Application.StartupPath, "Temp");
            using (var db = new StandIn("sat.sql", "auditanet2.sql"))
            {
                db.ReadSettings();
                Environment.CurrentDirectory = db.Start.Path;
                Directory.CreateDirectory(export);
                try
                {
                    File.WriteAllText("EmpresasProyectosConfig.xml", Config);
                    db.Execute("INSERT INTO Compania (NUM_DOC, Rfc, RazonSocial) VALUES (1, 'AAA010101AAA', 'Empresa Norte')");
                    db.Execute("INSERT INTO Aud_FielTemporal (NUM_DOC, RFC, ValidoHasta) VALUES (1, 'AAA010101AAA', @p0)", DateTime.Today.AddDays(30));
                    db.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, FechaFacturacionSAT, TipoComprobanteSAT, OrigenSAT, CanceladoSAT) VALUES (1, 'U1', @p0, 'ingreso', 'Clientes', 0), (2, 'U2', @p0, 'ingreso', 'Clientes', 1)", new DateTime(2026, 11, 3));

                    var screen = new xANC750010 { tipoconsulta = "I" };
                    var driver = new ScreenDriver();
                    driver.Run(screen,
                        () => Field<CLS_BackgroundCallBack>(screen, "CallBack")?.ThreadToRun?.IsAlive == false && Field<PivotGridControl>(screen, "AuditanetGC").DataSource != null,
                        Do(() => Field<BarButtonItem>(screen, "barButtonItem1").PerformClick()));

                    Assert.Equal(new[] { "Exportación Terminada" }, driver.Messages);
                    DataRow summary = SqlHelper.ExecuteDatatable("SELECT * FROM ESTATUSPROYECTOSGENERAL", db.ConnectionString).Rows.Cast<DataRow>().Single();
                    Assert.Equal("eBook AAA010101AAA Empresa Norte SIN CONFIGURAR 2026-11-03 MODULO SIN USO", string.Join(" ", summary["BD"], summary["RFC"], summary["RAZONSOCIAL"], summary["CORREO"], summary["AUDITANET"], summary["GUARDATA"]));
                    Assert.Equal(DateTime.Today.AddDays(30).ToString("yyyy-MM-dd"), summary["FIELVigencia"]);
                    string warnings = SqlHelper.ExecuteDatatable("SELECT Mensajes FROM PROYECTOSDETALLES", db.ConnectionString).Rows[0][0].ToString();
                    Assert.Contains("Se aproxima la fecha de expiracion de la FIEL (Menor a 90 días)", warnings);
                    Assert.Equal(new[] { "Cancelado 1", "Vigente 1" }, SqlHelper.ExecuteDatatable("SELECT Estatus, CANTIDAD FROM AUDITANETESTATUS ORDER BY Estatus", db.ConnectionString)
                        .Rows.Cast<DataRow>().Select(r => r[0] + " " + r[1]));
                    Assert.True(File.Exists(Path.Combine(export, "EstatusProyectos.xlsx")) || File.Exists(Application.StartupPath + "\\Temp\\EstatusProyectos.xlsx"));
                }
                finally
                {
                    Environment.CurrentDirectory = folder;
                    Directory.Delete(export, true);
                }
            }
        }
    }
}
