using LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>The payroll receipts among the CFDI imported from the SAT; the screens of the first commit only create it.</summary>
    public class CLS_ReciboSAT_BAL : CLS_ReciboBAL
    {
    }
}
