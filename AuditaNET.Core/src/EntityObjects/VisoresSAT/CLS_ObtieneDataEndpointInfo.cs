using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>The viewer's rules (Bridge/ObtieneData): by regime, payment method and PODEBI mark.</summary>
    public class CLS_ObtieneDataEndpointInfo
    {
        public List<CLS_RuleRegimenes> Regimenes { get; set; }
        public List<CLS_RuleMetodosPago> MetodosPago { get; set; }
        public List<CLS_RuleMarcasPODEBI> MarcasPODEBI { get; set; }
    }
}
