namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    public class CLS_VisorDataInfo
    {
        public CLS_VisorFacturaInfo Factura { get; set; }
    }
}
