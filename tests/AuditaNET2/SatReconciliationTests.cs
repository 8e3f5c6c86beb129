using System;
using System.Data;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess;
using Xunit;
using static Tests.AuditaNET2.ScreenDriver;

namespace Tests.AuditaNET2
{
    /// <summary>ANRR: the SAT-reconciliation check counts each month's CFDI in every store.</summary>
    public class SatReconciliationTests
    {
        [Fact]
        public void MonthsWhoseStoresAgreeAreMarkedAndTheDownloadStopsAtTheSatService()
        {
            using (var db = new StandIn("sat.sql", "auditanet2.sql"))
            {
                db.ReadSettings();
                db.Execute("INSERT INTO Compania (NUM_DOC, Rfc, RazonSocial) VALUES (1, 'AAA010101AAA', 'Empresa Norte')");
                var march = new DateTime(2025, 3, 10);
                db.Execute("INSERT INTO CFDIDiario (RFC, Fecha, Tipo, Cantidad) VALUES ('AAA010101AAA', @p0, 'Emitidos', 2), ('AAA010101AAA', @p0, 'Recibidos', 2)", march);
                for (int i = 1; i <= 2; i++)
                    foreach (string table in new[] { "dbMetadatos", "gMetadatosSAT", "gPHPMetadatosSAT" })
                        db.Execute("INSERT INTO " + table + (table == "dbMetadatos" ? " (" : " (NUM_DOC, ") + "Uuid, RfcEmisor, RfcReceptor, FechaEmision) VALUES (" + (table == "dbMetadatos" ? "" : "@p1, ") + "@p2, @p3, @p4, @p0)",
                            march, i * 2, "E" + i, "AAA010101AAA", "BBB010101BBB");
                for (int i = 1; i <= 2; i++)
                    foreach (string table in new[] { "dbMetadatos", "gMetadatosSAT", "gPHPMetadatosSAT" })
                        db.Execute("INSERT INTO " + table + (table == "dbMetadatos" ? " (" : " (NUM_DOC, ") + "Uuid, RfcEmisor, RfcReceptor, FechaEmision) VALUES (" + (table == "dbMetadatos" ? "" : "@p1, ") + "@p2, @p3, @p4, @p0)",
                            march, i * 2 + 1, "R" + i, "BBB010101BBB", "AAA010101AAA");
                db.Execute("INSERT INTO gMaestraSAT (NUM_DOC, UUIDSAT, RFCEmisorSAT, RFCReceptorSAT, FechaFacturacionSAT) VALUES (1, 'E1', 'AAA010101AAA', 'BBB010101BBB', @p0), (2, 'E2', 'AAA010101AAA', 'BBB010101BBB', @p0), (3, 'R1', 'BBB010101BBB', 'AAA010101AAA', @p0), (4, 'E3', 'AAA010101AAA', 'BBB010101BBB', @p0)", march);

                var screen = new xANC720010();
                var driver = new ScreenDriver();
                DataTable result = null;
                driver.Run(screen,
                    Do(() =>
                    {
                        Field<ComboBoxEdit>(screen, "YearComboBoxEdit").SelectedIndex = 2025 - 2010;
                        Field<SimpleButton>(screen, "VerificarSimpleButton").PerformClick();
                        result = (DataTable)Field<GridControl>(screen, "ResultGridControl").DataSource;
                        Field<GridView>(screen, "ResultGridView").FocusedRowHandle = result.Rows.IndexOf(result.Select("Mes = 'Marzo' AND TIPO = 'RECIBIDOS'")[0]);
                        Field<BarButtonItem>(screen, "DDBMetadatosbarButtonItem").PerformClick();
                    }));

                Assert.Equal(24, result.Rows.Count);
                string Row(string tipo) => string.Join(" ", result.Select("Mes = 'Marzo' AND TIPO = '" + tipo + "'")[0].ItemArray.Skip(2));
                // One XML more than the metadata is a difference of 1.
                Assert.Equal("2 2 2 2 3 1 True False", Row("EMITIDOS"));
                Assert.Equal("2 2 2 2 1 1 True False", Row("RECIBIDOS"));
                Assert.Equal(new[] { "¿Desea descargar los metadatos del mes de Marzo de 2025?", "DDBMetadatosbarButtonItem_ItemClick: Proceso no implementado. (En desarrollo...)" }, driver.Messages);
            }
        }
    }
}
