using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The groups of the CFDI imported from the SAT; the screens of the first commit only create it.</summary>
    public class CLS_GruposComprobantesSAT_BAL : CLS_GruposComprobantesBAL
    {
    }
}
