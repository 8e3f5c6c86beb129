using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LORVAVEX.PROCNASA;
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
}
