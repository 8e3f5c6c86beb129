// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System.Data;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks
{
    public class CLS_OLAPCubeInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    public class CLS_AlertasConfigInfo
    {
        public int Id { get; set; }
        public string Titulo { get; set; }
        public string Valor { get; set; }
        public string Instrucciones { get; set; }
        public int IdProceso { get; set; }
        public int Activo { get; set; }
    }
}
