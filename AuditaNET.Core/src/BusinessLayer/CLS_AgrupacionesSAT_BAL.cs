using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The groupings of the CFDI imported from the SAT, book AgrupacionesSAT.</summary>
    public class CLS_AgrupacionesSAT_BAL : CLS_AgrupacionesBAL
    {
        protected override string BookName
        {
            get { return "AgrupacionesSAT"; }
        }
    }
}
