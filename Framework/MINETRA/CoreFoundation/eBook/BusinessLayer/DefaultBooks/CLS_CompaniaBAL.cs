using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.DefaultBooks;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.DefaultBooks
{
    /// <summary>The project's company, kept in the default book Compania (Rfc, RazonSocial, NombreComercial).</summary>
    public class CLS_CompaniaBAL
    {
        public const string BookName = "Compania";

        public string ConnectionString { get; set; }

        public CLS_CompaniaBAL()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The company's newest record, or null when there is none.</summary>
        public CLS_CompaniaInfo GetCompaniaInfo()
        {
            DataTable records = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetRecords(BookName, null);
            DataRow row = records == null ? null : records.Rows.Cast<DataRow>().LastOrDefault();
            if (row == null)
                return null;
            return new CLS_CompaniaInfo { Rfc = row["Rfc"].ToString(), RazonSocial = row["RazonSocial"].ToString(), NombreComercial = row["NombreComercial"].ToString() };
        }
    }
}
