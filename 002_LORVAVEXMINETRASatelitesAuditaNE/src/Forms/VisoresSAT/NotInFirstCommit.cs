// Screens of this namespace that AuditaNET's screens and option table open but whose code the
// first commit does not hold: blank forms with only the members their callers set or call.
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.VisoresSAT
{
    public class xANC130010 : eBookGeneralRibbonForm
    {
        public int EjercicioMinYear { get; set; }
    }
}
