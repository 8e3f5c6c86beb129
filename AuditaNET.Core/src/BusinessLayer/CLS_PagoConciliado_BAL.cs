using System.Collections.Generic;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BackgroundTask;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>
    /// Reconciles the ERP's payments (book PagosERP) with the payment CFDI imported from the SAT
    /// (book gMaestraSAT): a payment whose UUIDPago is a current CFDI there EXISTE, else NO EXISTE;
    /// its data are correct (SI) when that CFDI's counterparty is the payment's RFCProveedor, its
    /// issuer for supplier payments ("P"), its receiver for customer payments ("C").
    /// </summary>
    public class CLS_PagoConciliado_BAL
    {
        public CLS_BackgroundCallBack CallBack { get; set; }

        /// <summary>
        /// Reconciles the payments of that kind paid between the dates (yyyy-MM-dd, empty for no
        /// limit), to that RFC (empty for all) and with that document number ("0" for all); only
        /// those not reconciled yet unless reconciliarTodos.
        /// </summary>
        public void ConciliarPagos(string fechaInicial, string fechaFinal, string tipo, string rfc, string noDocumentoPago, bool reconciliarTodos)
        {
            CallBack?.FireEvent(new CLS_BackgroundResponseInfo { StepCustom = "PROGRAMMESSAGE", MssgGral = "Conciliando pagos..." });
            var maestra = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString };
            string pagos = maestra.GetHeaderTableName(CLS_PagosERP_BAL.BookName);
            string sat = string.Format("SELECT 1 FROM [{0}] s WHERE s.NUM_DOC > 0 AND s.UUIDSAT = [{1}].UUIDPago AND ISNULL(s.CanceladoSAT, 0) = 0", maestra.GetHeaderTableName("gMaestraSAT"), pagos);
            string contraparte = tipo == "C" ? "s.RFCReceptorSAT" : "s.RFCEmisorSAT";
            string sql = string.Format("UPDATE [{0}] SET ExisteSAT = CASE WHEN EXISTS ({1}) THEN 'EXISTE' ELSE 'NO EXISTE' END, DatosCorrectos = CASE WHEN EXISTS ({1} AND {2} = [{0}].RFCProveedor) THEN 'SI' ELSE 'NO' END WHERE {3}",
                pagos, sat, contraparte, Condicion(fechaInicial, fechaFinal, tipo, rfc, noDocumentoPago, reconciliarTodos, out object[] values));
            SqlHelper.ExecuteNonQuery(sql, GLOBAL.CONFIG.SystemConnectionString, values);
        }

        /// <summary>The payments of that kind between the dates whose payment CFDI is not at the SAT.</summary>
        public DataTable GetReportPagosERPNoEmitidos(string fechaInicial, string fechaFinal, string tipo)
        {
            string condicion = Condicion(fechaInicial, fechaFinal, tipo, string.Empty, "0", true, out object[] values) + " AND ExisteSAT = 'NO EXISTE'";
            return new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(CLS_PagosERP_BAL.BookName, condicion, values);
        }

        private static string Condicion(string fechaInicial, string fechaFinal, string tipo, string rfc, string noDocumentoPago, bool todos, out object[] values)
        {
            var condicion = new List<string> { "NUM_DOC > 0", "Tipo = @p0" };
            var list = new List<object> { tipo };
            System.Action<string, object> add = (text, value) => { list.Add(value); condicion.Add(string.Format(text, "@p" + (list.Count - 1))); };
            if (!string.IsNullOrEmpty(fechaInicial)) add("FechaPago >= {0}", fechaInicial);
            if (!string.IsNullOrEmpty(fechaFinal)) add("FechaPago <= {0}", fechaFinal + " 23:59:59");
            if (!string.IsNullOrEmpty(rfc)) add("RFCProveedor = {0}", rfc);
            if (!string.IsNullOrEmpty(noDocumentoPago) && noDocumentoPago != "0") add("NoDocumentoPago = {0}", noDocumentoPago);
            if (!todos) condicion.Add("ExisteSAT IS NULL");
            values = list.ToArray();
            return string.Join(" AND ", condicion);
        }
    }
}
