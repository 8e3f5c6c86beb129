using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects
{
    /// <summary>The columns of book gMaestraSAT: each field's name followed by "SAT" (UUIDSAT, TotalSAT…).</summary>
    public class CLS_gMaestraSATFieldNames : CLS_gMaestraInfo.FieldNames
    {
        public CLS_gMaestraSATFieldNames()
            : base("SAT")
        {
        }
    }
}
