namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Invoice headers and lines (held by the satellites' general settings).</summary>
    public class CLS_gComprobanteBAL
    {
    }
}
