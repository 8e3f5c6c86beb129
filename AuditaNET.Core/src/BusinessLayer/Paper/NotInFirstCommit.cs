// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer.Paper
{
    public class ChkPaper
    {
        public DataTable ProgressTable { get; } = new DataTable();
        public int ExecuteAssemblyBookStructure() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_Bitacora_UpdateAndExclude_PaperBAL
    {
        public CLS_SubsetInfo GetSubsetBitacoraModificaciones() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_SubsetInfo GetSubsetBitacoraExclusiones() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_SubsetInfo GetSubsetProveedoresPaper() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_SubsetInfo GetSubsetContactosPaper() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
