namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>One answer of the viewer (Bridge/ConsultaIngresoEgreso).</summary>
    public class CLS_VisoresSATEndpointInfo
    {
        public CLS_VisorDataInfo Data { get; set; }
    }
}
