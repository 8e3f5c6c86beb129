using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.PROCNASA;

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
            DataTable table = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetRecords(BookName, null);
            if (table == null || table.Rows.Count == 0)
                return null;
            DataRow row = table.Rows[table.Rows.Count - 1];
            return new CLS_CompaniaInfo { Rfc = row["Rfc"].ToString(), RazonSocial = row["RazonSocial"].ToString(), NombreComercial = row["NombreComercial"].ToString() };
        }
    }
}
