using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Articulo69;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Articulo69
{
    /// <summary>The company's RFCs found in the SAT's list of Article 69-B (issuers of simulated invoices), book Articulo69B.</summary>
    public class CLS_Articulo69B_BAL : CLS_Articulo69_BALBase
    {
        public CLS_Articulo69B_BAL() : base(CLS_Articulo69_DAL.Books[1])
        {
        }
    }
}
