namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>Payroll receipts (held by the satellites' general settings).</summary>
    public class CLS_ReciboBAL
    {
    }
}
