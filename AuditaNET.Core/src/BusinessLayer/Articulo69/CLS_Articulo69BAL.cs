using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Articulo69;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69
{
    /// <summary>The company's RFCs found in the SAT's list of Article 69 (non-compliant taxpayers), book Articulo69.</summary>
    public class CLS_Articulo69BAL : CLS_Articulo69_BALBase
    {
        public CLS_Articulo69BAL() : base(CLS_Articulo69_DAL.Books[0])
        {
        }

        /// <summary>
        /// The CFDI whose other party is listed (article 0: Article 69, 1: 69-B), with Marcar for
        /// the grid; origin 0 both, 1 suppliers, 2 clients.
        /// </summary>
        public DataTable GetRelatedInvoicesCallBack(int article, int origen, bool conCancelados)
        {
            DataTable table = new CLS_Articulo69_DAL(CLS_Articulo69_DAL.Books[article]) { ConnectionString = DAL.ConnectionString }.RelatedInvoices(origen, conCancelados);
            table.Columns.Add("Marcar", typeof(bool));
            foreach (DataRow row in table.Rows)
                row["Marcar"] = false;
            return table;
        }

        /// <summary>The RFCs to verify, with their origin (Proveedores, Clientes): origin 0 both, 1 suppliers, 2 clients.</summary>
        public DataTable GetRFCsToVerify(int origen)
        {
            DataTable partners = CLS_Articulo69_DAL.Partners(DAL.ConnectionString);
            if (origen == 0)
                return partners;
            string wanted = origen == 1 ? "Proveedores" : "Clientes";
            DataTable table = partners.Clone();
            foreach (DataRow row in partners.Rows.Cast<DataRow>().Where(r => r["Origen"].ToString() == wanted))
                table.ImportRow(row);
            return table;
        }
    }
}
