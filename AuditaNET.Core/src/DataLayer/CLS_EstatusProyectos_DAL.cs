using System;
using System.Data;
using System.Data.SqlClient;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer
{
    /// <summary>
    /// What the project-status report reads from each company's databases (on the project's
    /// server and login) and the central store of its results in the project's own eBook database.
    /// </summary>
    public class CLS_EstatusProyectos_DAL
    {
        public const string SinUso = "MODULO SIN USO";

        /// <summary>The connection to a database of the project's server.</summary>
        public string Connection(string database)
        {
            return SqlHelper.BuildSQLConnectionString(GLOBAL.CONFIG.Server, GLOBAL.CONFIG.Username, GLOBAL.CONFIG.Password, database);
        }

        /// <summary>The header table of a book of that database, or an empty string when it has none.</summary>
        public string Book(string connection, string bookName)
        {
            return new CLS_MAESTRA { ConnectionString = connection }.GetHeaderTableName(bookName);
        }

        /// <summary>
        /// The latest date of a book's column (yyyy-MM-dd) among its live records that meet the
        /// condition; an empty string when none has one, MODULO SIN USO when the book does not exist.
        /// </summary>
        public string LastDate(string connection, string bookName, string column, string condition = null, params object[] values)
        {
            string header = Book(connection, bookName);
            if (string.IsNullOrEmpty(header))
                return SinUso;
            string sql = string.Format("SELECT MAX([{0}]) FROM [{1}] WHERE NUM_DOC > 0{2}", column, header, condition == null ? "" : " AND " + condition);
            DataTable table = SqlHelper.Query(sql, connection, values);
            object value = table.Rows.Count == 0 ? null : table.Rows[0][0];
            return value == null || value == DBNull.Value ? string.Empty : Convert.ToDateTime(value).ToString("yyyy-MM-dd");
        }

        /// <summary>The rows of a query over a book (its header table in place of {0}); no rows when the book does not exist.</summary>
        public DataTable BookQuery(string connection, string bookName, string sql, params object[] values)
        {
            string header = Book(connection, bookName);
            return string.IsNullOrEmpty(header) ? new DataTable() : SqlHelper.Query(string.Format(sql, header), connection, values);
        }

        public DataTable Query(string connection, string sql, params object[] values)
        {
            return SqlHelper.Query(sql, connection, values);
        }

        /// <summary>True when the central store's table answers in the project's database.</summary>
        public bool ExistTable(string table)
        {
            try
            {
                SqlHelper.ExecuteScalar(string.Format("SELECT COUNT(*) FROM [{0}] WHERE 1 = 0", table), GLOBAL.CONFIG.SystemConnectionString);
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        public DataTable ReadTable(string table)
        {
            return SqlHelper.ExecuteDatatable(string.Format("SELECT * FROM [{0}]", table), GLOBAL.CONFIG.SystemConnectionString);
        }

        /// <summary>Replaces the rows of the central store's table with those of the table (by column name), in one transaction.</summary>
        public void ReplaceTable(DataTable data, string table)
        {
            using (var connection = new SqlConnection(GLOBAL.CONFIG.SystemConnectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    SqlHelper.ExecuteNonQuery(string.Format("DELETE FROM [{0}]", table), connection, transaction, 30);
                    if (data.Rows.Count > 0)
                    using (var bulk = new SqlBulkCopy(connection, SqlBulkCopyOptions.Default, transaction) { DestinationTableName = table })
                    {
                        foreach (DataColumn column in data.Columns)
                            bulk.ColumnMappings.Add(column.ColumnName, column.ColumnName);
                        bulk.WriteToServer(data);
                    }
                    transaction.Commit();
                }
            }
        }
    }
}
