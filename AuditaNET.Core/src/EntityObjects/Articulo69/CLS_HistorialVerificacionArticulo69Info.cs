namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.Articulo69
{
    /// <summary>A verification of the lists; the screen creates one and sets none of its members.</summary>
    public class CLS_HistorialVerificacionArticulo69Info
    {
    }
}
