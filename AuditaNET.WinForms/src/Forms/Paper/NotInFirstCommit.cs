// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Paper
{
    public class xANP100010 : eBookGeneralRibbonForm { public bool InicioAutomatico { get; set; } }
    public class xANP100011 : eBookGeneralRibbonForm { }
    public class xANP100012 : eBookGeneralRibbonForm { }
    public class xANP100013 : eBookGeneralRibbonForm { }
    public class xANP100014 : eBookGeneralRibbonForm { public bool InicioAutomatico { get; set; } }
    public class xANP100015 : eBookGeneralRibbonForm { }
    public class xANP100016 : eBookGeneralRibbonForm { }
    public class xANP100018 : eBookGeneralRibbonForm { }
    public class xANP100019 : eBookGeneralRibbonForm { }
    public class xANP100022 : eBookGeneralRibbonForm { }
    public class xANP100024 : eBookGeneralRibbonForm { }
    public class xANP100026 : eBookGeneralRibbonForm { }
    public class xANP100030 : eBookGeneralRibbonForm { }
    public class xANP100032 : eBookGeneralRibbonForm { }
    public class xANP100034 : eBookGeneralRibbonForm { }
    public class xANP100036 : eBookGeneralRibbonForm { }
    public class xANP100038 : eBookGeneralRibbonForm { }
}
