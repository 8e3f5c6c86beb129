namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects
{
    /// <summary>AuditaNET's general settings.</summary>
    public class CLS_GeneralConfig_Info
    {
        public string IDProyEspirit { get; set; }
        /// <summary>How exported files are named, e.g. "{RFCEmisor}_{Serie}{Folio}"; empty for the UUID.</summary>
        public string FormatOutputName { get; set; }
        public bool ImportarEspirit { get; set; }
        public bool MostrarImpuestos { get; set; }
        public bool MostrarImpuestosDet { get; set; }
        public bool MostrarImpuestosSum { get; set; }
        public int TipoMigracion { get; set; }
        /// <summary>Whether the summary of a SAT download is shown when it ends.</summary>
        public bool VisualizarResumen { get; set; }
        /// <summary>Whether the SAT log is cleaned of the records older than DiasAntiguedad days.</summary>
        public bool LimpiarBitacora { get; set; }
        public int DiasAntiguedad { get; set; }
        /// <summary>The folder of the XML files whose import failed.</summary>
        public string ImportErrorPath { get; set; }
        /// <summary>What an XML import adds to the catalogues by default (clients, suppliers, their products, employees).</summary>
        public bool AutoImmportClient { get; set; }
        public bool AutoImmportSupplier { get; set; }
        public bool AutoImportSupplierProduct { get; set; }
        public bool AutoImmportProduct { get; set; }
        public bool AutoImmportTrabajador { get; set; }
        public bool AutoImportTrabajadorProduct { get; set; }
    }
}
