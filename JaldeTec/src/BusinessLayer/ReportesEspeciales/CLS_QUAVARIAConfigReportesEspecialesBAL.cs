using System;
using JaldeTec.DataLayer.ReportesEspeciales;
using JaldeTec.EntityObjects.ReportesEspeciales;

namespace JaldeTec.BusinessLayer.ReportesEspeciales
{
    public class CLS_QUAVARIAConfigReportesEspecialesBAL
    {
        public CLS_QUAVARIAConfigReportesEspecialesInfo GetEntityObject(Int32 Id)
        {
            return new CLS_QUAVARIAConfigReportesEspecialesDAL().GetEntityObject(Id);
        }
    }
}
