// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Data;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.BusinessLayer
{
    public class CLS_FielTemporal_BAL
    {
        public bool IsFiel { get; set; }
        public bool IsCSD { get; set; }
        public short DiasAvisos { get; set; }
        public void CheckAndSendMail() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_Clientes_BAL
    {
        public CLS_SubsetInfo createDefaultSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_SubsetInfo getOrCreateProductClientSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_Proveedores_BAL { public CLS_SubsetInfo getOrCreateProductSupplierSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
    public class CLS_EmployeeSAT_BAL
    {
        public void GetOrCreateReportNominaXTrabajador(string rfc) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_SubsetInfo GetOrCreateDefaultSubsetNominaXTrabajador() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_ResultSATProcess_BAL
    {
        public CLS_SubsetInfo GetOrCreateDefaultSubset() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public CLS_ResultSATProcess_Info GetEntityObject(int id) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class CLS_FieldsImport_BAL { public void ImportarCSV() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
    public class CLS_SubsetDefault_BAL { public DataTable GetMergedTable(DataTable header, string headerField, DataTable detail, string detailField) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
}
