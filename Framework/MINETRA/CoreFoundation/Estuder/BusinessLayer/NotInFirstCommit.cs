// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer
{
    public class CLS_ProductInfo
    {
        public string ConnectionString { get; set; }
        public EntityObjects.CLS_ProductInfo GetEntityObject() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
