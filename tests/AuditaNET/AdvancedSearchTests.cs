using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Controls;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms;
using Xunit;

namespace Tests.AuditaNET
{
    /// <summary>ANRW: the advanced search of the CFDI imported from the SAT.</summary>
    public sealed class AdvancedSearchTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn("visores_sat.sql", "sat.sql", "auditanet.sql", "auditanet_procedures.sql");
        private readonly string output = Path.Combine(Path.GetTempPath(), "anrw-" + Guid.NewGuid().ToString("N") + ".xlsx");
        private readonly string export = Path.Combine(Path.GetTempPath(), "anrw-" + Guid.NewGuid().ToString("N"));
        private readonly string found = Path.Combine(Path.GetTempPath(), "anrw-" + Guid.NewGuid().ToString("N") + ".xlsx");

        public AdvancedSearchTests()
        {
            standIn.Execute("INSERT INTO AgrupacionesSAT (NUM_DOC, Nombre, Origen, TipoComprobante) VALUES (1, 'Ventas', 'Clientes', 'ingreso'), (2, 'Compras', 'Proveedores', 'ingreso'), (3, 'Devoluciones', 'Clientes', 'egreso')");
        }

        public void Dispose()
        {
            standIn.Dispose();
            File.Delete(output);
            File.Delete(found);
            if (Directory.Exists(export))
                Directory.Delete(export, true);
        }

        /// <summary>A CFDI of AuditaNET's gMaestraSAT, or with an empty suffix of Guardata's gMaestra.</summary>
        private void AddCfdi(string uuid, string origen, string tipo, int agrupacion, DateTime fecha, bool cancelado, decimal total, string rfcReceptor = "CLI010101AAA", string suffix = "SAT")
        {
            standIn.Execute(string.Format("INSERT INTO gMaestra{0} (NUM_DOC, UUID{0}, Origen{0}, TipoComprobante{0}, AgrupacionID{0}, FechaFacturacion{0}, Cancelado{0}, Total{0}, RFCEmisor{0}, RFCReceptor{0}, " +
                "RazonSocialEmisor{0}, RazonSocialReceptor{0}, XML{0}) VALUES ((SELECT COUNT(*) + 1 FROM gMaestra{0}), @p0, @p1, @p2, @p3, @p4, @p5, @p6, 'AAA010101AAA', @p7, 'EMISOR', 'RECEPTOR', @p8)", suffix),
                uuid, origen, tipo, agrupacion, fecha, cancelado, total, rfcReceptor, "<cfdi:Comprobante Total=\"" + total + "\" />");
        }

        private static string Summary(DataTable summary)
        {
            return string.Join(" ", summary.Rows.Cast<DataRow>().Select(r => string.Format("{0}/{1}/{2}:{3}", r["AgrupacionId"], r["Anio"], r["Mes"], r["Comprobantes"])));
        }

        private static string Uuids(GridView view)
        {
            return string.Join(" ", Enumerable.Range(0, view.DataRowCount).Select(i => view.GetRowCellValue(i, "UUID")));
        }

