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
    }
}
