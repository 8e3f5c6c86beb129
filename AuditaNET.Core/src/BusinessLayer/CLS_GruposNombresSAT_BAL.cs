using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The names of the groups of the CFDI imported from the SAT; the screens of the first commit only create it.</summary>
    public class CLS_GruposNombresSAT_BAL : CLS_GruposNombresBAL
    {
    }
}
