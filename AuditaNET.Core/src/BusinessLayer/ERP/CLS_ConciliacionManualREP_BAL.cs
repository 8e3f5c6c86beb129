using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP
{
    /// <summary>
    /// Forcing the reconciliation of ERP payments whose SAT complement exists but does not match,
    /// and taking it back: each action is kept in book ConciliacionManualREP, and the payment's
    /// rows of PagosERP are marked as matching (DatosCorrectos SI) or not again.
    /// </summary>
    public class CLS_ConciliacionManualREP_BAL
    {
        public const string BookName = "ConciliacionManualREP";
        public const string Forzado = "Conciliado de forma manual";

        public string ConnectionString { get; set; }

        public CLS_ConciliacionManualREP_BAL()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>Forces each payment; reports each through the callback (FORCE) between BEGIN and FINISHED.</summary>
        public void AplicarConciliacionManual(CLS_BackgroundCallBack callback, List<CLS_ConciliacionManualREP_Info> pagos)
        {
            Run(callback, pagos, "Aplicando conciliación forzada", pago => new[] { Forzado + ": " + pago.Descripcion, string.Empty, "SI" });
        }

        /// <summary>Takes the forcing back: each payment shows again what it showed before it was forced.</summary>
        public void EliminarConciliacionManual(CLS_BackgroundCallBack callback, List<CLS_ConciliacionManualREP_Info> pagos)
        {
            Run(callback, pagos, "Eliminando conciliación forzada", pago =>
            {
                DataRow forced = History(pago.NoDocumentoPago, pago.UUID).Rows.Cast<DataRow>().LastOrDefault(r => r["Accion"].ToString() == "FORZADO");
                return new[] { forced == null ? pago.MensajeAnterior : forced["MensajeAnterior"].ToString(), forced == null ? pago.ErrorAnterior : forced["ErrorAnterior"].ToString(), "NO" };
            });
        }

        /// <summary>The actions taken on the payment and its SAT complement, oldest first (table Historial).</summary>
        public DataSet getHistorialConciliacion(string noDocumentoPago, string uuidPago)
        {
            var historial = new DataSet("Historial");
            DataTable table = History(noDocumentoPago, uuidPago);
            table.TableName = "Historial";
            historial.Tables.Add(table);
            return historial;
        }

        private DataTable History(string noDocumentoPago, string uuidPago)
        {
            return SqlHelper.Query(string.Format("SELECT NUM_DOC, NoDocumentoPago, UUID, Accion, Descripcion, MensajeAnterior, ErrorAnterior, Fecha, USUARIO FROM [{0}] " +
                "WHERE NUM_DOC > 0 AND NoDocumentoPago = @p0 AND UUID = @p1 ORDER BY NUM_DOC", Header(BookName)), ConnectionString, noDocumentoPago, uuidPago);
        }

        /// <summary>For each payment: records the action, marks its rows of PagosERP and reports its new message, errors and match (SI/NO).</summary>
        private void Run(CLS_BackgroundCallBack callback, List<CLS_ConciliacionManualREP_Info> pagos, string titulo, Func<CLS_ConciliacionManualREP_Info, string[]> resultado)
        {
            try
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "BEGIN" });
                string pagosERP = Header("PagosERP");
                foreach (CLS_ConciliacionManualREP_Info pago in pagos)
                {
                    callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "SHOWSPLASH", MssgGral = titulo, MssgDet = pago.NoDocumentoPago });
                    string[] nuevo = resultado(pago);
                    Functions.InsertinBook(BookName, new List<CLS_FieldValues>
                    {
                        new CLS_FieldValues("NoDocumentoPago", pago.NoDocumentoPago), new CLS_FieldValues("UUID", pago.UUID), new CLS_FieldValues("Accion", pago.Accion),
                        new CLS_FieldValues("Descripcion", pago.Descripcion), new CLS_FieldValues("MensajeAnterior", pago.MensajeAnterior),
                        new CLS_FieldValues("ErrorAnterior", pago.ErrorAnterior), new CLS_FieldValues("Fecha", DateTime.Now.ToString(), ModEnums.FieldType.e_datetime)
                    }, null, ConnectionString);
                    SqlHelper.ExecuteNonQuery(string.Format("UPDATE [{0}] SET DatosCorrectos = @p0 WHERE NUM_DOC > 0 AND NoDocumentoPago = @p1", pagosERP), ConnectionString, new object[] { nuevo[2], pago.NoDocumentoPago });
                    pago.Detalles = SqlHelper.Query(string.Format("SELECT DISTINCT UUIDFactura FROM [{0}] WHERE NUM_DOC > 0 AND NoDocumentoPago = @p0", pagosERP), ConnectionString, pago.NoDocumentoPago)
                        .Rows.Cast<DataRow>().Select(r => new CLS_ConciliacionManualFacturasREP_Info { FacturaUUID = r[0].ToString(), Mensajes = nuevo[0], Errores = nuevo[1] }).ToList();
                    callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "FORCE", IntValue = pago.Id, MssgGral = nuevo[0], MssgDet = nuevo[1], StrValue = nuevo[2], Obj = pago });
                }
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "FINISHED", MssgGral = string.Format("{0}: {1} pago(s).", titulo, pagos.Count) });
            }
            catch (Exception ex)
            {
                callback.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "ERROR", MssgError = ex.Message });
            }
        }

        private string Header(string bookName)
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(bookName);
            if (string.IsNullOrEmpty(header))
                throw new Exception(string.Format("No existe el libro [{0}]", bookName));
            return header;
        }
    }
}
