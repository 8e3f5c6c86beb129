// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System.Windows.Forms;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATProcess
{
    public class xANC100013 : eBookGeneralRibbonForm
    {
        public int AttemptLogin { get; set; }
        public string ErrorMessage { get; set; }
        public WebBrowser WebBrowserSAT { get; set; }
    }
    public class xANC210015 : eBookGeneralRibbonForm
    {
        public bool IsAuto { get; set; }
        public bool RetryProcess { get; set; }
    }
    public class xANC210016 : eBookGeneralRibbonForm { public bool RetryProcess { get; set; } }
    public class xANC240010 : eBookGeneralRibbonForm
    {
        public bool TestMode { get; set; }
        public bool SearchCancelledInProcess { get; set; }
        public bool IsAuto { get; set; }
        public bool showResult { get; set; }
        public int SolicitudId { get; set; }
    }
    public class xANC390010 : eBookGeneralRibbonForm { }
    public class xANC400010 : eBookGeneralRibbonForm { public bool IsAuto { get; set; } }
    public class xANC400011 : eBookGeneralRibbonForm { public bool IsAuto { get; set; } }
    public class xANC560010 : eBookGeneralRibbonForm { public bool IsAuto { get; set; } }
    public class xANC560110 : eBookGeneralRibbonForm { public bool IsAuto { get; set; } }
    public class xANC570010 : eBookGeneralRibbonForm { }
    public class xANC590010 : eBookGeneralRibbonForm
    {
        public bool IsAuto { get; set; }
        public string UUIDEmitidos { get; set; }
        public string UUIDRecibidos { get; set; }
    }
    public class xANC700010 : eBookGeneralRibbonForm { public int NumMesAtras { get; set; } }
    public class xANC710010 : eBookGeneralRibbonForm
    {
        public string Path { get; set; }
        public CLS_SolicitudInfo solicitud { get; set; }
        public bool AutoStart { get; set; }
    }
}
