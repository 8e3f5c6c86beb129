using System;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer
{
    /// <summary>
    /// Reads and creates books in the book master (dbCONF_BLOQ). Without a ConnectionString it works
    /// on the project's eBook database (GLOBAL.CONFIG.SystemConnectionString).
    /// </summary>
    public class CLS_Book
    {
        private string connectionString;

        public string ConnectionString
        {
            get { return string.IsNullOrEmpty(connectionString) && GLOBAL.CONFIG != null ? GLOBAL.CONFIG.SystemConnectionString : connectionString; }
            set { connectionString = value; }
        }

        /// <summary>The active book of that name, or null.</summary>
        public CLS_BookInfo GetBook(string bookName)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand("SELECT CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DES_DET, DESCRIPCION, FOL_ACT, IS_MODULE, IS_INTERNAL FROM dbCONF_BLOQ WHERE NOM_BLOQ = @Name AND ESTATUS = 'A'", connection))
            {
                command.Parameters.AddWithValue("@Name", bookName ?? string.Empty);
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    return new CLS_BookInfo
                    {
                        Id = Convert.ToInt32(reader["CVE_BLOQ"]),
                        Name = reader["NOM_BLOQ"].ToString(),
                        HeaderTableName = reader["DES_BLOQ"].ToString(),
                        DetailTableName = reader["DES_DET"].ToString(),
                        Description = reader["DESCRIPCION"].ToString(),
                        ActualFolio = Convert.ToInt32(reader["FOL_ACT"]),
                        IsForModule = Convert.ToBoolean(reader["IS_MODULE"]),
                        IsInternalBook = Convert.ToBoolean(reader["IS_INTERNAL"])
                    };
                }
            }
        }

        public bool ChkifBookExists(string bookName)
        {
            return GetBook(bookName) != null;
        }

        /// <summary>
        /// Registers the book and creates its header table: NUM_DOC (the folio), CVE_BLOQ (the book),
        /// USUARIO, then one column per header field of the template. Returns the new book's id.
        /// </summary>
        public int CreateBook(CLS_BookStructure structure)
        {
            CLS_BookInfo info = structure.BookInfo;
            string table = string.IsNullOrEmpty(info.HeaderTableName) ? info.Name : info.HeaderTableName;

            var create = new StringBuilder();
            create.AppendFormat("CREATE TABLE [{0}] (NUM_DOC INT NOT NULL PRIMARY KEY, CVE_BLOQ INT NULL, USUARIO NVARCHAR(50) NULL", table);
            var fields = structure.Template == null || structure.Template.Fields == null ? Enumerable.Empty<CLS_Template_Fields>() : structure.Template.Fields.Where(f => f.SectionType != 'D');
            foreach (CLS_Template_Fields field in fields)
                create.AppendFormat(", [{0}] {1} NULL", field.FieldName, ColumnType(field.FieldType));
            create.Append(")");

            using (var connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                using (SqlTransaction transaction = connection.BeginTransaction())
                {
                    int id;
                    using (var command = new SqlCommand("SELECT COALESCE(MAX(CVE_BLOQ), 0) + 1 FROM dbCONF_BLOQ", connection, transaction))
                        id = Convert.ToInt32(command.ExecuteScalar());

                    using (var command = new SqlCommand("INSERT INTO dbCONF_BLOQ (CVE_BLOQ, NOM_BLOQ, DES_BLOQ, DESCRIPCION, ENSAMBLADO, VERSION, FOL_ACT, IS_MODULE, IS_INTERNAL, ESTATUS) VALUES (@Id, @Name, @Table, @Description, @Assembly, @Version, 1, @IsModule, @IsInternal, 'A')", connection, transaction))
                    {
                        command.Parameters.AddWithValue("@Id", id);
                        command.Parameters.AddWithValue("@Name", info.Name);
                        command.Parameters.AddWithValue("@Table", table);
                        command.Parameters.AddWithValue("@Description", (object)(info.Description ?? structure.Description) ?? DBNull.Value);
                        command.Parameters.AddWithValue("@Assembly", (object)structure.AssemblyName ?? DBNull.Value);
                        command.Parameters.AddWithValue("@Version", (object)structure.Template?.Version ?? DBNull.Value);
                        command.Parameters.AddWithValue("@IsModule", info.IsForModule);
                        command.Parameters.AddWithValue("@IsInternal", info.IsInternalBook);
                        command.ExecuteNonQuery();
                    }

                    using (var command = new SqlCommand(create.ToString(), connection, transaction))
                        command.ExecuteNonQuery();

                    transaction.Commit();
                    info.Id = id;
                    info.HeaderTableName = table;
                    return id;
                }
            }
        }

        /// <summary>Column type of a template field type ("TEXTO", "NUMERO", "FECHA", "CLAVE").</summary>
        private static string ColumnType(string fieldType)
        {
            switch ((fieldType ?? string.Empty).ToUpperInvariant())
            {
                case "NUMERO": return "DECIMAL(28, 8)";
                case "FECHA": return "DATETIME";
                case "CLAVE": return "NVARCHAR(100)";
                default: return "NVARCHAR(4000)";
            }
        }

        /// <summary>Takes the folio that FOL_ACT holds, the next to hand out, and leaves the one after it, inside the caller's transaction.</summary>
        internal static int NextFolio(SqlConnection connection, SqlTransaction transaction, int bookId)
        {
            using (var command = new SqlCommand("UPDATE dbCONF_BLOQ SET FOL_ACT = FOL_ACT + 1 WHERE CVE_BLOQ = @Id; SELECT FOL_ACT - 1 FROM dbCONF_BLOQ WHERE CVE_BLOQ = @Id", connection, transaction))
            {
                command.Parameters.AddWithValue("@Id", bookId);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
