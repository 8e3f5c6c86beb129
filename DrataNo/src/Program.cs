using System;
using System.Windows.Forms;
using DrataNo.Classes;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace DrataNo
{
    /// <summary>
    /// DrataNo.exe &lt;login&gt; &lt;password&gt; &lt;FORM&gt;: signs the user in and opens the screen until it
    /// closes; a failure is shown as a message and the exit code is 1.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var response = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, string.Join(" ", args), AppDomain.CurrentDomain.BaseDirectory);
            if (response.OK)
                return 0;
            MessageBox.Show(response.Description, "DrataNo", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return 1;
        }
    }
}
