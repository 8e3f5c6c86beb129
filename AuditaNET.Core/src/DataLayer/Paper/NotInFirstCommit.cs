// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Paper
{
    public class CLS_Paper_DAL
    {
        public void FnCorregirDuplicidadDocRel() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void CorregirDocumentosRelacionados(int yyyy, int mm) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
