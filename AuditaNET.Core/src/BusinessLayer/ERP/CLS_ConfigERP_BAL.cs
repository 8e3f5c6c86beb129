using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.ERP;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.ERP
{
    public class CLS_ConfigERP_BAL
    {
        private readonly CLS_ConfigERP_DAL ConfigERP_DAL = new CLS_ConfigERP_DAL();

        public CLS_ConfigERPInfo GetEntityObjectTopOne()
        {
            return ConfigERP_DAL.GetEntityObjectTopOne();
        }
    }
}
