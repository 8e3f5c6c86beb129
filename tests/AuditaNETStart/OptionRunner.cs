using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;
using LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Classes;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace Tests.AuditaNETStart
{
    /// <summary>
    /// Runs AuditaNet.exe's start as Program does (CLS_Execute.ExecuteOption) while a timer plays the
    /// user: each screen that shows is kept in Screens (its class name) and closed; each message box
    /// is kept in Messages (its text) and answered Yes / OK.
    /// </summary>
    public sealed class OptionRunner
    {
        public List<string> Screens { get; } = new List<string>();
        public List<string> Messages { get; } = new List<string>();

        public CLS_ServerZeroClient.Response Run(string startFolder, string arguments)
        {
            object response = null;
            While(() => response = new CLS_Execute().ExecuteOption(null, arguments, startFolder));
            return (CLS_ServerZeroClient.Response)response;
        }

        /// <summary>Runs the action with the timer answering what it shows.</summary>
        public void While(Action action)
        {
            var seen = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && !(f is WaitForm)).ToList())
                    {
                        bool first = seen.Add(form);
                        string text = MonoDialogs.MessageText(form);
                        if (text != null)
                        {
                            if (first)
                                Messages.Add(text);
                            var buttons = MonoDialogs.Buttons(form);
                            form.DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                        }
                        else
                        {
                            // A screen that shows a message while it loads closes once the message is answered.
                            if (first)
                                Screens.Add(form.GetType().Name);
                            form.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
        }
    }
}
