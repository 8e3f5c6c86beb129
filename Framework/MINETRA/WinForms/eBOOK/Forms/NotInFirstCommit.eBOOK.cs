// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.WinForms.eBOOK.Forms
{
    public class xEBC560013 : eBookGeneralRibbonForm { public xEBC560013(CLS_SubsetInfo subset) { } }
}
