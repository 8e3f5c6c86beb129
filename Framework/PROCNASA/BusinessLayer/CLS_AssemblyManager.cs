using System;

namespace LORVAVEX.PROCNASA.BusinessLayer
{
    /// <summary>
    /// Progress reporting of a job that a host runs: the job sends FeedBackInfo through FeedBack and
    /// the host, subscribed to FeedBackReceived, shows it.
    /// </summary>
    public class CLS_AssemblyManager
    {
        public class FeedBackInfo
        {
            public string Caption { get; set; }
            public string Description { get; set; }
        }

        public class FeedBack
        {
            public event EventHandler<FeedBackInfo> FeedBackReceived;

            public void SendFeedBack(FeedBackInfo info)
            {
                FeedBackReceived?.Invoke(this, info);
            }
        }
    }
}
