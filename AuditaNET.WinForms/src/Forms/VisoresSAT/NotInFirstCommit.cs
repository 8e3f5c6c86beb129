// Screens of this namespace that AuditaNET's screens and option table open but whose code the
// first commit does not hold: blank forms with only the members their callers set or call.
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.VisoresSAT
{
    public class xANC130010 : eBookGeneralRibbonForm
    {
        public int EjercicioMinYear { get; set; }
    }
    public class xANC140010 : eBookGeneralRibbonForm
    {
        public CLS_VisoresSATDataInfo.TipoVisorEnum TipoVisor { get; set; }
        public int Ejercicio { get; set; }
        public CLS_VisoresSATDataInfo.FacturaDireccionEnum FacturaDireccion { get; set; }
        public CLS_VisoresSATDataInfo.CFDITipoEnum CFDITipo { get; set; }
        public string Regimen { get; set; }
    }
}
