using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.mx.com.facturak.www
{
    /// <summary>The Facturak service's answer for one RFC against the SAT's Article 69 list.</summary>
    [Serializable]
    [System.Xml.Serialization.XmlType(Namespace = FacturakService.Namespace)]
    public class Articulo69response
    {
        public string RFC { get; set; }
        public string RazonSocial { get; set; }
        public string Tipo { get; set; }
        public string Message { get; set; }
        public string Persona { get; set; }
        public DateTime FechaInicial { get; set; }
        public DateTime FechaPublicacion { get; set; }
        public string Fha_Cambio_SAT { get; set; }
        public string Fha_Cambio_Doc { get; set; }
        public bool IsArticulo69 { get; set; }
    }
}
