using System;
using System.Threading;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2
{
    /// <summary>
    /// Carries the progress messages of a long AuditaNET process (the SAT viewer sync, the IVA
    /// calculations) to the screen that started it, which listens on GralCallBack. GralCallBack is
    /// raised on the thread that created the callback (the screen's), after the sender has gone on;
    /// a callback made where no screen runs raises it at once on the sender's thread.
    /// </summary>
    public class CLS_BackgroundCallBack
    {
        public event EventHandler<CLS_BackgroundResponse> GralCallBack;

        private readonly SynchronizationContext context = SynchronizationContext.Current;

        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            var response = new CLS_BackgroundResponse(info);
            if (context == null)
                GralCallBack?.Invoke(this, response);
            else
                context.Post(state => GralCallBack?.Invoke(this, response), null);
        }
    }
}
