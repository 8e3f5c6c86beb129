namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>A regime rule of the viewer's older answer (Bridge/ObtieneRegimenes), with the taxpayer's regime.</summary>
    public class CLS_ObtieneRegimenesEndpointInfo
    {
        public string Id { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
        public int Ejercicio { get; set; }
        public string IngresoEgreso { get; set; }
        public string FasePrecarga { get; set; }
        public string RegimenIDC { get; set; }
    }
}
