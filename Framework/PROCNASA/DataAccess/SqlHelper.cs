using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace LORVAVEX.PROCNASA.DataAccess
{
    /// <summary>
    /// Thin helpers over System.Data.SqlClient: each call opens its own connection unless the caller
    /// hands in a connection and transaction.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>Seconds a connection attempt may take before it is given up.</summary>
        private const int ConnectTimeout = 5;

        public static string BuildSQLConnectionString(string server, string user, string password, string database)
        {
            var builder = new SqlConnectionStringBuilder { DataSource = server ?? string.Empty, InitialCatalog = database ?? string.Empty, ConnectTimeout = ConnectTimeout };
            if (string.IsNullOrEmpty(user))
                builder.IntegratedSecurity = true;
            else
            {
                builder.UserID = user;
                builder.Password = password ?? string.Empty;
            }
            return builder.ConnectionString;
        }

        public static bool VerifyDatabaseConnection(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
                return false;
            try
            {
                using (var connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static DataTable ExecuteDatatable(string sql, string connectionString, int timeout = 30)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection) { CommandTimeout = timeout })
            using (var adapter = new SqlDataAdapter(command))
            {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        public static int ExecuteNonQuery(string sql, string connectionString, int timeout = 30)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection) { CommandTimeout = timeout })
            {
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>Runs a statement whose values are the parameters @p0, @p1… in order.</summary>
        public static int ExecuteNonQuery(string sql, string connectionString, object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
                connection.Open();
                return command.ExecuteNonQuery();
            }
        }

        public static int ExecuteNonQuery(string sql, SqlConnection connection, SqlTransaction transaction, int timeout)
        {
            using (var command = new SqlCommand(sql, connection, transaction) { CommandTimeout = timeout })
                return command.ExecuteNonQuery();
        }

        public static object ExecuteScalar(string sql, string connectionString, int timeout = 30)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(sql, connection) { CommandTimeout = timeout })
            {
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public static object ExecuteScalar(string sql, SqlConnection connection, SqlTransaction transaction, int timeout)
        {
            using (var command = new SqlCommand(sql, connection, transaction) { CommandTimeout = timeout })
                return command.ExecuteScalar();
        }

        /// <summary>
        /// Runs a stored procedure; each Hashtable entry becomes a parameter (the key with or
        /// without its leading '@').
        /// </summary>
        public static DataTable GetTableFromStoredProcedure(string procedure, Hashtable parameters, string connectionString, int timeout = 30)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = new SqlCommand(procedure, connection) { CommandType = CommandType.StoredProcedure, CommandTimeout = timeout })
            using (var adapter = new SqlDataAdapter(command))
            {
                if (parameters != null)
                {
                    foreach (DictionaryEntry entry in parameters)
                    {
                        string name = entry.Key.ToString();
                        command.Parameters.AddWithValue(name.StartsWith("@") ? name : "@" + name, entry.Value ?? DBNull.Value);
                    }
                }
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        /// <summary>Runs a query whose values go as parameters @p0, @p1… in the order given.</summary>
        public static DataTable Query(string sql, string connectionString, params object[] values)
        {
            using (var connection = new SqlConnection(connectionString))
            using (var command = Command(sql, connection, values))
            using (var adapter = new SqlDataAdapter(command))
            {
                var table = new DataTable();
                adapter.Fill(table);
                return table;
            }
        }

        private static SqlCommand Command(string sql, SqlConnection connection, object[] values)
        {
            var command = new SqlCommand(sql, connection);
            for (int i = 0; i < values.Length; i++)
                command.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return command;
        }
    }
}
