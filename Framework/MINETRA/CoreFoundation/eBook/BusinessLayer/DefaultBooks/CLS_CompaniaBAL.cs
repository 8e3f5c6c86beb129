using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks
{
    /// <summary>The company of the project, kept in the default book Compania (Rfc, RazonSocial, NombreComercial).</summary>
    public class CLS_CompaniaBAL
    {
        public const string BookName = "Compania";

        public string ConnectionString { get; set; }

        public CLS_CompaniaBAL()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The company's latest record, or null when the book has none.</summary>
        public CLS_CompaniaInfo GetCompaniaInfo()
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(header))
                return null;
            DataTable table = SqlHelper.Query(string.Format("SELECT Rfc, RazonSocial, NombreComercial FROM [{0}] WHERE NUM_DOC > 0 ORDER BY NUM_DOC DESC", header), ConnectionString);
            if (table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[0];
            return new CLS_CompaniaInfo { Rfc = row["Rfc"].ToString(), RazonSocial = row["RazonSocial"].ToString(), NombreComercial = row["NombreComercial"].ToString() };
        }
    }
}
