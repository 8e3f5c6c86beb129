using System;
using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP
{
    /// <summary>
    /// How ERP payments are checked against the SAT: the amount difference that is tolerated, the
    /// date from which payment complements are required, and the day ranges of the notice templates.
    /// </summary>
    public class CLS_ConfigERPInfo
    {
        public int Id { get; set; }
        public decimal DiferenciaCantidades { get; set; }
        public DateTime FechaEntradaVigor { get; set; }
        public List<CLS_ConfigERPPlantillaInfo> Plantillas { get; set; } = new List<CLS_ConfigERPPlantillaInfo>();
    }

    /// <summary>A notice template applies from DiasMinimo to DiasMaximo days after the payment (0: no limit).</summary>
    public class CLS_ConfigERPPlantillaInfo
    {
        public string Nombre { get; set; }
        public int DiasMinimo { get; set; }
        public int DiasMaximo { get; set; }
    }
}
