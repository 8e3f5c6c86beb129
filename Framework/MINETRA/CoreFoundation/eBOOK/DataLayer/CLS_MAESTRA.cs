using System;
using System.Data;
using System.Data.SqlClient;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer
{
    /// <summary>
    /// The book master, table dbCONF_BLOQ: one row per book (CVE_BLOQ its id, NOM_BLOQ its name,
    /// DES_BLOQ its header table, FOL_ACT its next folio, ESTATUS 'A' while active). Without a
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

        /// <summary>
        /// The live records (NUM_DOC &gt; 0) of a book that meet the condition, an SQL condition over
        /// the header table's columns with its values as @p0, @p1…; null when the book does not exist.
        /// </summary>
        public DataTable GetRecords(string bookName, string condition, params object[] values)
        {
            string header = GetHeaderTableName(bookName);
            if (string.IsNullOrEmpty(header))
                return null;
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(string.Format("SELECT * FROM [{0}] WHERE NUM_DOC > 0{1} ORDER BY NUM_DOC", header, string.IsNullOrEmpty(condition) ? "" : " AND (" + condition + ")"), connection))
            using (var adapter = new SqlDataAdapter(command))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                var table = new DataTable(header);
                adapter.Fill(table);
                return table;
            }
        }
    }
}
