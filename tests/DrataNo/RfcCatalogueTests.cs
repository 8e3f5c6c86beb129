using System.Data;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;
using static Tests.DrataNo.ScreenDriver;

namespace Tests.DrataNo
{
    /// <summary>xGRC110010, the RFC catalogue, opened as DrataNo.exe opens it.</summary>
    public sealed class RfcCatalogueTests
    {
        private static DataTable Listed(System.Windows.Forms.Form screen)
        {
            return ((DataTable)Get<GridControl>(screen, "gridControl1").DataSource).Copy();
        }

        [Fact]
        public void RowsAddedEditedAndDeletedAreListedSoAfterReopening()
        {
            using (var standIn = new StandIn("drata.sql"))
            {
                var driver = new ScreenDriver();
                var response = driver.Run(standIn.Start.Path, "xGRC110010", screen =>
                {
                    foreach (var rfc in new[] { "AAA010101AAA", "BBB010101BBB" })
                    {
                        Get<BarButtonItem>(screen, "AgregarBarButtonItem").PerformClick();
                        Get<TextEdit>(screen, "RFCtextEdit").Text = rfc;
                        Get<TextEdit>(screen, "RAZONSOCIALtextEdit").Text = "Empresa " + rfc.Substring(0, 3);
                        Get<SimpleButton>(screen, "AceptarsimpleButton").PerformClick();
                    }
                    // Edit the first row, then delete the second.
                    ClickCell(Get<GridControl>(screen, "gridControl1"), 0, 1);
                    Get<BarButtonItem>(screen, "EditarbarButtonItem1").PerformClick();
                    Get<TextEdit>(screen, "RAZONSOCIALtextEdit").Text = "Empresa Uno";
                    Get<SimpleButton>(screen, "AceptarsimpleButton").PerformClick();
                    ClickCell(Get<GridControl>(screen, "gridControl1"), 1, 1);
                    Get<BarButtonItem>(screen, "EliminarbarButtonItem1").PerformClick();
                    // Delete waits for a row to be clicked again.
                    Get<BarButtonItem>(screen, "EliminarbarButtonItem1").PerformClick();
                });
                Assert.True(response.OK, response.Description);
                Assert.Equal(new[] { "Desea Modificar el registro?", "Desea eliminar el registro?" }, driver.Messages);

                DataTable listed = null;
                driver.Run(standIn.Start.Path, "xGRC110010", screen => listed = Listed(screen));
                Assert.Equal(new[] { "AAA010101AAA|Empresa Uno" }, listed.AsEnumerable().Select(r => r["RFC"] + "|" + r["RAZONSOCIAL"]));
            }
        }
    }
}
