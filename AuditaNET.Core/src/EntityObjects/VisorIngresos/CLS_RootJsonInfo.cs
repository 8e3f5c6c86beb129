using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisorIngresos
{
    /// <summary>The answer of the general income viewer (Bridge/ConsultaIngreso).</summary>
    public class CLS_RootJsonInfo
    {
        public List<CLS_IngresoEinfo> ingresos { get; set; }
    }
}
