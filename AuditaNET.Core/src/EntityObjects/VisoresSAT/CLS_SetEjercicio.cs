using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    public class CLS_SetEjercicio
    {
        public List<CLS_SetTipoComprobantes> SetTipoComprobantes { get; set; }
    }
}
