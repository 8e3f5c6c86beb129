using System.Collections.Generic;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP
{
    /// <summary>
    /// A manual reconciliation of an ERP payment with its SAT payment complement: forced
    /// (FORZADO) or taken back (ELIMINADO), why, what the payment showed before, and its invoices.
    /// Id is the payment's row on the screen.
    /// </summary>
    public class CLS_ConciliacionManualREP_Info
    {
        public int Id { get; set; }
        public string UUID { get; set; }
        public string Descripcion { get; set; }
        public string NoDocumentoPago { get; set; }
        public string MensajeAnterior { get; set; }
        public string ErrorAnterior { get; set; }
        public string Accion { get; set; }
        public IEnumerable<CLS_ConciliacionManualFacturasREP_Info> Detalles { get; set; }
    }
}
