// Stands in for the Facturak web service: the program that the setting FacturakService of
// Lorvavex.config points at on this machine. It answers from the SAT's lists given to it.
using System;
using System.Threading;

namespace FacturakStandIn
{
    public static class Program
    {
        private const string Usage = "Uso: FacturakStandIn.exe [--port 8069] [--lista69 <archivo.csv>] [--lista69b <archivo.csv>]";

        public static int Main(string[] args)
        {
            int port = 8069;
            string lista69 = null, lista69B = null;
            for (int i = 0; i < args.Length; i += 2)
            {
                string value = i + 1 < args.Length ? args[i + 1] : null;
                switch (value == null ? null : args[i])
                {
                    case "--port": port = int.Parse(value); break;
                    case "--lista69": lista69 = value; break;
                    case "--lista69b": lista69B = value; break;
                    default: Console.Error.WriteLine(Usage); return 1;
                }
            }

            var server = new FacturakServer(lista69, lista69B);
            server.Start(port);
            Console.WriteLine("Facturak stand-in listening on http://localhost:{0}/FacturakService.asmx; {1} RFC in Article 69, {2} in Article 69-B",
                server.Port, server.Lista69.Count, server.Lista69B.Count);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
