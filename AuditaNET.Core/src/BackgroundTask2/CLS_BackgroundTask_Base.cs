namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BackgroundTask2
{
    /// <summary>
    /// Base of AuditaNET's background processes, which report through a CLS_BackgroundCallBack.
    /// The processes of the first commit declare none of its members.
    /// </summary>
    public abstract class CLS_BackgroundTask_Base
    {
    }
}
