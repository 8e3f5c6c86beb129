// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Collections;

namespace LORVAVEX.MINETRA.WinForms.eBOOK
{
    public class CLS_DashboardReal
    {
        public string connectionString { get; set; }
        public void PerformDashboard(int dashboardId, ArrayList values) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
