// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook
{
    public class CLS_SESS_VARS
    {
        public CLS_SESS_VARS(string sessionId) { }
        public string getVar(string name, ref bool error) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
