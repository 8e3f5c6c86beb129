using System;
using System.Data.SqlClient;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    /// <summary>
    /// The book master, table dbCONF_BLOQ: one row per book (CVE_BLOQ its id, NOM_BLOQ its name,
    /// DES_BLOQ its header table, FOL_ACT its last folio, ESTATUS 'A' while active). Without a
    /// ConnectionString it works on the project's eBook database (GLOBAL.CONFIG.SystemConnectionString).
    /// </summary>
    public class CLS_MAESTRA
    {
        private string connectionString;

        public string ConnectionString
        {
            get { return string.IsNullOrEmpty(connectionString) && LORVAVEX.PROCNASA.GLOBAL.CONFIG != null ? LORVAVEX.PROCNASA.GLOBAL.CONFIG.SystemConnectionString : connectionString; }
            set { connectionString = value; }
        }

        /// <summary>The header table of an active book, or an empty string when there is none.</summary>
        public string GetHeaderTableName(string bookName)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand("SELECT DES_BLOQ FROM dbCONF_BLOQ WHERE NOM_BLOQ = @Name AND ESTATUS = 'A'", connection))
            {
                command.Parameters.AddWithValue("@Name", bookName ?? string.Empty);
                connection.Open();
                object result = command.ExecuteScalar();
                return result == null || result == DBNull.Value ? string.Empty : result.ToString();
            }
        }
    }
}
