namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The groups of imported CFDI; the screens of the first commit only create it.</summary>
    public class CLS_GruposComprobantesBAL
    {
    }
}
