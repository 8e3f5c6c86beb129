namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects
{
    /// <summary>The detail of an imported CFDI that its printed form needs.</summary>
    public class CLS_gComprobanteInfo
    {
        public int ID { get; set; }
        /// <summary>The issuer's digital seal (attribute Sello of the Comprobante).</summary>
        public string SelloCFD { get; set; }
    }
}
