namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms
{
    /// <summary>AuditaNET's wait form: the satellites' wait form.</summary>
    public class WaitForm1 : LORVAVEX.MINETRA.WinForms.WaitForm1
    {
    }
}
