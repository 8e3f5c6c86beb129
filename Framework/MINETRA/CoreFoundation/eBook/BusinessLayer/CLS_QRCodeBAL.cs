using System.Globalization;
using System.Linq;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>
    /// The QR codes a report prints on a CFDI, table QRCodes: each holds, for a process (the book
    /// that prints) and a record, the SAT's verification address of the CFDI.
    /// </summary>
    public class CLS_QRCodeBAL
    {
        public string ConnectionString { get; set; } = GLOBAL.CONFIG.SystemConnectionString;

        /// <summary>
        /// Stores the QR text of a CFDI: the verification address with its UUID, issuer and receiver
        /// RFC, total (in pesos when a rate is given) and the last 8 characters of its seal; version
        /// 2 is the CFDI 3.3 and later form of the address.
        /// </summary>
        public void BuildAndInsertQRCode(int processId, int id, double total, double tipoCambio, string version, string sello, string rfcEmisor, string rfcReceptor, string uuid, int formato)
        {
            double importe = tipoCambio > 0 ? total * tipoCambio : total;
            string fe = (sello ?? string.Empty).Length > 8 ? sello.Substring(sello.Length - 8) : sello;
            string codigo = formato == 2
                ? string.Format(CultureInfo.InvariantCulture, "https://verificacfdi.facturaelectronica.sat.gob.mx/default.aspx?id={0}&re={1}&rr={2}&tt={3:0.######}&fe={4}", uuid, rfcEmisor, rfcReceptor, importe, fe)
                : string.Format(CultureInfo.InvariantCulture, "?re={0}&rr={1}&tt={2:0000000000.000000}&id={3}", rfcEmisor, rfcReceptor, importe, uuid);
            Execute("INSERT INTO QRCodes (Proceso, Id, Codigo) VALUES (@p0, @p1, @p2)", processId, id, codigo);
        }

        /// <summary>Deletes the process's QR codes of the records in the list ("12,15,20").</summary>
        public void DeleteQRCode(int processId, string ids)
        {
            foreach (string id in ids.Split(',').Where(i => i.Trim().Length > 0))
                DeleteQRCode(processId, int.Parse(id.Trim()));
        }

        public void DeleteQRCode(int processId, int id)
        {
            Execute("DELETE FROM QRCodes WHERE Proceso = @p0 AND Id = @p1", processId, id);
        }

        private void Execute(string sql, params object[] values)
        {
            SqlHelper.ExecuteNonQuery(sql, ConnectionString, values);
        }
    }
}
