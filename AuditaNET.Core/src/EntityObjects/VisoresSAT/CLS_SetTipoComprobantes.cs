using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    public class CLS_SetTipoComprobantes
    {
        public List<CLS_SetValores> SetValores { get; set; }
    }
}
