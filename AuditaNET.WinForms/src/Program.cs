using System;
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms
{
    /// <summary>
    /// Start of AuditaNET: AuditaNet.exe login password OPTION [params...] signs the user in and runs
    /// the option (a screen until it closes, or a process). A failure is shown to the user and
    /// ends the program with exit code 1.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var response = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, string.Join(" ", args), AppDomain.CurrentDomain.BaseDirectory);
            if (response.OK)
                return 0;
            Console.Error.WriteLine(response.Description);
            MessageBox.Show(response.Description, "AuditaNET", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
