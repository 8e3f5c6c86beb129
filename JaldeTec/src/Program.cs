using System;
using System.Diagnostics;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace JaldeTec
{
    /// <summary>
    /// Command-line start of the JaldeTec jobs: JaldeTec.exe login password OPTION [params...].
    /// Prints the job's response and exits with 0 when it succeeded, 1 otherwise.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var execute = new JaldeTec.Classes.CLS_Execute();
            var response = (CLS_ServerZeroClient.Response)execute.ExecuteOption(Process.GetCurrentProcess().Id.ToString(), string.Join(" ", args), AppDomain.CurrentDomain.BaseDirectory);
            Console.WriteLine("OK: {0}", response.OK);
            Console.WriteLine("Description: {0}", response.Description);
            if (!string.IsNullOrEmpty(response.Data))
                Console.WriteLine("Data: {0}", response.Data);
            return response.OK ? 0 : 1;
        }
    }
}
