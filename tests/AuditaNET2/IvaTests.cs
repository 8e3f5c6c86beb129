using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.DashboardWin;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.IVA;
using Xunit;
using static Tests.AuditaNET2.ScreenDriver;

namespace Tests.AuditaNET2
{
    /// <summary>
    /// ANRX, ANRY, ANRZ: the IVA of March 2026 calculated from the CFDI of gMaestraSAT and shown
    /// by month, by tax and per CFDI: issued 160 at 16% and 80 at 8% with 10 withheld (a cargo),
    /// received 48 less a credit note of 8 (acreditable); a cancelled CFDI plays no part.
    /// </summary>
    public class IvaTests : IDisposable
    {
        private readonly StandIn db = new StandIn("sat.sql", "visores_sat.sql", "auditanet2.sql");

        public IvaTests()
        {
            db.ReadSettings();
            db.Execute("INSERT INTO Compania (NUM_DOC, Rfc, RazonSocial) VALUES (1, 'AAA010101AAA', 'Empresa Norte')");
            var day = new DateTime(2026, 3, 10, 12, 0, 0);
            db.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, FechaFacturacionSAT, TipoComprobanteSAT, OrigenSAT, IvaSAT, Iva8SAT, IvaRetenidoSAT, CanceladoSAT, XMLSAT) VALUES " +
                "(1, 'C1', @p0, 'ingreso', 'Clientes', 160, 0, 0, 0, '<cfdi:Comprobante Folio=\"C1\"/>'), (2, 'C2', @p0, 'ingreso', 'Clientes', 80, 80, 10, 0, NULL), " +
                "(3, 'P1', @p0, 'ingreso', 'Proveedores', 48, 0, 0, 0, NULL), (4, 'P2', @p0, 'egreso', 'Proveedores', 8, 0, 0, 0, NULL), (5, 'C3', @p0, 'ingreso', 'Clientes', 1000, 0, 0, 1, NULL)", day);
        }

        public void Dispose() => db.Dispose();

        /// <summary>The rows a dashboard viewer shows, as text by column.</summary>
        private static List<Dictionary<string, string>> Shown(DashboardViewer viewer) =>
            viewer.Controls[0].Controls.OfType<DataGridView>().SelectMany(g => g.Rows.Cast<DataGridViewRow>()
                .Select(r => g.Columns.Cast<DataGridViewColumn>().ToDictionary(c => c.DataPropertyName, c => Convert.ToString(r.Cells[c.Index].Value)))).ToList();

        /// <summary>True once the viewer shows its dashboard's data.</summary>
        private static bool Loaded(DashboardViewer viewer) => viewer.Controls[0].Controls.OfType<DataGridView>().Any();

        private static void DoubleClick(DashboardViewer viewer, int row) =>
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(viewer.Controls[0].Controls.OfType<DataGridView>().First(), new object[] { new DataGridViewCellEventArgs(0, row) });

        private static void Click(DashboardViewer viewer, int row) =>
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(viewer.Controls[0].Controls.OfType<DataGridView>().First(), new object[] { new DataGridViewCellEventArgs(0, row) });

        private static T Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        [Fact]
        public void YearIsCalculatedShownByMonthAndItsMonthOpensTheTaxes()
        {
            var screen = new xANR150010 { Year = 2026 };
            var driver = new ScreenDriver { Dialog = true };
            List<Dictionary<string, string>> months = null, taxes = null;
            driver.Run(screen,
                () => Loaded(Field<DashboardViewer>(screen, "SummaryDashboardViewer")),
                Do(() => Field<BarButtonItem>(screen, "RunCalcBarButtonItem").PerformClick()),
                () => Convert.ToInt32(LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteScalar("SELECT COUNT(*) FROM IVA_DetalleCFDI", db.ConnectionString)) == 4 && Field<BarButtonItem>(screen, "RunCalcBarButtonItem").Enabled,
                Do(() => Field<SimpleButton>(screen, "CalculateSimpleButton").PerformClick()),
                () => (months = Shown(Field<DashboardViewer>(screen, "SummaryDashboardViewer"))).Count == 1,
                Do(() => DoubleClick(Field<DashboardViewer>(screen, "SummaryDashboardViewer"), 0)),
                () => Open<xANR160010>() != null && (taxes = Shown(Field<DashboardViewer>(Open<xANR160010>(), "SummaryDashboardViewer"))).Count > 0);

            Dictionary<string, string> march = months.Single();
            Assert.Equal("03 Marzo 2026", march["MES"] + " " + march["ANIO"]);
            Assert.Equal(new[] { 240m, 40m, 10m, 190m }, new[] { "IVA_A_CARGO", "IVA_ACREDITABLE", "IVA_RETENIDO", "IVA_POR_PAGAR" }.Select(c => decimal.Parse(march[c])));
            Assert.Equal(new[] { "IVA 16% a cargo 160", "IVA 16% acreditable 40", "IVA 8% a cargo 80", "IVA retenido a cargo 10" },
                taxes.Where(t => decimal.Parse(t["IMPORTE"]) != 0).Select(t => t["IMPUESTO"] + " " + t["CFDI_ASPECTO"] + " " + decimal.Parse(t["IMPORTE"]).ToString("0.##")).OrderBy(t => t));
        }
    
        [Fact]
        public void MonthIsShownByTaxAndItsRowOpensTheCfdi()
        {
            new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Declaracion.CLS_IVA_BAL().StartProcessIVA(new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
            var screen = new xANR160010 { Year = 2026, Month = 3 };
            DataTable cfdi = null;
            new ScreenDriver { Dialog = true }.Run(screen,
                () => Shown(Field<DashboardViewer>(screen, "SummaryDashboardViewer")).Count == 6,
                Do(() => Click(Field<DashboardViewer>(screen, "SummaryDashboardViewer"), 0)),
                Do(() => Field<BarButtonItem>(screen, "DetailPerCFDIBarButtonItem").PerformClick()),
                () => Open<xANR170010>() != null && (cfdi = Field<GridControl>(Open<xANR170010>(), "CFDIGridControl").DataSource as DataTable) != null);

            Assert.Equal(new[] { "C1", "C2", "P1", "P2" }, cfdi.Rows.Cast<DataRow>().Select(r => r["UUID"].ToString()));
        }

        [Fact]
        public void CfdiOfTheMonthAreTotalledAndTheirXmlExported()
        {
            new LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Declaracion.CLS_IVA_BAL().StartProcessIVA(new DateTime(2026, 1, 1), new DateTime(2026, 12, 31));
            string folder = Path.Combine(db.Start.Path, "xml");
            Directory.CreateDirectory(folder);
            var screen = new xANR170010 { Year = 2026, Month = 3 };
            var driver = new ScreenDriver { Dialog = true };
            driver.Folders.Enqueue(folder);
            driver.Run(screen,
                () => Field<GridControl>(screen, "CFDIGridControl").DataSource != null && Field<LabelControl>(screen, "SumRetenidoLabelControl").Text.Contains("10"),
                Do(() =>
                {
                    Field<GridView>(screen, "CFDIGridView").SelectRow(0);
                    Field<GridView>(screen, "CFDIGridView").SelectRow(1);
                    Field<BarButtonItem>(screen, "ExportXMLBarButtonItem").PerformClick();
                }),
                () => File.Exists(Path.Combine(folder, "C1.xml")));

            Assert.Equal(new[] { "$240.00", "$40.00", "$10.00" }, new[] { "SumAcargoLabelControl", "SumAcreditableLabelControl", "SumRetenidoLabelControl" }.Select(l => Field<LabelControl>(screen, l).Text));
            Assert.Equal(new[] { "C1.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            Assert.Equal("<cfdi:Comprobante Folio=\"C1\"/>", File.ReadAllText(Path.Combine(folder, "C1.xml")));
        }
    
        [Fact]
        public void PortalSyncClearsTheLastOneAndStopsAtTheSatPortal()
        {
            string cer = Path.Combine(db.Start.Path, "fiel.cer"), key = Path.Combine(db.Start.Path, "fiel.key");
            File.WriteAllText(cer, "certificado");
            File.WriteAllText(key, "llave");
            db.Execute("INSERT INTO Aud_FielTemporal (NUM_DOC, RFC, RutaCertificado, RutaKey, ClavePrivada) VALUES (1, 'AAA010101AAA', @p0, @p1, '')", cer, key);
            db.Execute("INSERT INTO VisoresSAT_ENC (NUM_DOC, EJERCICIO) VALUES (1, 2026)");
            var screen = new xANR150010();
            // The portal does not answer here (no browser engine under Mono): the sync waits this long.
            Field<LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Process.CLS_RPTVisor_BAL>(screen, "RPTVisorBAL").TimeOut = 2;
            var driver = new ScreenDriver { Dialog = true };
            driver.Run(screen,
                () => Field<ComboBoxEdit>(screen, "YearsComboBoxEdit").SelectedIndex >= 0,
                Do(() => Field<BarButtonItem>(screen, "SyncPortalBarButtonItem").PerformClick()),
                () => driver.Messages.Count > 0);

            Assert.Equal(new[] { "Start: Tiempo de espera finalizado." }, driver.Messages);
            Assert.Equal(-1, Convert.ToInt32(LORVAVEX.PROCNASA.DataAccess.SqlHelper.ExecuteScalar("SELECT NUM_DOC FROM VisoresSAT_ENC", db.ConnectionString)));
        }
    }
}
