using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisorIngresos
{
    /// <summary>One year of the general viewer with its periods.</summary>
    public class CLS_EjercicioEinfo
    {
        public string ejercicio { get; set; }
        public List<CLS_PeriodoEinfo> setPeriodo { get; set; }
    }
}
