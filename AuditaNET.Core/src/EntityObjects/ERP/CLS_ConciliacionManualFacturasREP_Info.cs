namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP
{
    /// <summary>An invoice of a manually reconciled payment, with the message and errors it now shows.</summary>
    public class CLS_ConciliacionManualFacturasREP_Info
    {
        public string FacturaUUID { get; set; }
        public string Mensajes { get; set; }
        public string Errores { get; set; }
    }
}
