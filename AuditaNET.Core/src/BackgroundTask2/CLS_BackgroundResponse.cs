using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2
{
    /// <summary>The event arguments of CLS_BackgroundCallBack.GralCallBack: the message fired.</summary>
    public class CLS_BackgroundResponse : EventArgs
    {
        public CLS_BackgroundResponseInfo Response { get; }

        public CLS_BackgroundResponse(CLS_BackgroundResponseInfo response)
        {
            Response = response;
        }
    }
}
