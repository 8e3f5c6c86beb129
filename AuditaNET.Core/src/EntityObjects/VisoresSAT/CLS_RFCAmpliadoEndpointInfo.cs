using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>The viewer's extended RFC answer (Session/RFCAmpliado): the taxpayer's regimes.</summary>
    public class CLS_RFCAmpliadoEndpointInfo
    {
        public List<CLS_RegimenAmpliadoInfo> Regimenes { get; set; }
    }
}
