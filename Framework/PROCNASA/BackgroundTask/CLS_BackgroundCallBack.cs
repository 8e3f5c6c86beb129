namespace LORVAVEX.PROCNASA.BackgroundTask
{
    /// <summary>Carries messages from a worker to the screen that started it.</summary>
    public class CLS_BackgroundCallBack
    {
        public delegate void BackgroundEventHandler(CLS_BackgroundResponseInfo info);

        public event BackgroundEventHandler OnEvent;

        public void FireEvent(CLS_BackgroundResponseInfo info)
        {
            OnEvent?.Invoke(info);
        }
    }
}
