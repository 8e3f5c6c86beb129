// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer.CatalogoSAT
{
    public class CLS_CodigoPostalBAL
    {
        public void UnzipCatalogo() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public bool FillBookWithBulk() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_MunicipioBAL
    {
        public void UnzipCatalogo() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public bool FillBookWithBulk() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_LocalidadBAL
    {
        public void UnzipCatalogo() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public bool FillBookWithBulk() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_EstadoBAL
    {
        public void UnzipCatalogo() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public bool FillBookWithBulk() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
