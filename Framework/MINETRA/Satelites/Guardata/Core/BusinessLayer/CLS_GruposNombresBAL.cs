namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Names of the invoice groups (held by the satellites' general settings).</summary>
    public class CLS_GruposNombresBAL
    {
    }
}
