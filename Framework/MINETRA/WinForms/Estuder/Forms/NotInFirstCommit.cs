// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System.Collections.Generic;
using LORVAVEX.MINETRA.CoreFoundation.CHK_NET.EntityObjects;

namespace LORVAVEX.MINETRA.WinForms.Estuder.Forms
{
    public class xESP110011 : eBookGeneralRibbonForm
    {
        public List<CLS_ProjectInfo> Projects { get; set; }
        public CLS_ProjectInfo SelectedProject { get; set; }
    }
}
