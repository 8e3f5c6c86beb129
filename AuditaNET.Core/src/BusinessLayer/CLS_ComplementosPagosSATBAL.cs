namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    /// <summary>
    /// The SAT payment complements. The bank-statement conversion (xANP100010) declares a field of
    /// this type and uses none of its members.
    /// </summary>
    public class CLS_ComplementosPagosSATBAL
    {
    }
}
