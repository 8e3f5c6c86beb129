using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;
using LORVAVEX.PROCNASA.DataAccess;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A start folder with its own settings file; GLOBAL is reset so the next sign-in reads it.</summary>
    public sealed class StartFolder : IDisposable
    {
        public string Path { get; }

        public StartFolder(string server, string encryptionKey = "clave-de-prueba")
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lorvavex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            File.WriteAllText(System.IO.Path.Combine(Path, "Lorvavex.config"),
                "<Lorvavex><ProjectName>Pruebas</ProjectName><Server>" + server + "</Server><Username>u</Username><Password>p</Password>" +
                "<DbSystem>eBook</DbSystem><DbEstuder>Estuder</DbEstuder><DbPass>Pass</DbPass><EncryptionKey>" + encryptionKey + "</EncryptionKey></Lorvavex>");
            GLOBAL.CONFIG = null;
            GLOBAL.gUsuario = null;
        }

        /// <summary>A loopback address where nothing listens.</summary>
        public static string ClosedServer()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "localhost," + port;
        }

        public void Dispose()
        {
            GLOBAL.CONFIG = null;
            GLOBAL.gUsuario = null;
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The SQL Server stand-in started on a free port with database/framework.sql and the given
    /// scripts, a start folder whose settings point at it (login u / p) and the user usr / pwd.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        private readonly string dataFile = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".db");
        private readonly TdsServer server;

        public StartFolder Start { get; }
        public string Server { get; }
        public string ConnectionString { get; }

        public StandIn(params string[] scripts)
        {
            server = new TdsServer(dataFile, "u", "p");
            server.Start(0, new[] { "framework.sql" }.Concat(scripts).Select(Script).ToArray());
            Server = "localhost," + server.Port;
            Start = new StartFolder(Server);
            ConnectionString = SqlHelper.BuildSQLConnectionString(Server, "u", "p", "eBook");
            Execute("INSERT INTO Usuarios (Id, Login, Password, Nombre, Iniciales, Activo) VALUES (1, 'usr', 'pwd', 'Usuario', 'USR', 1)");
        }

        public static string Script(string name)
        {
            return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "database", name);
        }

        /// <summary>Reads the start folder's settings into GLOBAL.CONFIG, as sign-in does.</summary>
        public void ReadSettings()
        {
            GLOBAL.CONFIG = new CLS_Config99("Lorvavex", Start.Path);
            GLOBAL.CONFIG.Read();
            GLOBAL.CONFIG.CONN_STRING_SIST = GLOBAL.CONFIG.EstuderConnectionString;
            GLOBAL.CONFIG.CONN_STRING_PASS = GLOBAL.CONFIG.PassConnectionString;
            GLOBAL.CONFIG.CONN_STRING_BOOK = GLOBAL.CONFIG.SystemConnectionString;
        }

        public void Execute(string sql, params object[] values)
        {
            using (var connection = new SqlConnection(ConnectionString))
            using (var command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                command.ExecuteNonQuery();
            }
        }

        public void Dispose()
        {
            Start.Dispose();
            server.Dispose();
            File.Delete(dataFile);
        }
    }

    /// <summary>
    /// Mono's own dialogs as the screen drivers read and answer them: a message box's text and
    /// buttons, the folder or file dialog behind a dialog form, a file name typed and confirmed.
    /// (Their fields are Mono's internals.)
    /// </summary>
    public static class MonoDialogs
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>The text of a message box; null when the form is not one.</summary>
        public static string MessageText(Form form)
        {
            return form.GetType().Name == "MessageBoxForm" ? (string)form.GetType().GetField("msgbox_text", Private).GetValue(form) : null;
        }

        public static MessageBoxButtons Buttons(Form messageBox)
        {
            return (MessageBoxButtons)messageBox.GetType().GetField("msgbox_buttons", Private).GetValue(messageBox);
        }

        /// <summary>The folder or file dialog a dialog form shows; null when the form is not one.</summary>
        public static CommonDialog DialogOf(Form form)
        {
            return form.GetType().Name == "DialogForm" ? (CommonDialog)form.GetType().GetField("owner", Private).GetValue(form) : null;
        }

        /// <summary>Types the name into the file dialog's box.</summary>
        public static void TypeFileName(FileDialog dialog, string path)
        {
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = path;
        }

        /// <summary>Presses the file dialog's Open/Save button.</summary>
        public static void PressOpenSave(FileDialog dialog)
        {
            typeof(FileDialog).GetMethod("OnClickOpenSaveButton", Private).Invoke(dialog, new object[] { null, EventArgs.Empty });
        }
    }
}
