namespace LORVAVEX.MINETRA.WinForms.Common
{
    /// <summary>Selection of a grid's rows by its own check box column; the screens only declare it.</summary>
    public class GridCheckBoxRowSelector
    {
    }
}
