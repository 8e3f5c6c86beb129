using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2
{
    /// <summary>
    /// Carries the progress messages of a long AuditaNET process (the SAT viewer sync, the IVA
    /// calculations) to the screen that started it, which listens on GralCallBack.
    /// </summary>
    public class CLS_BackgroundCallBack
    {
        public event EventHandler<CLS_BackgroundResponse> GralCallBack;

        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            GralCallBack?.Invoke(this, new CLS_BackgroundResponse(info));
        }
    }
}
