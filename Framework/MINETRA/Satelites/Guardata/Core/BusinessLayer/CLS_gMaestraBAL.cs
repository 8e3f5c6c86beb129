namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The invoice master gMaestra (held by the satellites' general settings).</summary>
    public class CLS_gMaestraBAL
    {
    }
}
