// Stands in for Microsoft SQL Server: listens on loopback for the TDS connections of
// System.Data.SqlClient and gives each one a session over the SQLite data file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// The stand-in server: one SQLite data file shared by every database name the clients ask for,
    /// one login (user and password), one thread per client connection.
    /// </summary>
    public class TdsServer : IDisposable
    {
        private readonly List<TdsSession> sessions = new List<TdsSession>();
        private TcpListener listener;

        public string DataFile { get; }
        public string User { get; }
        public string Password { get; }
        public int Port { get; private set; }

        public TdsServer(string dataFile, string user, string password)
        {
            DataFile = Path.GetFullPath(dataFile);
            User = user;
            Password = password;
        }

        /// <summary>
        /// Applies the scripts, in order, to a data file that does not exist yet, then listens on
        /// 127.0.0.1 at the port (0: a free one, see Port).
        /// </summary>
        public void Start(int port, params string[] scripts)
        {
            SqlFunctions.Register();
            if (!File.Exists(DataFile))
            {
                using (SqliteConnection connection = OpenDatabase())
                    foreach (string script in scripts)
                        new TdsSession(this, connection).RunScript(File.ReadAllText(script));
            }

            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true }.Start();
        }

        internal SqliteConnection OpenDatabase()
        {
            var connection = new SqliteConnection("Data Source=" + DataFile);
            connection.Open();
            // The stored procedures' texts; no automatic indexes, whose lookups get the collation
            // of text comparisons (SqlFunctions) wrong under Mono.
            using (var command = new SqliteCommand("CREATE TABLE IF NOT EXISTS sys_procedures (Name NVARCHAR(128) NOT NULL PRIMARY KEY COLLATE NOCASE, Definition NVARCHAR NOT NULL); PRAGMA automatic_index = OFF", connection))
                command.ExecuteNonQuery();
            return connection;
        }

        private void Accept()
        {
            try
            {
                while (true)
                {
                    var session = new TdsSession(this, listener.AcceptTcpClient());
                    lock (sessions)
                        sessions.Add(session);
                    new Thread(session.Run) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        internal void Remove(TdsSession session)
        {
            lock (sessions)
                sessions.Remove(session);
        }

        /// <summary>Stops listening and closes every client connection.</summary>
        public void Dispose()
        {
            listener?.Stop();
            lock (sessions)
                foreach (TdsSession session in sessions.ToArray())
                    session.Close();
        }
    }
}
