// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.ReportForms
{
    public class xANR110014 : eBookGeneralRibbonForm { }
    public class xANR110015 : eBookGeneralRibbonForm
    {
        public string StringConnection { get; set; }
        public bool sendMailAuto { get; set; }
        public int NumeroDias { get; set; }
    }
    public class xANR110016 : eBookGeneralRibbonForm { }
    public class xANR110114 : eBookGeneralRibbonForm { }
    public class xANR110115 : eBookGeneralRibbonForm { }
    public class xANR110214 : eBookGeneralRibbonForm { }
    public class xANR110314 : eBookGeneralRibbonForm { }
    public class xANR190010 : eBookGeneralRibbonForm
    {
        public enum TypeCFDI { Facturas, ComplementosDePago }
        public TypeCFDI TypeData { get; set; }
        public bool Multiempresa { get; set; }
    }
}
