using System;
using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>The invoices of one viewer answer: its cut-off and generation dates and the sums by year.</summary>
    public class CLS_VisorFacturaInfo
    {
        public DateTime? FechaCorte { get; set; }
        public DateTime? FechaGeneracion { get; set; }
        public List<CLS_SetEjercicio> SetEjercicio { get; set; }
    }
}
