// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATProcess
{
    public class CLS_SATProcess_Info
    {
        public DateTime InitialDate { get; set; }
        public DateTime FinalDate { get; set; }
        public bool SaveInvoice { get; set; }
        public bool SaveReceived { get; set; }
        public bool Overwrite { get; set; }
        public bool KeepFiles { get; set; }
        public string Complement { get; set; }
        public string CFDIStatus { get; set; }
        public int RetryImport { get; set; }
        public int RetryImportReceived { get; set; }
    }
}
