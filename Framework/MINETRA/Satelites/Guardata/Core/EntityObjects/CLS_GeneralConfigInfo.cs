namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects
{
    /// <summary>Guardata's general settings.</summary>
    public class CLS_GeneralConfigInfo
    {
        public string IDProyEspirit { get; set; }
        /// <summary>How exported files are named, e.g. "{RFCEmisor}_{Serie}{Folio}"; empty for the UUID.</summary>
        public string ExportNameFormat { get; set; }
        public bool ImportarEspirit { get; set; }
        public bool MostrarImpuestos { get; set; }
        public bool MostrarImpuestosDet { get; set; }
        public bool MostrarImpuestosSum { get; set; }
        public int TipoMigracion { get; set; }
    }
}
