using System;
using System.Data.SqlClient;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    /// <summary>
    /// The book master, table dbCONF_BLOQ: one row per book (CVE_BLOQ its id, NOM_BLOQ its name,
    /// DES_BLOQ its header table, FOL_ACT its last folio, ESTATUS 'A' while active).
    /// </summary>
    public class CLS_MAESTRA
    {
        public string ConnectionString { get; set; }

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
