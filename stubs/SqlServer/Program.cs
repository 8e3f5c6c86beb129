// Stands in for Microsoft SQL Server: the program that the satellites' settings (Lorvavex.config)
// point at on this machine. It listens on loopback and runs every statement on SQLite.
using System;
using System.Collections.Generic;
using System.Threading;

namespace SqlServerStandIn
{
    public static class Program
    {
        private const string Usage = "Uso: SqlServerStandIn.exe --data <archivo> [--port 14330] [--script <archivo.sql> ...] [--user lorvavex --password lorvavex]";

        public static int Main(string[] args)
        {
            int port = 14330;
            var scripts = new List<string>();
            string data = null, user = "lorvavex", password = "lorvavex";
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? null : args[i])
                {
                    case "--port": port = int.Parse(value); break;
                    case "--data": data = value; break;
                    case "--script": scripts.Add(value); break;
                    case "--user": user = value; break;
                    case "--password": password = value; break;
                    default: Console.Error.WriteLine(Usage); return 1;
                }
            }
            if (data == null)
            {
                Console.Error.WriteLine(Usage);
                return 1;
            }

            var server = new TdsServer(data, user, password);
            server.Start(port, scripts.ToArray());
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1,{0}; data in {1}", server.Port, data);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
