// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.Complementos
{
    public class CLS_RecepcionPagosBAL { public CLS_SubsetInfo GetOrCreateSubsetGenericPagosProveedoresClientes(int type, string origen) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
}
