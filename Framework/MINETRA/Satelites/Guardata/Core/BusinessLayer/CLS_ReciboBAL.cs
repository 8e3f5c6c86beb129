namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The payroll receipts among the imported CFDI; the screens of the first commit only create it.</summary>
    public class CLS_ReciboBAL
    {
    }
}
