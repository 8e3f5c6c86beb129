// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Data;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP
{
    public class xERP100010 : eBookGeneralRibbonForm { }
    public class xERP120010 : eBookGeneralRibbonForm
    {
        public bool Multiempresa { get; set; }
        public bool SaveLog { get; set; }
        public bool SavePaymentsNotIssued { get; set; }
        public bool IsAutomatic { get; set; }
    }
    public class xERP120011 : eBookGeneralRibbonForm
    {
        public bool Multiempresa { get; set; }
        public bool SaveLog { get; set; }
        public bool SavePaymentsNotIssued { get; set; }
        public bool SaveResult { get; set; }
        public bool ConciliaProveedores { get; set; }
        public bool ConciliaClientes { get; set; }
        public bool IsAutomatic { get; set; }
    }
    public class xERP130011 : eBookGeneralRibbonForm
    {
        public string Tipo { get; set; }
        public bool AutoConciliacion { get; set; }
    }
    public class xERP210010 : eBookGeneralRibbonForm
    {
        public bool Multiempresa { get; set; }
        public void loadimport() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class xERP220010 : eBookGeneralRibbonForm { }
    public class xERP110010 : eBookGeneralRibbonForm { }
    public class xERP130010 : eBookGeneralRibbonForm
    {
        public bool isAuto { get; set; }
        /// <summary>"C" customer payments, "P" supplier payments.</summary>
        public string Tipo { get; set; }
    }
    public class xERP150010 : eBookGeneralRibbonForm
    {
        public string FInicio { get; set; }
        public string FFin { get; set; }
        public DataTable dtPagos { get; set; }
    }
    public class xERP170010 : eBookGeneralRibbonForm { public string BookNameToValidate { get; set; } }
    public class xERP180010 : eBookGeneralRibbonForm
    {
        public string Origen { get; set; }
        public string RFC { get; set; }
        public string NoDocumento { get; set; }
        public string FPago { get; set; }
        public bool AutoFind { get; set; }
    }
    public class xERP190010 : eBookGeneralRibbonForm { public string descripcion { get; set; } }
    public class xERP200010 : eBookGeneralRibbonForm { public DataSet dsGeneral { get; set; } }
}
