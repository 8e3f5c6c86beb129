using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrataNo.Classes;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace Tests.DrataNo
{
    /// <summary>
    /// Opens a DrataNo screen as DrataNo.exe does (CLS_Execute.ExecuteOption) and plays the user
    /// from a timer on the screen's thread: the script runs once the screen shows, then the screen
    /// closes; file and folder dialogs take the paths of Files in turn; message boxes are kept in
    /// Messages and answered Yes/OK (No/Cancel when Refuse says so); an error that escapes a
    /// handler while the screen paints is kept as "ThreadExceptionDialog" and ignored.
    /// </summary>
    public sealed class ScreenDriver
    {
        public Queue<string> Files { get; } = new Queue<string>();
        public List<string> Messages { get; } = new List<string>();
        public Func<string, bool> Refuse { get; set; } = text => false;

        public CLS_ServerZeroClient.Response Run(string startFolder, string option, Action<Form> script)
        {
            Exception failure = null;
            bool started = false;
            // Two timers: a timer does not tick again while its handler runs, and the script's
            // clicks wait in the dialogs that the other one answers.
            using (var answers = new Timer { Interval = 50 })
            using (var player = new Timer { Interval = 50 })
            {
                answers.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                        Answer(form);
                };
                player.Tick += (s, e) =>
                {
                    Form screen = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == option && f.Visible);
                    if (started || screen == null)
                        return;
                    started = true;
                    try { script(screen); }
                    catch (Exception ex) { failure = ex; }
                    finally { screen.Close(); }
                };
                answers.Start();
                player.Start();
                var response = (CLS_ServerZeroClient.Response)new CLS_Execute().ExecuteOption(null, "usr pwd " + option, startFolder);
                if (failure != null)
                    throw new Exception("El guion falló", failure);
                return response;
            }
        }

        /// <summary>The screen's control or component of that name.</summary>
        public static T Get<T>(Form screen, string name)
        {
            return (T)screen.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(screen);
        }

        /// <summary>Clicks the grid's cell of that row and column, as the mouse does.</summary>
        public static void ClickCell(DevExpress.XtraGrid.GridControl grid, int row, int column)
        {
            var table = grid.Controls.OfType<DataGridView>().First();
            table.CurrentCell = table.Rows[row].Cells[column];
            typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(table, new object[] { new DataGridViewCellMouseEventArgs(column, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
        }

        private void Answer(Form form)
        {
            string text = MonoDialogs.MessageText(form);
            CommonDialog dialog = MonoDialogs.DialogOf(form);
            if (text != null && form.Visible && form.DialogResult == DialogResult.None)
            {
                Messages.Add(text);
                bool yesNo = MonoDialogs.Buttons(form) == MessageBoxButtons.YesNo;
                form.DialogResult = Refuse(text) ? (yesNo ? DialogResult.No : DialogResult.Cancel) : (yesNo ? DialogResult.Yes : DialogResult.OK);
            }
            else if (form is ThreadExceptionDialog && form.DialogResult == DialogResult.None)
            {
                Messages.Add("ThreadExceptionDialog");
                form.DialogResult = DialogResult.Ignore;
            }
            else if (dialog != null && form.Visible && form.DialogResult == DialogResult.None)
            {
                string path = Files.Dequeue();
                if (dialog is FolderBrowserDialog folder)
                {
                    folder.SelectedPath = path;
                    form.DialogResult = DialogResult.OK;
                    return;
                }
                // A file dialog: the name typed in its box, then its Open/Save button.
                MonoDialogs.TypeFileName((FileDialog)dialog, path);
                MonoDialogs.PressOpenSave((FileDialog)dialog);
            }
        }
    }
}
