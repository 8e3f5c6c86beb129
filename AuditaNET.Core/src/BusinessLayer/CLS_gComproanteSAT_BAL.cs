using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The detail of the CFDI imported from the SAT (book gMaestraSAT).</summary>
    public class CLS_gComproanteSAT_BAL : CLS_gComprobanteBAL
    {
        protected override CLS_gMaestraBAL Maestra
        {
            get { return new CLS_gMaestraSAT_BAL(); }
        }
    }
}
