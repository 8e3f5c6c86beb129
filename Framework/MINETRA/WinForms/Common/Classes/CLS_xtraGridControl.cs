namespace LORVAVEX.MINETRA.WinForms.Common.Classes
{
    /// <summary>Keeps a grid's layout; the screens of the first commit only create it.</summary>
    public class CLS_xtraGridControl
    {
    }
}
