// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Utilerias
{
    public class xANU100011 : eBookGeneralRibbonForm { }
    public class xANU200010 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANU210010 : eBookGeneralRibbonForm { }
    public class xANU210011 : eBookGeneralRibbonForm { }
    public class xANU230010 : eBookGeneralRibbonForm { }
    public class xANU250010 : eBookGeneralRibbonForm { }
}
