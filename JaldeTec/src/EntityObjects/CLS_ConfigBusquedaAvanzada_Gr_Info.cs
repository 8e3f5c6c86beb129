namespace LORVAVEX.MINETRA.Satelites.JaldeTec.EntityObjects
{
    /// <summary>An RFC of the catalogue ConfigBusquedaAvanzada_Gr and its company name; Id is its NUM_DOC, 0 for a new one.</summary>
    public class CLS_ConfigBusquedaAvanzada_Gr_Info
    {
        public int Id { get; set; }
        public string RFC { get; set; }
        public string RAZONSOCIAL { get; set; }
    }
}
