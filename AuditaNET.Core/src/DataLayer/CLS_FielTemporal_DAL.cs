using System;
using System.Data;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer
{
    /// <summary>The company's e.firma, book Aud_FielTemporal (RFC, RutaCertificado, RutaKey, ClavePrivada, ValidoHasta).</summary>
    public class CLS_FielTemporal_DAL
    {
        public const string BookName = "Aud_FielTemporal";

        public string ConnectionString { get; set; }

        public CLS_FielTemporal_DAL(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>The newest e.firma, its key's password decrypted; null when the book has none or does not exist.</summary>
        public CLS_FielTemporalInfo GetFIEL()
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(header))
                return null;
            DataRow row = SqlHelper.ExecuteDatatable(string.Format("SELECT * FROM [{0}] WHERE NUM_DOC > 0 ORDER BY NUM_DOC DESC", header), ConnectionString).Rows.Cast<DataRow>().FirstOrDefault();
            if (row == null)
                return null;
            string password = row["ClavePrivada"].ToString();
            return new CLS_FielTemporalInfo
            {
                RFC = row["RFC"].ToString(),
                RutaCertificado = row["RutaCertificado"].ToString(),
                RutaKey = row["RutaKey"].ToString(),
                ClavePrivada = string.IsNullOrEmpty(password) ? password : CLS_Encryption.AES256_Decrypt(password),
                ValidoHasta = row.IsNull("ValidoHasta") ? (DateTime?)null : Convert.ToDateTime(row["ValidoHasta"])
            };
        }
    }
}
