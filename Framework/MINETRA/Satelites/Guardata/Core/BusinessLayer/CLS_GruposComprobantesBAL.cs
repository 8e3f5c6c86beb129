namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Groups of invoices (held by the satellites' general settings).</summary>
    public class CLS_GruposComprobantesBAL
    {
    }
}
