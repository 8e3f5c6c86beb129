// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Data;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer
{
    public class CLS_RegistroComprobantesDescargados_DAL
    {
        public DataTable GetReportResults(int sessionId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void DisposeTables(int sessionId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_gComprobanteSAT_DAL { public void insertaBitacora() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
}
