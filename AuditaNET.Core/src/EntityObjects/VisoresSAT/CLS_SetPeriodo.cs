namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.VisoresSAT
{
    /// <summary>The counts and sums of one period (month) of a viewer answer.</summary>
    public class CLS_SetPeriodo
    {
        public string NombrePeriodo { get; set; }
        public int CFDICancelados { get; set; }
        public int CFDIVigentes { get; set; }
        public int CFDITotal { get; set; }
        public decimal? SumIngCobSinImp { get; set; }
        public decimal? SumImporPagSinImp { get; set; }
        public decimal? SumImportePagado { get; set; }
        public decimal? SumSubTotal { get; set; }
        public decimal? SumDescuento { get; set; }
        public decimal? SumSubTotalNeto { get; set; }
        public decimal? SumTotal { get; set; }
        public decimal? SumRetISR { get; set; }
        public decimal? SumRetIVA { get; set; }
        public decimal? SumRetIEPS { get; set; }
        public decimal? SumRetTotal { get; set; }
        public decimal? SumTrasBaseIVAPODEBI { get; set; }
        public decimal? SumTrasIVANoObjeto { get; set; }
        public decimal? SumTrasIVAExento { get; set; }
        public decimal? SumTrasIVATasaBase0 { get; set; }
        public decimal? SumTrasIVATasaBase08 { get; set; }
        public decimal? SumTrasIVATasaBase16 { get; set; }
        public decimal? SumTrasIVATasa08 { get; set; }
        public decimal? SumTrasIVATasa16 { get; set; }
        public decimal? SumTrasIVA { get; set; }
        public decimal? SumTrasIEPSBase { get; set; }
        public decimal? SumTrasIEPS { get; set; }
        public decimal? SumTrasTotal { get; set; }
    }
}
