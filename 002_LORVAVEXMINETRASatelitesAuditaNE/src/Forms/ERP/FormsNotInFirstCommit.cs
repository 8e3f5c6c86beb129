// Screens of AuditaNET's ERP module whose code the first commit does not hold, declared with only
// the members their callers use (README: "Not in the first commit").
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.ERP
{
    /// <summary>Configuración de la conciliación de pagos del ERP.</summary>
    public partial class xERP110010 : eBookGeneralRibbonForm
    {
    }

    /// <summary>Reporte de pagos del ERP contra el SAT.</summary>
    public partial class xERP130010 : eBookGeneralRibbonForm
    {
        public bool isAuto { get; set; }
        /// <summary>"C" customer payments, "P" supplier payments.</summary>
        public string Tipo { get; set; }
    }
}
