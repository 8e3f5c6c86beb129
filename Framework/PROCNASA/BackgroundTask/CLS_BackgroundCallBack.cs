using System;
using System.Threading;

namespace LORVAVEX.PROCNASA.BackgroundTask
{
    /// <summary>
    /// Carries messages from a worker to the screen that started it. GralCallBack is raised on the
    /// thread that created the callback (the screen's), so its handlers may touch the controls.
    /// </summary>
    public class CLS_BackgroundCallBack
    {
        public delegate void BackgroundEventHandler(CLS_BackgroundResponseInfo info);

        public event BackgroundEventHandler OnEvent;

        public event EventHandler<CLS_BackgroundResponse> GralCallBack;

        private readonly SynchronizationContext Context = SynchronizationContext.Current;

        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            OnEvent?.Invoke(info);
            if (GralCallBack == null)
                return;
            if (Context == null || SynchronizationContext.Current == Context)
                GralCallBack(this, new CLS_BackgroundResponse(info));
            else
                Context.Send(_ => GralCallBack?.Invoke(this, new CLS_BackgroundResponse(info)), null);
        }

        /// <summary>Runs the work on its own background thread.</summary>
        public void RunMethod(Thread thread)
        {
            thread.IsBackground = true;
            thread.Start();
        }
    }
}
