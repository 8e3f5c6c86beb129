using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP;
using LORVAVEX.PROCNASA.DataAccess;
using Xunit;
using static Tests.AuditaNET2.ScreenDriver;

namespace Tests.AuditaNET2
{
    /// <summary>
    /// The ERP payment result screen as its report screen opens it: two supplier payments, one at
    /// the SAT with data that does not match (forced by hand, then looked up in the history), one
    /// to be mailed to its supplier through the project's SMTP server.
    /// </summary>
    public class ErpPaymentResultTests
    {
        private static DataSet Result()
        {
            var pagos = new DataTable("Pagos");
            foreach (string column in new[] { "NoDocumentoPago", "Clave", "RFC", "RazonSocial", "CorreoProveedor", "MontoPago", "FechaPago", "Notificar", "Plantilla1", "Plantilla2",
                "Plantilla3", "Plantilla4", "Plantilla5", "Plantilla6", "ValidarExistencia", "ValidarDatos", "ExisteSAT", "DatosCorrectos", "ExisteEmpresa", "TipoError",
                "EstatusPagoSAT", "UUIDPagoSAT", "Mensajes", "Errores", "ErroresPago", "RFCEmisorSAT", "RFCReceptorSAT", "NombreEmisorSAT" })
                pagos.Columns.Add(column);
            pagos.Columns.Add("No", typeof(int)).SetOrdinal(0);
            pagos.Columns.Add("PagoConciliadoManual", typeof(bool));
            pagos.Rows.Add(1, "P-1", "PR1", "BBB010101BBB", "Proveedor Uno", "", "1000", "2026-03-05", "NO", "NO", "NO", "NO", "NO", "NO", "NO", "V", "F", "EXISTE", "NO", "SI", "Moneda",
                "VIGENTE", "U-P1", "La moneda no coincide", "Moneda", "Moneda", "BBB010101BBB", "AAA010101AAA", "Proveedor Uno", false);
            pagos.Rows.Add(2, "P-2", "PR2", "CCC010101CCC", "Proveedor Dos", "pagos@proveedor.mx", "1234.5", "2026-03-06", "SI", "SI", "NO", "NO", "NO", "NO", "NO", "F", "F", "NO EXISTE", "NO", "SI", "",
                "", "", "", "", "", "", "", "", false);
            var facturas = new DataTable("Facturas");
            foreach (string column in new[] { "NoDocumentoPago", "UUIDPagoSAT", "UUIDFactura", "UUIDPago", "SeriePago", "FolioPago", "RazonSocial", "Moneda", "FechaFacturacion", "FechaPago", "ImporteFactura", "ImportePagado", "Mensajes", "Errores" })
                facturas.Columns.Add(column);
            facturas.Rows.Add("P-1", "U-P1", "F-1", "U-P1", "A", "1", "Proveedor Uno", "MXN", "2026-02-01", "2026-03-05", "1000", "1000", "", "Moneda");
            facturas.Rows.Add("P-2", "", "F-2", "", "B", "2", "Proveedor Dos", "MXN", "2026-02-10", "2026-03-06", "1234.5", "1234.5", "", "");
            var result = new DataSet();
            result.Tables.Add(pagos);
            result.Tables.Add(facturas);
            return result;
        }

        [Fact]
        public void PaymentsAreCountedForcedWithHistoryAndMailedThroughSmtp()
        {
            using (var db = new StandIn("sat.sql", "auditanet2.sql", "auditanet.sql"))
            {
                db.ReadSettings();
                db.Execute("INSERT INTO Compania (NUM_DOC, Rfc, RazonSocial) VALUES (1, 'AAA010101AAA', 'Empresa Norte')");
                db.Execute("INSERT INTO PagosERP (NUM_DOC, NoDocumentoPago, UUIDFactura, Tipo, DatosCorrectos) VALUES (1, 'P-1', 'F-1', 'P', 'NO')");
                string smtp = StartFolder.ClosedServer();
                db.Execute("INSERT INTO EstuderConfiguracion (SmtpServer, SmtpPort, SmtpLogin, SmtpPass, SmtpSSL) VALUES ('localhost', @p0, 'cuentas@empresa.mx', 'x', 0)", int.Parse(smtp.Split(',')[1]));
                db.Execute("INSERT INTO PlantillasCorreo (NUM_DOC, Nombre, Asunto, Cuerpo) VALUES (1, 'Plantilla ERP 1', 'Aviso de pago', '@Empresa le pagó @monto (@letra) el @FechaPago: @tabla')");

                DataSet result = Result();
                var screen = new xERP140011 { FInicio = "2026-03-01", FFin = "2026-03-31", dsGeneral = result, Origen = "P" };
                screen.ALLgridControl.DataSource = result.Tables[1];
                string resumen = null, historial = null;
                var driver = new ScreenDriver
                {
                    OnDialog = dialog =>
                    {
                        if (dialog is xERP190010 motivo) { motivo.descripcion = "Tipo de cambio validado con tesorería"; motivo.DialogResult = DialogResult.Yes; }
                        else if (dialog is xERP200010 record) { historial = string.Join(" ", record.dsGeneral.Tables[0].Rows.Cast<DataRow>().Select(r => r["Accion"] + " " + r["Descripcion"])); record.DialogResult = DialogResult.OK; }
                        else { resumen = string.Join(" ", dialog.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Control>()).SelectMany(All).OfType<Label>().Select(l => l.Text)); dialog.DialogResult = DialogResult.OK; }
                    }
                };
                GridView view = screen.ReportegridView;
                driver.Run(screen,
                    Do(() => Field<BarButtonItem>(screen, "ResumenbarButtonItem").PerformClick()),
                    Do(() => { view.SelectRow(0); Field<BarButtonItem>(screen, "ForceBarButtonItem").PerformClick(); }),
                    () => driver.Messages.Any(m => m.StartsWith("Aplicando")),
                    Do(() => Field<BarButtonItem>(screen, "RecordBarButtonItem").PerformClick()),
                    Do(() => Field<BarButtonItem>(screen, "NotificarbarButtonItem").PerformClick()));

                Assert.Equal("2 1 2", resumen);
                Assert.Equal("Aplicando conciliación forzada: 1 pago(s).", driver.Messages[0]);
                Assert.Equal("Conciliado de forma manual: Tipo de cambio validado con tesorería SI True", string.Join(" ", new[] { "Mensajes", "DatosCorrectos", "PagoConciliadoManual" }.Select(c => result.Tables[0].Rows[0][c])));
                Assert.Equal("Conciliado de forma manual: Tipo de cambio validado con tesorería", result.Tables[1].Rows[0]["Mensajes"]);
                Assert.Equal("SI", SqlHelper.ExecuteScalar("SELECT DatosCorrectos FROM PagosERP", db.ConnectionString));
                Assert.Equal("FORZADO Tipo de cambio validado con tesorería", historial);
                Assert.StartsWith("NotificarbarButtonItem_ItemClick: EnviarCorreo: ", driver.Messages[1]);
                Assert.Equal("Error al enviar correo", result.Tables[0].Rows[1]["TipoError"]);
            }
        }

        private static System.Collections.Generic.IEnumerable<Control> All(Control control) => new[] { control }.Concat(control.Controls.OfType<Control>().SelectMany(All));
    }
}
