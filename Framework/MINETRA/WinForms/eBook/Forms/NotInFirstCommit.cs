// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.WinForms.eBook.Forms
{
    public class xEBC110014 : eBookGeneralRibbonForm
    {
        public bool OnlyOneDocument { get; set; }
        public int BookId { get; set; }
        public int DocumentNumber { get; set; }
    }
    public class xEBC860010 : eBookGeneralRibbonForm { public CTRL_SeguimientoEmpresas CtrL_SeguimientoEmpresas1 { get; } = new CTRL_SeguimientoEmpresas(); }
    public class CTRL_SeguimientoEmpresas : UserControl { public int idConfigIntegrador { get; set; } }
    public class xEBR230013 : eBookGeneralRibbonForm
    {
        public List<CLS_ReportQuestionInfo> ReportQuestions { get; set; }
        public Hashtable GetAnswers() => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
}
