using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraSplashScreen;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.PROCNASA.Controls
{
    /// <summary>
    /// The wait form a screen shows over itself while it works: a caption over a description.
    /// Callable from any thread; the calls run on the screen's thread.
    /// </summary>
    public class CTRL_LoadingSplash
    {
        public enum eLoadingType { Default, eSimple, CenterScreen, Normal, Panel2x2, Wait_Detailed }

        private readonly Form Owner;
        private readonly SplashScreenManager Manager;
        private string Caption = "Por favor espere";
        private string Description = "Cargando ...";

        public CTRL_LoadingSplash(Form owner) : this(owner, eLoadingType.Default) { }

        public CTRL_LoadingSplash(Form owner, eLoadingType loadingType) : this(owner, loadingType, HorzAlignment.Default) { }

        public CTRL_LoadingSplash(Form owner, eLoadingType loadingType, HorzAlignment alignment)
        {
            Owner = owner;
            Manager = new SplashScreenManager(loadingType == eLoadingType.CenterScreen ? null : owner, typeof(WaitForm1), false, false);
        }

        public void Show()
        {
            OnOwner(() =>
            {
                Manager.ShowWaitForm();
                Manager.SetWaitFormCaption(Caption);
                Manager.SetWaitFormDescription(Description);
            });
        }

        public void Show(string caption, string description)
        {
            Caption = caption;
            Description = description;
            Show();
        }

        public void Hide()
        {
            OnOwner(Manager.CloseWaitForm);
        }

        public void SetCaption(string caption)
        {
            Caption = caption;
            OnOwner(() => Manager.SetWaitFormCaption(caption));
        }

        public void SetDescription(string description)
        {
            Description = description;
            OnOwner(() => Manager.SetWaitFormDescription(description));
        }

        private void OnOwner(Action action)
        {
            if (Owner != null && Owner.IsHandleCreated && Owner.InvokeRequired)
                Owner.BeginInvoke(action);
            else
                action();
        }
    }
}
