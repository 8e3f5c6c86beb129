using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.DataAccess;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>
    /// A book's records to work on in memory: HeaderTable holds the rows of the book's header table
    /// that match the filter (an SQL condition, empty for all); Update writes back the rows added,
    /// changed and deleted since.
    /// </summary>
    public class CLS_BookDataset
    {
        private readonly CLS_BookInfo book;

        public string ConnectionString { get; set; }
        public DataTable HeaderTable { get; private set; }

        public CLS_BookDataset(string bookName, string filter)
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
            book = new CLS_Book { ConnectionString = ConnectionString }.GetBook(bookName);
            if (book == null)
                throw new Exception(string.Format("No existe el libro [{0}]", bookName));

            string sql = string.Format("SELECT * FROM [{0}]", book.HeaderTableName);
            if (!string.IsNullOrWhiteSpace(filter))
                sql += " WHERE " + filter;
            HeaderTable = SqlHelper.ExecuteDatatable(sql, ConnectionString);
            HeaderTable.TableName = book.HeaderTableName;
        }

        /// <summary>
        /// In one transaction: an added row gets the book's next folio as NUM_DOC (and the book and
        /// user when it has none) and is inserted with the fields it has; a changed row has its
        /// changed fields written; a deleted row is soft-deleted by negating its NUM_DOC.
        /// </summary>
        public void Update()
        {
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    foreach (DataRow row in HeaderTable.Rows.Cast<DataRow>().ToList())
                    {
                        switch (row.RowState)
                        {
                            case DataRowState.Added:
                                Insert(row, connection, transaction);
                                break;
                            case DataRowState.Modified:
                                Modify(row, connection, transaction);
                                break;
                            case DataRowState.Deleted:
                                Execute(string.Format("UPDATE [{0}] SET NUM_DOC = -NUM_DOC WHERE NUM_DOC = @NUM_DOC", book.HeaderTableName),
                                    new List<KeyValuePair<string, object>>(), row["NUM_DOC", DataRowVersion.Original], connection, transaction);
                                break;
                        }
                    }
                    transaction.Commit();
                }
            }
            HeaderTable.AcceptChanges();
        }

        private void Insert(DataRow row, SqlConnection connection, SqlTransaction transaction)
        {
            row["NUM_DOC"] = CLS_Book.NextFolio(connection, transaction, book.Id);
            if (HeaderTable.Columns.Contains("CVE_BLOQ") && row.IsNull("CVE_BLOQ"))
                row["CVE_BLOQ"] = book.Id;
            if (HeaderTable.Columns.Contains("USUARIO") && row.IsNull("USUARIO") && GLOBAL.gUsuario != null)
                row["USUARIO"] = GLOBAL.gUsuario.Login;

            List<DataColumn> columns = HeaderTable.Columns.Cast<DataColumn>().Where(c => !row.IsNull(c)).ToList();
            string sql = string.Format("INSERT INTO [{0}] ({1}) VALUES ({2})", book.HeaderTableName,
                string.Join(", ", columns.Select(c => "[" + c.ColumnName + "]")), string.Join(", ", columns.Select((c, i) => "@p" + i)));
            using (var command = new SqlCommand(sql, connection, transaction))
            {
                for (int i = 0; i < columns.Count; i++)
                    command.Parameters.AddWithValue("@p" + i, row[columns[i]]);
                command.ExecuteNonQuery();
            }
        }

        private void Modify(DataRow row, SqlConnection connection, SqlTransaction transaction)
        {
            List<KeyValuePair<string, object>> changed = HeaderTable.Columns.Cast<DataColumn>()
                .Where(c => c.ColumnName != "NUM_DOC" && !Equals(row[c, DataRowVersion.Original], row[c, DataRowVersion.Current]))
                .Select(c => new KeyValuePair<string, object>(c.ColumnName, row[c])).ToList();
            if (changed.Count == 0)
                return;
            string sql = string.Format("UPDATE [{0}] SET {1} WHERE NUM_DOC = @NUM_DOC", book.HeaderTableName,
                string.Join(", ", changed.Select((c, i) => "[" + c.Key + "] = @p" + i)));
            Execute(sql, changed, row["NUM_DOC", DataRowVersion.Original], connection, transaction);
        }

        private static void Execute(string sql, List<KeyValuePair<string, object>> values, object numDoc, SqlConnection connection, SqlTransaction transaction)
        {
            using (var command = new SqlCommand(sql, connection, transaction))
            {
                command.Parameters.AddWithValue("@NUM_DOC", numDoc);
                for (int i = 0; i < values.Count; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i].Value);
                command.ExecuteNonQuery();
            }
        }
    }
}
