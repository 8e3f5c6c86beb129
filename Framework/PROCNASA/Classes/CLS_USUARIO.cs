using System;
using System.Data;
using System.Data.SqlClient;

namespace LORVAVEX.PROCNASA.Classes
{
    /// <summary>
    /// A user of the satellites, kept in the table Usuarios of the Estuder database
    /// (GLOBAL.CONFIG.CONN_STRING_SIST).
    /// </summary>
    public class CLS_USUARIO
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Nombre { get; set; }
        public string Iniciales { get; set; }

        /// <summary>True when an active user has this login and password.</summary>
        public static bool ExistUsuario_(string login, string password)
        {
            const string sql = "SELECT COUNT(*) FROM Usuarios WHERE Login = @Login AND Password = @Password AND Activo = 1";
            using (var connection = new SqlConnection(GLOBAL.CONFIG.CONN_STRING_SIST))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@Login", login ?? string.Empty);
                command.Parameters.AddWithValue("@Password", password ?? string.Empty);
                connection.Open();
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>The active user with this login, or null.</summary>
        public static CLS_USUARIO GetUsuaurioByLogin_(string login)
        {
            const string sql = "SELECT Id, Login, Password, Nombre, Iniciales FROM Usuarios WHERE Login = @Login AND Activo = 1";
            using (var connection = new SqlConnection(GLOBAL.CONFIG.CONN_STRING_SIST))
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@Login", login ?? string.Empty);
                connection.Open();
                using (SqlDataReader reader = command.ExecuteReader())
                {
                    if (!reader.Read())
                        return null;
                    return new CLS_USUARIO
                    {
                        Id = Convert.ToInt32(reader["Id"]),
                        Login = reader["Login"].ToString(),
                        Password = reader["Password"].ToString(),
                        Nombre = reader["Nombre"].ToString(),
                        Iniciales = reader["Iniciales"].ToString()
                    };
                }
            }
        }
    }
}
