using System;
using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisorIngresos
{
    /// <summary>One entry of the general viewer: its cut-off date and its years.</summary>
    public class CLS_IngresoEinfo
    {
        public DateTime fechaCorte { get; set; }
        public List<CLS_EjercicioEinfo> setEjercicio { get; set; }
    }
}
