using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer
{
    /// <summary>Writes records of a book into its header table.</summary>
    public static class Functions
    {
        /// <summary>
        /// Inserts one record with the book's next folio as NUM_DOC and returns that folio. Books of
        /// these satellites keep no detail rows, so DetailValues must be null.
        /// </summary>
        public static int InsertinBook(string BookName, List<CLS_FieldValues> HeaderValues, List<CLS_FieldValues> DetailValues, string ConnectionString)
        {
            if (DetailValues != null)
                throw new NotSupportedException("Los libros no tienen detalle.");

            CLS_BookInfo book = FindBook(BookName, ConnectionString);
            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    int folio = CLS_Book.NextFolio(connection, transaction, book.Id);
                    string columns = string.Concat(HeaderValues.Select(v => ", [" + v.FieldName + "]"));
                    string values = string.Concat(HeaderValues.Select((v, i) => ", @p" + i));
                    string sql = string.Format("INSERT INTO [{0}] (NUM_DOC, CVE_BLOQ, USUARIO{1}) VALUES (@NUM_DOC, @CVE_BLOQ, @USUARIO{2})", book.HeaderTableName, columns, values);
                    using (var command = new SqlCommand(sql, connection, transaction))
                    {
                        command.Parameters.AddWithValue("@NUM_DOC", folio);
                        command.Parameters.AddWithValue("@CVE_BLOQ", book.Id);
                        command.Parameters.AddWithValue("@USUARIO", (object)GLOBAL.gUsuario?.Login ?? DBNull.Value);
                        AddValues(command, HeaderValues);
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                    return folio;
                }
            }
        }

        /// <summary>Overwrites the given fields of record NUM_DOC = Id; returns Id, or 0 when no record has it.</summary>
        public static int UpdateinBook(string BookName, List<CLS_FieldValues> HeaderValues, List<CLS_FieldValues> DetailValues, int Id, string ConnectionString)
        {
            if (DetailValues != null)
                throw new NotSupportedException("Los libros no tienen detalle.");

            CLS_BookInfo book = FindBook(BookName, ConnectionString);
            string assignments = string.Join(", ", HeaderValues.Select((v, i) => "[" + v.FieldName + "] = @p" + i));
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(string.Format("UPDATE [{0}] SET {1} WHERE NUM_DOC = @NUM_DOC", book.HeaderTableName, assignments), connection))
            {
                command.Parameters.AddWithValue("@NUM_DOC", Id);
                AddValues(command, HeaderValues);
                connection.Open();
                return command.ExecuteNonQuery() > 0 ? Id : 0;
            }
        }

        private static CLS_BookInfo FindBook(string bookName, string connectionString)
        {
            CLS_BookInfo book = new CLS_Book { ConnectionString = connectionString }.GetBook(bookName);
            if (book == null)
                throw new Exception(string.Format("No existe el libro [{0}]", bookName));
            return book;
        }

        private static void AddValues(SqlCommand command, List<CLS_FieldValues> values)
        {
            for (int i = 0; i < values.Count; i++)
                command.Parameters.AddWithValue("@p" + i, values[i].ToDbValue());
        }
    }
}
