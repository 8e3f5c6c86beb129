namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>A PODEBI-mark rule of the viewer, with the same fields as a regime rule.</summary>
    public class CLS_RuleMarcasPODEBI
    {
        public string Id { get; set; }
        public string Valor { get; set; }
        public bool Activo { get; set; }
        public int Ejercicio { get; set; }
        /// <summary>"I" income (issued invoices) or "E" expenses (received invoices).</summary>
        public string IngresoEgreso { get; set; }
        public string FasePrecarga { get; set; }
        public string MetodoPago { get; set; }
        public string MarcaPODEBI { get; set; }
    }
}
