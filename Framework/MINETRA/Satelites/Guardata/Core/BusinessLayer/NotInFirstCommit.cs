// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    public class CLS_AdditionalComponentsBAL
    {
        public class eProduct { public CLS_SubsetInfo GetOrCreateDefaultSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
        public class eProductSupplier { public CLS_SubsetInfo GetOrCreateDefaultSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
        public class eProductTrabajador { public CLS_SubsetInfo GetOrCreateDefaultSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
        public class eTrabajador { public CLS_SubsetInfo GetOrCreateDefaultSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
    }
    public class CLS_IntegradorConfigBAL { public int GetId(string name) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
}
