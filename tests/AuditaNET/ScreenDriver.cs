using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraWaitForm;
using LORVAVEX.MINETRA.Satelites.Guardata.WinForms;
using LORVAVEX.PROCNASA.BusinessLayer;
using Xunit;

namespace Tests.AuditaNET
{
    /// <summary>
    /// Signs in and shows a screen as AuditaNET's option table does (ExecuteOption, then the
    /// option's screen through performForm), runs a script on it once shown, then closes it. Every
    /// message box is recorded and answered with its first button (OK / Yes); folder and file
    /// dialogs take the next of Paths; any other dialog is recorded by its name and closed.
    /// </summary>
    public sealed class ScreenDriver : CLS_BaseWinFormsExecute
    {
        private readonly Func<List<string>, Form> open;
        private readonly Func<ScreenDriver, Task> script;
        private readonly Dictionary<Form, Action> answers = new Dictionary<Form, Action>();
        private Exception failure;

        public Form Form { get; private set; }
        public List<string> Messages { get; } = new List<string>();
        public Queue<string> Paths { get; } = new Queue<string>();

        private ScreenDriver(Func<List<string>, Form> open, Func<ScreenDriver, Task> script)
        {
            this.open = open;
            this.script = script;
        }

        public static ScreenDriver Run(StandIn standIn, string arguments, Func<List<string>, Form> open, Func<ScreenDriver, Task> script, params string[] paths)
        {
            var driver = new ScreenDriver(open, script);
            foreach (string path in paths)
                driver.Paths.Enqueue(path);
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) => driver.Answer();
                timer.Start();
                var response = (CLS_ServerZeroClient.Response)driver.ExecuteOption(null, "usr pwd " + arguments, standIn.Start.Path);
                Assert.True(response.OK, response.Description);
            }
            if (driver.failure != null)
                throw new Exception("El guion de la pantalla falló: " + driver.failure.Message, driver.failure);
            return driver;
        }

        public override void Options(string option_key)
        {
            Form = open(ParameterList);
            Form.Shown += async (s, e) =>
            {
                try
                {
                    await script(this);
                    await Until(Quiet, "la pantalla sigue con diálogos abiertos");
                }
                catch (Exception ex) { failure = ex; }
                finally { Form.Close(); }
            };
            performForm(Form);
        }

        /// <summary>Waits (letting the screen work) until the condition holds.</summary>
        public async Task Until(Func<bool> condition, string what)
        {
            for (DateTime end = DateTime.Now.AddSeconds(30); !condition(); await Task.Delay(50))
                if (DateTime.Now > end)
                    throw new TimeoutException(what + "; mensajes: " + string.Join(" | ", Messages));
        }

        private DateTime lastDialog = DateTime.Now;

        /// <summary>True once no dialog has been open for half a second.</summary>
        private bool Quiet()
        {
            if (Application.OpenForms.Cast<Form>().Any(f => f != Form && !(f is WaitForm) && f.Visible))
                lastDialog = DateTime.Now;
            return DateTime.Now - lastDialog > TimeSpan.FromMilliseconds(500);
        }

        public Task UntilMessage(string start)
        {
            return Until(() => Messages.Any(m => m.StartsWith(start)), "Se esperaba el mensaje: " + start);
        }

        /// <summary>A member (field or property, of any access) of the screen or of an object of it.</summary>
        public T Get<T>(string name, object owner = null)
        {
            owner = owner ?? Form;
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo field = type.GetField(name, flags);
                if (field != null)
                    return (T)field.GetValue(owner);
                PropertyInfo property = type.GetProperty(name, flags);
                if (property != null)
                    return (T)property.GetValue(owner);
            }
            throw new MissingMemberException(owner.GetType().Name, name);
        }

        /// <summary>Clicks a button or a ribbon item of the screen, as the user does.</summary>
        public void Click(string name)
        {
            object control = Get<object>(name);
            if (control is DevExpress.XtraBars.BarItem item)
                item.PerformClick();
            else
                ((Button)control).PerformClick();
        }

        private void Answer()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form == Form || form is WaitForm || !form.Visible)
                    continue;
                lastDialog = DateTime.Now;
                if (!answers.TryGetValue(form, out Action answer))
                    answers[form] = answer = AnswerFor(form);
                if (answer == null)
                    continue;
                if (form.InvokeRequired)
                    form.BeginInvoke(answer);
                else
                    answer();
            }
        }

        /// <summary>Records the dialog and says how it is answered (again while it stays open).</summary>
        private Action AnswerFor(Form form)
        {
            CommonDialog owner = MonoDialogs.DialogOf(form);
            string text = MonoDialogs.MessageText(form);
            if (text != null)
            {
                Messages.Add(text);
                var buttons = MonoDialogs.Buttons(form);
                DialogResult result = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel ? DialogResult.Yes : DialogResult.OK;
                return () => form.DialogResult = result;
            }
            if (owner is FolderBrowserDialog folder)
            {
                typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(folder, Paths.Dequeue());
                return () => form.DialogResult = DialogResult.OK;
            }
            if (owner is FileDialog file)
            {
                MonoDialogs.TypeFileName(file, Paths.Dequeue());
                return () => MonoDialogs.PressOpenSave(file);
            }
            if (!form.Modal)
                return null;
            Messages.Add("[" + form.GetType().Name + "]");
            return form.Close;
        }
    }
}
