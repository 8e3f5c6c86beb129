namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>A regime rule of the viewer: which regime (Id, Valor) may be queried for a year and for income or expenses, with which payment method and PODEBI mark.</summary>
    public class CLS_RuleRegimenes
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
