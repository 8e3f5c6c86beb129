namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>One regime of the extended RFC answer, by its SAT key (e.g. "601").</summary>
    public class CLS_RegimenAmpliadoInfo
    {
        public string ClaveRegimen { get; set; }
    }
}
