namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The detail of Guardata's imported CFDI (book gMaestra).</summary>
    public class CLS_gComprobanteBAL : CLS_ComprobanteBAL
    {
    }
}
