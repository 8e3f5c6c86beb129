using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    public class CLS_SetValores
    {
        public List<CLS_SetPeriodo> SetPeriodo { get; set; }
    }
}
