using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.DataLayer
{
    /// <summary>Book VariablesEntorno: the project's named values (NOMBRE, VALOR), such as when the SAT viewers were last read.</summary>
    public class CLS_VariablesEntorno_DAL
    {
        public const string BookName = "VariablesEntorno";

        public string ConnectionString { get; set; }

        public CLS_VariablesEntorno_DAL()
        {
            ConnectionString = GLOBAL.CONFIG.SystemConnectionString;
        }

        /// <summary>The value of that name, or null when there is none.</summary>
        public string GetValue(string name)
        {
            object value = Execute("SELECT VALOR FROM [{0}] WHERE NUM_DOC > 0 AND NOMBRE = @Nombre", name, null, c => c.ExecuteScalar());
            return value == null || value == DBNull.Value ? null : value.ToString();
        }

        /// <summary>Overwrites the value of that name, or adds it.</summary>
        public void SetValue(string name, string value)
        {
            if ((int)Execute("UPDATE [{0}] SET VALOR = @Valor WHERE NUM_DOC > 0 AND NOMBRE = @Nombre", name, value, c => c.ExecuteNonQuery()) == 0)
                Functions.InsertinBook(BookName, new List<CLS_FieldValues> { new CLS_FieldValues("NOMBRE", name), new CLS_FieldValues("VALOR", value) }, null, ConnectionString);
        }

        private object Execute(string sql, string name, string value, Func<SqlCommand, object> run)
        {
            string header = new CLS_MAESTRA { ConnectionString = ConnectionString }.GetHeaderTableName(BookName);
            if (string.IsNullOrEmpty(header))
                throw new Exception(string.Format("No existe el libro [{0}]", BookName));
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(string.Format(sql, header), connection))
            {
                command.Parameters.AddWithValue("@Nombre", name);
                command.Parameters.AddWithValue("@Valor", (object)value ?? DBNull.Value);
                connection.Open();
                return run(command);
            }
        }
    }
}
