using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.mx.com.facturak.www
{
    /// <summary>The Facturak service's answer for one RFC against the SAT's Article 69-B list.</summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = FacturakService.Namespace)]
    public class Articulo69Bresponse
    {
        public string RFC { get; set; }
        public string RazonSocial { get; set; }
        public string Tipo { get; set; }
        public string InfoSATpresunto { get; set; }
        public string InfoDOFpresunto { get; set; }
        public string InfoDesvirtuaron { get; set; }
        public string InfoDefinitivo { get; set; }
        public DateTime FechaSATpresunto { get; set; }
        public DateTime FechaDOFpresunto { get; set; }
        public DateTime FechaSATdesvirtuaron { get; set; }
        public DateTime FechaDOFdesvirtuaron { get; set; }
        public DateTime FechaSATdefinitivo { get; set; }
        public DateTime FechaDOFdefinitivo { get; set; }
        public string Fha_Cambio_SAT { get; set; }
        public string Fha_Cambio_Doc { get; set; }
        public bool IsArticulo69 { get; set; }
    }
}
