namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Groupings of invoices (held by the satellites' general settings).</summary>
    public class CLS_AgrupacionesBAL
    {
    }
}
