// Stands in for the CFDI serializer library CFDlibSerializer (its CFDI 3.3 entities), which is not
// served as a package. Only the related-CFDI nodes the loader reads are declared; XmlSerializer
// reads a real CFDI 3.3 document (namespace http://www.sat.gob.mx/cfd/3) into them.
using System.Xml.Serialization;

namespace CFDlibSerializer.Entities.Cfd33
{
    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    [XmlRoot(Namespace = Comprobante.Namespace, IsNullable = false)]
    public class Comprobante
    {
        public const string Namespace = "http://www.sat.gob.mx/cfd/3";

        public ComprobanteCfdiRelacionados CfdiRelacionados { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteCfdiRelacionados
    {
        [XmlElement("CfdiRelacionado")]
        public ComprobanteCfdiRelacionadosCfdiRelacionado[] CfdiRelacionado { get; set; }
        [XmlAttribute] public string TipoRelacion { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteCfdiRelacionadosCfdiRelacionado
    {
        [XmlAttribute] public string UUID { get; set; }
    }
}
