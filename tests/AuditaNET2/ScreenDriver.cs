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
    /// Runs a screen as performForm does (Application.Run) under the Mexican culture and drives it:
    /// each step runs on the screen's thread and is retried until it returns true; message boxes
    /// that open meanwhile are recorded and answered with Answer. The screen closes after the last
    /// step, or when the time is up.
    /// </summary>
    public sealed class ScreenDriver
    {
        public List<string> Messages { get; } = new List<string>();
        public DialogResult Answer { get; set; } = DialogResult.Yes;
        public int Seconds { get; set; } = 60;

        public static Func<bool> Do(Action action) => () => { action(); return true; };

        public static T Field<T>(object screen, string name) =>
            (T)screen.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(screen);

        public static object Call(object screen, string method, params object[] args) =>
            screen.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(screen, args);

        public void Run(Form screen, params Func<bool>[] steps)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("es-MX");
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            int next = 0;
            bool busy = false, shown = false;
            DateTime end = DateTime.Now.AddSeconds(Seconds);
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                    var buttons = (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
                    box.DialogResult = buttons == MessageBoxButtons.OK ? DialogResult.OK : Answer;
                }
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
            try { Application.Run(screen); }
            finally { Thread.CurrentThread.CurrentCulture = culture; timer.Dispose(); }
            if (next < steps.Length)
                throw new TimeoutException("Step " + next + " did not finish; messages: " + string.Join(" | ", Messages));
        }
    }
}
