using System;
using System.Threading;

namespace LORVAVEX.PROCNASA.BackgroundTask
{
    /// <summary>
    /// Carries messages from a worker to the screen that started it. GralCallBack is raised on the
    /// thread that created the callback (the screen's), after the sender has gone on; a callback made
    /// where no screen runs raises it at once on the sender's thread.
    /// </summary>
    public class CLS_BackgroundCallBack
    {
        public delegate void BackgroundEventHandler(CLS_BackgroundResponseInfo info);

        public event BackgroundEventHandler OnEvent;

        public event EventHandler<CLS_BackgroundResponse> GralCallBack;

        private readonly SynchronizationContext context = SynchronizationContext.Current;

        /// <summary>The worker last started by RunMethod.</summary>
        public Thread ThreadToRun { get; private set; }

        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            OnEvent?.Invoke(info);
            var response = new CLS_BackgroundResponse(info);
            if (context == null)
                GralCallBack?.Invoke(this, response);
            else
                context.Post(state => GralCallBack?.Invoke(this, response), null);
        }

        /// <summary>Starts the worker in the background and keeps it in ThreadToRun.</summary>
        public void RunMethod(Thread thread)
        {
            ThreadToRun = thread;
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>Stops the worker started by RunMethod, if it still runs.</summary>
        public void CancelTask()
        {
            if (ThreadToRun != null && ThreadToRun.IsAlive)
                ThreadToRun.Abort();
        }
    }
}
