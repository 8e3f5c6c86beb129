// Stands in for the CFDI serializer library CFDlibSerializer (its CFDI 4.0 entities), which is not
// served as a package. Only the nodes and attributes the loader reads are declared; XmlSerializer
// reads a real CFDI 4.0 document (namespace http://www.sat.gob.mx/cfd/4) into them and skips the
// rest. Attribute values are kept as the document writes them.
using System.Xml;
using System.Xml.Serialization;

namespace CFDlibSerializer.Entities.Cfd40
{
    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    [XmlRoot(Namespace = Comprobante.Namespace, IsNullable = false)]
    public class Comprobante
    {
        public const string Namespace = "http://www.sat.gob.mx/cfd/4";

        [XmlElement("CfdiRelacionados")]
        public ComprobanteCfdiRelacionados[] CfdiRelacionados { get; set; }
        public ComprobanteEmisor Emisor { get; set; }
        public ComprobanteReceptor Receptor { get; set; }
        [XmlArrayItem("Concepto", IsNullable = false)]
        public ComprobanteConcepto[] Conceptos { get; set; }
        public ComprobanteImpuestos Impuestos { get; set; }
        public ComprobanteComplemento Complemento { get; set; }

        [XmlAttribute] public string Version { get; set; }
        [XmlAttribute] public string Serie { get; set; }
        [XmlAttribute] public string Folio { get; set; }
        [XmlAttribute] public string Fecha { get; set; }
        [XmlAttribute] public string FormaPago { get; set; }
        [XmlAttribute] public string CondicionesDePago { get; set; }
        [XmlAttribute] public string SubTotal { get; set; }
        [XmlAttribute] public string Descuento { get; set; }
        [XmlAttribute] public string Moneda { get; set; }
        [XmlAttribute] public string TipoCambio { get; set; }
        [XmlAttribute] public string Total { get; set; }
        [XmlAttribute] public string TipoDeComprobante { get; set; }
        [XmlAttribute] public string Exportacion { get; set; }
        [XmlAttribute] public string MetodoPago { get; set; }
        [XmlAttribute] public string LugarExpedicion { get; set; }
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

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteEmisor
    {
        [XmlAttribute] public string Rfc { get; set; }
        [XmlAttribute] public string Nombre { get; set; }
        [XmlAttribute] public string RegimenFiscal { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteReceptor
    {
        [XmlAttribute] public string Rfc { get; set; }
        [XmlAttribute] public string Nombre { get; set; }
        [XmlAttribute] public string DomicilioFiscalReceptor { get; set; }
        [XmlAttribute] public string RegimenFiscalReceptor { get; set; }
        [XmlAttribute] public string UsoCFDI { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteConcepto
    {
        public ComprobanteConceptoACuentaTerceros ACuentaTerceros { get; set; }

        [XmlAttribute] public string ClaveProdServ { get; set; }
        [XmlAttribute] public string NoIdentificacion { get; set; }
        [XmlAttribute] public string Cantidad { get; set; }
        [XmlAttribute] public string ClaveUnidad { get; set; }
        [XmlAttribute] public string Unidad { get; set; }
        [XmlAttribute] public string Descripcion { get; set; }
        [XmlAttribute] public string ValorUnitario { get; set; }
        [XmlAttribute] public string Importe { get; set; }
        [XmlAttribute] public string Descuento { get; set; }
        [XmlAttribute] public string ObjetoImp { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteConceptoACuentaTerceros
    {
        [XmlAttribute] public string RfcACuentaTerceros { get; set; }
        [XmlAttribute] public string NombreACuentaTerceros { get; set; }
        [XmlAttribute] public string RegimenFiscalACuentaTerceros { get; set; }
        [XmlAttribute] public string DomicilioFiscalACuentaTerceros { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteImpuestos
    {
        [XmlArrayItem("Retencion", IsNullable = false)]
        public ComprobanteImpuestosRetencion[] Retenciones { get; set; }
        [XmlArrayItem("Traslado", IsNullable = false)]
        public ComprobanteImpuestosTraslado[] Traslados { get; set; }

        [XmlAttribute] public string TotalImpuestosRetenidos { get; set; }
        [XmlAttribute] public string TotalImpuestosTrasladados { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteImpuestosRetencion
    {
        [XmlAttribute] public string Impuesto { get; set; }
        [XmlAttribute] public string Importe { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteImpuestosTraslado
    {
        [XmlAttribute] public string Base { get; set; }
        [XmlAttribute] public string Impuesto { get; set; }
        [XmlAttribute] public string TipoFactor { get; set; }
        [XmlAttribute] public string TasaOCuota { get; set; }
        [XmlAttribute] public string Importe { get; set; }
    }

    /// <summary>The complements (timbre, pagos, nómina, impuestos locales…) as raw elements.</summary>
    [XmlType(AnonymousType = true, Namespace = Comprobante.Namespace)]
    public class ComprobanteComplemento
    {
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }
}
