using System.Collections.Generic;
using LORVAVEX.MINETRA.CoreFoundation.Common.DataLayer;
using LORVAVEX.MINETRA.CoreFoundation.eBOOK.DataLayer;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer
{
    /// <summary>Writes to book gMaestraSAT.</summary>
    public class CLS_gMaestraSAT_DAL
    {
        /// <summary>Stores the record's status at the SAT and the date it was last checked.</summary>
        public void UpdateStatus(CLS_gMaestraInfo info)
        {
            Functions.UpdateinBook("gMaestraSAT", new List<CLS_FieldValues> { new CLS_FieldValues("EstatusSAT", info.EstatusSAT), new CLS_FieldValues("FechaUltSAT", info.FechaUltSAT) },
                null, info.ID, GLOBAL.CONFIG.SystemConnectionString);
        }
    }
}
