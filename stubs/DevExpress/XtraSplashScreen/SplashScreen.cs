// Stands in for the DevExpress WinForms suite (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm):
// a splash screen manager shows its wait form over its parent form, passes caption and description
// on to it, and closes it.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    /// <summary>The base of a wait form: it shows a caption and a description.</summary>
    public class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            TopMost = true;
        }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashFormProperties
    {
        public SplashFormProperties() { }
        public SplashFormProperties(Form parentForm, bool useFadeIn, bool useFadeOut) { ParentForm = parentForm; UseFadeInEffect = useFadeIn; UseFadeOutEffect = useFadeOut; }
        public Form ParentForm { get; set; }
        public bool UseFadeInEffect { get; set; }
        public bool UseFadeOutEffect { get; set; }
    }

    /// <summary>Shows a wait form (non-modal, on the caller's thread) until it is closed. Calls from
    /// another thread are passed to the form's thread.</summary>
    public class SplashScreenManager : System.ComponentModel.Component
    {
        readonly Form parentForm;
        readonly Type formType;
        WaitForm form;

        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            formType = waitFormType;
        }
        public SplashScreenManager(Type waitFormType, SplashFormProperties properties) : this(properties?.ParentForm, waitFormType, properties?.UseFadeInEffect ?? false, properties?.UseFadeOutEffect ?? false) { }

        /// <summary>The manager that showed a wait form last.</summary>
        public static SplashScreenManager Default { get; private set; }

        /// <summary>The suite's fade-out delay; the form here closes at once.</summary>
        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => form != null && !form.IsDisposed && form.Visible;

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible) return;
            Default = this;
            form = (WaitForm)Activator.CreateInstance(formType);
            if (parentForm != null && parentForm.Visible)
            {
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new System.Drawing.Point(parentForm.Left + (parentForm.Width - form.Width) / 2, parentForm.Top + (parentForm.Height - form.Height) / 2);
            }
            else form.StartPosition = FormStartPosition.CenterScreen;
            form.Show();
            form.Refresh();
        }

        public void CloseWaitForm()
        {
            var shown = form;
            form = null;
            if (shown == null || shown.IsDisposed) return;
            if (shown.InvokeRequired) shown.BeginInvoke(new Action(shown.Close)); else shown.Close();
        }

        public void SetWaitFormCaption(string caption) => OnForm(f => f.SetCaption(caption));
        public void SetWaitFormDescription(string description) => OnForm(f => f.SetDescription(description));

        void OnForm(Action<WaitForm> action)
        {
            var shown = form;
            if (shown == null || shown.IsDisposed) return;
            Action run = () => { action(shown); shown.Refresh(); };
            if (shown.InvokeRequired) shown.BeginInvoke(run); else run();
        }

        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (Default != null && Default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened.");
                return;
            }
            new SplashScreenManager(parentForm, formType, useFadeIn, useFadeOut).ShowWaitForm();
        }

        public static void CloseForm() => CloseForm(false);
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (Default == null || !Default.IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form has already been closed.");
                return;
            }
            Default.CloseWaitForm();
        }

        /// <summary>Shows the suite's default wait form.</summary>
        public static void ShowDefaultWaitForm() => ShowForm(null, typeof(DefaultWaitForm), false, false, false);
        public static void CloseDefaultWaitForm() => CloseForm(false);

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseWaitForm();
            if (Default == this) Default = null;
            base.Dispose(disposing);
        }

        class DefaultWaitForm : WaitForm
        {
            public DefaultWaitForm()
            {
                Size = new System.Drawing.Size(240, 60);
                Controls.Add(new Label { Text = "Please Wait\nLoading ...", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter, BorderStyle = BorderStyle.FixedSingle });
            }
        }
    }
}