        [Fact]
        public void SearchSummarisesTheMonthListsItsGroupingsPagesSuggestsAndExports()
        {
            standIn.ReadSettings();
            DateTime today = DateTime.Today;
            foreach (string uuid in new[] { "A1", "A2", "A3" })
                AddCfdi(uuid, "Clientes", "ingreso", 1, today, false, 100);
            AddCfdi("B1", "Proveedores", "ingreso", 2, today, false, 100);
            AddCfdi("A4", "Clientes", "ingreso", 1, today, true, 100);
            AddCfdi("A5", "Clientes", "ingreso", 1, today.AddYears(-1), false, 100);
            standIn.Execute("INSERT INTO PermisosUsuario (NUM_DOC, Login, Satelite, Permisos) VALUES (1, 'usr', 'AuditaNET', '110')");
            standIn.Execute("INSERT INTO VariablesEntorno (NUM_DOC, NOMBRE, VALOR) VALUES (1, 'BusquedaAvanzada_FilasPorPagina', '2')");
            Directory.CreateDirectory(export);

            // As option ANRW opens it: AuditaNET, unless parameter 0 names another satellite.
            ScreenDriver.Run(standIn, "ANRW", p => new xANC780010 { CurrentSatellite = xANC110012.SatelliteType.AuditaNET }, async s =>
            {
                var filters = s.Get<SearchFilters>("searchFilters1");
                await s.Until(() => s.Form.Text.EndsWith(" SAT") && filters.Enabled, "la configuración del satélite");
                var view = s.Get<GridView>("ComprobantesGridView");

                // The month's current CFDI of the first grouping (Clientes, ingreso), two a page.
                s.Click("BuscarDropDownButton");
                await s.Until(() => Uuids(view) == "A1 A2", "la página 1");
                Assert.Equal(string.Format("1/{0}/{1}:3 2/{0}/{1}:1", today.Year, today.Month), Summary(s.Get<DataTable>("dtdataResumenMensual")));
                var pages = s.Get<CTRL_Paginacion>("ctrL_Paginacion1");
                Assert.Equal("1 de 2", pages.Controls[0].Controls.Cast<Control>().Single(c => c.Text.Contains(" de ")).Text);

                pages.Controls[0].Controls.Cast<Control>().OfType<Button>().Single(b => b.Text == ">").PerformClick();
                await s.Until(() => Uuids(view) == "A3", "la página 2");
                Assert.Equal(2, pages.GetPageNumber());

                s.Click("VerXMLBarButtonItem");
                await s.UntilMessage("Solo debe seleccionar un xml para poder visualizarlo.");

                s.Click("ExportarExcelBarButtonItem");
                await s.Until(() => File.Exists(output), "el libro exportado");

                // Every current CFDI of the month, of every origin and kind, its XML written to the folder chosen.
                s.Click("BuscaryExportarXMLBarButtonItem");
                await s.UntilMessage("Archivos descargados correctamente.");
                s.Click("BuscaryExportarEXCELbarButtonItem");
                await s.Until(() => File.Exists(found), "el libro de la búsqueda");

                // The suggestions for the text typed in the UUID filter: the UUIDs of the CFDI that hold it (B1 in its RFCs).
                var uuid = filters.UUIDLookUpEdit;
                uuid.Text = "A";
                typeof(ComboBox).GetMethod("OnTextUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uuid, new object[] { EventArgs.Empty });
                await s.Until(() => uuid.Properties.DataSource is ICollection, "las sugerencias");
                Assert.Equal(new[] { "A1", "A2", "A3", "A4", "A5", "B1" }, ((ICollection)uuid.Properties.DataSource).Cast<string>().OrderBy(u => u));
            }, output, export, found);

            Assert.Equal(new[] { "A1.xml", "A2.xml", "A3.xml", "B1.xml" }, Directory.GetFiles(export).Select(Path.GetFileName).OrderBy(f => f));
            using (var book = new ClosedXML.Excel.XLWorkbook(found))
                Assert.Equal(new[] { "A1", "A2", "A3", "B1" }, book.Worksheet(1).Column(book.Worksheet(1).FirstRowUsed().CellsUsed().First(c => c.GetString() == "UUID").Address.ColumnNumber)
                    .CellsUsed().Skip(1).Select(c => c.GetString()).OrderBy(u => u));
        }

        [Fact]
        public void GuardataSearchSummarisesTheMonthListsItsGroupingAndSuggests()
        {
            standIn.ReadSettings();
            standIn.Execute("INSERT INTO Agrupaciones (NUM_DOC, Nombre, Origen, TipoComprobante) VALUES (1, 'Ventas', 'Clientes', 'ingreso'), (2, 'Compras', 'Proveedores', 'ingreso')");
            DateTime today = DateTime.Today;
            foreach (string uuid in new[] { "G1", "G2" })
                AddCfdi(uuid, "Clientes", "ingreso", 1, today, false, 100, suffix: "");
            AddCfdi("G3", "Proveedores", "ingreso", 2, today, false, 100, suffix: "");
            AddCfdi("G4", "Clientes", "ingreso", 1, today, true, 100, suffix: "");
            standIn.Execute("INSERT INTO PermisosUsuario (NUM_DOC, Login, Satelite, Permisos) VALUES (1, 'usr', 'Guardata', '00110')");

            // As option ANRW 0 opens it: parameter 0 names Guardata.
            ScreenDriver.Run(standIn, "ANRW 0", p => new xANC780010 { CurrentSatellite = (xANC110012.SatelliteType)Convert.ToInt32(p[0]) }, async s =>
            {
                var filters = s.Get<SearchFilters>("searchFilters1");
                await s.Until(() => filters.Enabled, "la configuración del satélite");
                var view = s.Get<GridView>("ComprobantesGridView");
                s.Click("BuscarDropDownButton");
                await s.Until(() => Uuids(view) == "G1 G2", "la página de la agrupación");
                Assert.Equal(string.Format("1/{0}/{1}:2 2/{0}/{1}:1", today.Year, today.Month), Summary(s.Get<DataTable>("dtdataResumenMensual")));

                var uuid = filters.UUIDLookUpEdit;
                uuid.Text = "G";
                typeof(ComboBox).GetMethod("OnTextUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(uuid, new object[] { EventArgs.Empty });
                await s.Until(() => uuid.Properties.DataSource is ICollection, "las sugerencias");
                Assert.Equal(new[] { "G1", "G2", "G3", "G4" }, ((ICollection)uuid.Properties.DataSource).Cast<string>().OrderBy(u => u));
            });
        }

        [Fact]
        public void MonthlySummaryCountsTheGroupingsCfdiThatMeetTheFilters()
        {
            standIn.ReadSettings();
            AddCfdi("A1", "Clientes", "ingreso", 1, new DateTime(2023, 3, 10), false, 100);
            AddCfdi("A2", "Clientes", "ingreso", 1, new DateTime(2023, 3, 31, 18, 0, 0), false, 300, "CLI020202BBB");
            AddCfdi("A3", "Clientes", "ingreso", 1, new DateTime(2023, 4, 5), false, 50);
            AddCfdi("B1", "Proveedores", "ingreso", 2, new DateTime(2023, 3, 15), false, 200);
            AddCfdi("C1", "Clientes", "egreso", 3, new DateTime(2023, 3, 12), true, 80);
            AddCfdi("A4", "Clientes", "ingreso", 1, new DateTime(2022, 3, 10), false, 100);
            Func<string, object, string, string, Hashtable> filters = (fecha, anio, origen, estatus) => new Hashtable
            {
                { "@TIPOFECHA", fecha }, { "@Anio", anio }, { "@Mes", "'3', '4'" }, { "@FHAINI", "2023-03-01" }, { "@FHAFIN", "2023-03-31" },
                { "@Origen", origen }, { "@Tipo", "'ingreso', 'egreso', 'traslado', 'pago'" }, { "@RFCEmisor", "" }, { "@RFCReceptor", "" },
                { "@Estatus", estatus }, { "@UUID", "" }, { "@Serie", "" }, { "@Folio", "" }, { "@Signo", "=" }, { "@Cantidad", "0" }
            };
            var bal = new CLS_gMaestraSAT_BAL();
            string all = "'Clientes','Proveedores','Recibos de Nómina'";

            // Year and months, current CFDI only.
            Assert.Equal("1/2023/3:2 1/2023/4:1 2/2023/3:1", Summary(bal.GetResumenMensualBusquedaAvanzadaMejoradaSAT(filters("AnioyMes", 2023, all, "'0'"))));
            // A range of dates (its last day whole), current and cancelled.
            Assert.Equal("1/2023/3:2 2/2023/3:1 3/2023/3:1", Summary(bal.GetResumenMensualBusquedaAvanzadaMejoradaSAT(filters("Fechas", 0, all, "'0', '1'"))));
            // No period, one origin.
            Assert.Equal("2/2023/3:1", Summary(bal.GetResumenMensualBusquedaAvanzadaMejoradaSAT(filters("SinEspecificar", 0, "'Proveedores'", "'0'"))));
            // A receiver's RFC, and a total above an amount.
            Hashtable receiver = filters("SinEspecificar", 0, all, "'0'");
            receiver["@RFCReceptor"] = "'CLI020202BBB'";
            Assert.Equal("1/2023/3:1", Summary(bal.GetResumenMensualBusquedaAvanzadaMejoradaSAT(receiver)));
            Hashtable amount = filters("SinEspecificar", 0, all, "'0'");
            amount["@Signo"] = ">";
            amount["@Cantidad"] = "150";
            Assert.Equal("1/2023/3:1 2/2023/3:1", Summary(bal.GetResumenMensualBusquedaAvanzadaMejoradaSAT(amount)));
        }
    }
}
