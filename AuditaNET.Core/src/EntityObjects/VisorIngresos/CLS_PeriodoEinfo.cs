namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisorIngresos
{
    /// <summary>The counts and sums of one period (month) of the general viewer.</summary>
    public class CLS_PeriodoEinfo
    {
        public string namePeriodo { get; set; }
        public int cfdiVigentes { get; set; }
        public int cfdiCancelados { get; set; }
        public int cfdiTotal { get; set; }
        public decimal sumTotal { get; set; }
        public decimal sumSubTotal { get; set; }
        public decimal sumDescuento { get; set; }
        public decimal sumRetISR { get; set; }
        public decimal sumRetIVA { get; set; }
        public decimal sumRetIEPS { get; set; }
        public decimal sumRetTotal { get; set; }
        public decimal sumTrasIVA { get; set; }
        public decimal sumTrasIEPS { get; set; }
        public decimal sumTrasTotal { get; set; }
    }
}
