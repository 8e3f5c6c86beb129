using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Tests.AuditaNET2
{
    /// <summary>
    /// Runs a screen as performForm does (Application.Run) under the Mexican culture (its workers too) and drives it:
    /// each step runs on the screen's thread and is retried until it returns true; message boxes
    /// that open meanwhile are recorded and answered with Answer, folder and file dialogs take the paths of
    /// Folders in turn. The screen closes after the last step, or when the time is up.
    /// </summary>
    public sealed class ScreenDriver
    {
        public List<string> Messages { get; } = new List<string>();
        public DialogResult Answer { get; set; } = DialogResult.Yes;
        public int Seconds { get; set; } = 60;
        public Queue<string> Folders { get; } = new Queue<string>();
        /// <summary>Shown with ShowDialog, as the option table shows some screens, instead of Application.Run.</summary>
        public bool Dialog { get; set; }
        /// <summary>Plays the user in any other dialog the screen opens (the screens not in the first commit).</summary>
        public Action<Form> OnDialog { get; set; }

        public static Func<bool> Do(Action action) => () => { action(); return true; };

        public static T Field<T>(object screen, string name) =>
            (T)screen.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(screen);

        public static object Call(object screen, string method, params object[] args) =>
            screen.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(screen, args);

        public void Run(Form screen, params Func<bool>[] steps)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture, workers = CultureInfo.DefaultThreadCurrentCulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("es-MX");
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            int next = 0;
            bool busy = false, shown = false;
            DateTime end = DateTime.Now.AddSeconds(Seconds);
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add(MonoDialogs.MessageText(box));
                    box.DialogResult = MonoDialogs.Buttons(box) == MessageBoxButtons.OK ? DialogResult.OK : Answer;
                }
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "DialogForm" && f.Visible && f.DialogResult == DialogResult.None).ToList())
                {
                    if (MonoDialogs.DialogOf(dialog) is FileDialog file)
                    {
                        MonoDialogs.TypeFileName(file, Folders.Dequeue());
                        MonoDialogs.PressOpenSave(file);
                        continue;
                    }
                    ((FolderBrowserDialog)MonoDialogs.DialogOf(dialog)).SelectedPath = Folders.Dequeue();
                    dialog.DialogResult = DialogResult.OK;
                }
                foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != screen && f.Modal && f.Visible && f.DialogResult == DialogResult.None
                    && f.GetType().Name != "MessageBoxForm" && f.GetType().Name != "DialogForm").ToList())
                    OnDialog?.Invoke(other);
                if ((busy || !shown) && DateTime.Now <= end) return;
                if (next >= steps.Length || DateTime.Now > end)
                {
                    timer.Stop();
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != screen).ToList()) other.Close();
                    screen.Close();
                    return;
                }
                // Run outside the tick, so the timer keeps answering message boxes the step opens.
                busy = true;
                screen.BeginInvoke(new Action(() =>
                {
                    try { if (steps[next]()) next++; }
                    finally { busy = false; }
                }));
            };
            screen.Shown += (s, e) => shown = true;
            timer.Start();
            try { if (Dialog) screen.ShowDialog(); else Application.Run(screen); }
            finally { Thread.CurrentThread.CurrentCulture = culture; CultureInfo.DefaultThreadCurrentCulture = workers; timer.Dispose(); }
            if (next < steps.Length)
                throw new TimeoutException("Step " + next + " did not finish; messages: " + string.Join(" | ", Messages));
        }
    }
}
