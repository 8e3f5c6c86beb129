using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.Articulo69
{
    /// <summary>One change of the investigation status of a listed RFC, with the user's comment.</summary>
    public class CLS_HistorialEstatusInvestigacionArticulo69Info
    {
        public string RFC { get; set; }
        public string Estatus { get; set; }
        public string Tipo { get; set; }
        public string Comentarios { get; set; }
        public DateTime FechaModificacionEstatus { get; set; }
        public string Origen { get; set; }
    }
}
