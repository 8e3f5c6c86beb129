using System;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects
{
    /// <summary>One imported CFDI of a master book (gMaestra, or gMaestraSAT for AuditaNET).</summary>
    public class CLS_gMaestraInfo
    {
        public int ID { get; set; }
        public string uuid { get; set; }
        public string Serie { get; set; }
        public string Folio { get; set; }
        public DateTime FechaFacturacion { get; set; }
        public DateTime FechaTimbrado { get; set; }
        public string TipoComprobante { get; set; }
        public string Origen { get; set; }
        public string RFCEmisor { get; set; }
        public string RazonSocialEmisor { get; set; }
        public string RFCReceptor { get; set; }
        public string RazonSocialReceptor { get; set; }
        public string Moneda { get; set; }
        public double TipoDeCambio { get; set; }
        public double Subtotal { get; set; }
        public double Descuento { get; set; }
        public double Total { get; set; }
        public bool Cancelado { get; set; }
        public bool IsValid { get; set; }
        public string Informacion { get; set; }
        public string XML { get; set; }
        public string VersionCFDI { get; set; }
        /// <summary>The CFDI version as the lookups by UUID give it.</summary>
        public object Version { get; set; }
        public string EstatusSAT { get; set; }
        public string FechaIniSAT { get; set; }
        public string FechaUltSAT { get; set; }
        public int IdPDF { get; set; }
        public int AgrupacionID { get; set; }
        public string PeriodicidadPago { get; set; }
        public string TipoNomina { get; set; }
        /// <summary>True once the amounts were turned into pesos.</summary>
        public bool SeConvirtioMXN { get; set; }

        /// <summary>The columns of the book's header table that hold each field.</summary>
        public class FieldNames
        {
            public string ID = "NUM_DOC";
            public string UUID, Serie, Folio, FechaFacturacion, FechaTimbrado, TipoComprobante, Origen, RFCEmisor, RazonSocialEmisor,
                RFCReceptor, RazonSocialReceptor, Moneda, TipoCambio, Subtotal, Descuento, Total, Cancelado, IsValid, Informacion, XML,
                Version, Estatus, FechaIni, FechaUlt, IdPDF, AgrupacionID, PeriodicidadPago, TipoNomina;

            public FieldNames()
                : this(string.Empty)
            {
            }

            /// <summary>Each column is the field's name followed by the suffix.</summary>
            protected FieldNames(string suffix)
            {
                UUID = "UUID" + suffix; Serie = "Serie" + suffix; Folio = "Folio" + suffix;
                FechaFacturacion = "FechaFacturacion" + suffix; FechaTimbrado = "FechaTimbrado" + suffix;
                TipoComprobante = "TipoComprobante" + suffix; Origen = "Origen" + suffix;
                RFCEmisor = "RFCEmisor" + suffix; RazonSocialEmisor = "RazonSocialEmisor" + suffix;
                RFCReceptor = "RFCReceptor" + suffix; RazonSocialReceptor = "RazonSocialReceptor" + suffix;
                Moneda = "Moneda" + suffix; TipoCambio = "TipoCambio" + suffix; Subtotal = "Subtotal" + suffix;
                Descuento = "Descuento" + suffix; Total = "Total" + suffix; Cancelado = "Cancelado" + suffix;
                IsValid = "IsValid" + suffix; Informacion = "Informacion" + suffix; XML = "XML" + suffix;
                Version = "Version" + suffix; Estatus = "Estatus" + suffix; FechaIni = "FechaIni" + suffix;
                FechaUlt = "FechaUlt" + suffix; IdPDF = "IdPDF" + suffix; AgrupacionID = "AgrupacionID" + suffix;
                PeriodicidadPago = "PeriodicidadPago" + suffix; TipoNomina = "TipoNomina" + suffix;
            }
        }
    }
}
