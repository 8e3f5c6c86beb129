using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
    /// <summary>
    /// Records of the framework's internal books (Reportes, Subconjuntos, Botones) on the eBook
    /// database: found by field values, inserted with the book's next folio or overwritten.
    /// </summary>
    internal static class CLS_InternalBook
    {
        private static CLS_BookInfo Book(string bookName)
        {
            CLS_BookInfo book = new CLS_Book().GetBook(bookName);
            if (book == null)
                throw new Exception(string.Format("No existe el libro [{0}]", bookName));
            return book;
        }

        /// <summary>The live records whose fields equal the given values, by NUM_DOC.</summary>
        public static DataTable Find(string bookName, IDictionary<string, object> equals)
        {
            string condition = string.Join(" AND ", equals.Keys.Select((k, i) => string.Format("[{0}] = @p{1}", k, i)));
            DataTable table = new CLS_MAESTRA { ConnectionString = GLOBAL.CONFIG.SystemConnectionString }.GetRecords(bookName, condition, equals.Values.ToArray());
            if (table == null)
                throw new Exception(string.Format("No existe el libro [{0}]", bookName));
            return table;
        }

        /// <summary>Inserts the record when Id is 0 or less, else overwrites record Id; returns its NUM_DOC.</summary>
        public static int Save(string bookName, int Id, IDictionary<string, object> values, SqlTransaction transaction)
        {
            CLS_BookInfo book = Book(bookName);
            SqlConnection connection = transaction?.Connection ?? new SqlConnection(GLOBAL.CONFIG.SystemConnectionString);
            try
            {
                if (transaction == null)
                    connection.Open();
                SqlTransaction current = transaction ?? connection.BeginTransaction();
                string sql;
                if (Id <= 0)
                {
                    Id = CLS_Book.NextFolio(connection, current, book.Id);
                    sql = string.Format("INSERT INTO [{0}] (NUM_DOC, CVE_BLOQ, USUARIO{1}) VALUES (@Id, {2}, @Usuario{3})", book.HeaderTableName, string.Concat(values.Keys.Select(k => ", [" + k + "]")), book.Id, string.Concat(values.Keys.Select((k, i) => ", @p" + i)));
                }
                else
                    sql = string.Format("UPDATE [{0}] SET USUARIO = @Usuario{1} WHERE NUM_DOC = @Id", book.HeaderTableName, string.Concat(values.Keys.Select((k, i) => string.Format(", [{0}] = @p{1}", k, i))));
                using (var command = new SqlCommand(sql, connection, current))
                {
                    command.Parameters.AddWithValue("@Id", Id);
                    command.Parameters.AddWithValue("@Usuario", (object)GLOBAL.gUsuario?.Login ?? DBNull.Value);
                    AddValues(command, values.Values);
                    command.ExecuteNonQuery();
                }
                if (transaction == null)
                    current.Commit();
                return Id;
            }
            finally
            {
                if (transaction == null)
                    connection.Dispose();
            }
        }

        private static void AddValues(SqlCommand command, IEnumerable<object> values)
        {
            int i = 0;
            foreach (object value in values)
                command.Parameters.AddWithValue("@p" + i++, value ?? DBNull.Value);
        }
    }
}
