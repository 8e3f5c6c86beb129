// Classes of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// reaches but whose code the first commit does not hold: only the members the option table uses;
// a process throws "Proceso no implementado. (En desarrollo...)".
using System;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATWSProcess
{
    /// <summary>A request to the SAT's mass-download web service and what its import adds to the catalogues.</summary>
    public class CLS_SolicitudInfo
    {
        public int Id { get; set; }
        public DateTime FechaInicial { get; set; }
        public DateTime FechaFinal { get; set; }
        public string RFCSolicitante { get; set; }
        public string RFCEmisor { get; set; }
        public string RFCReceptor { get; set; }
        public string TipoSolicitud { get; set; }
        public bool Overwrite { get; set; }
        public bool KeepFiles { get; set; }
        public bool ImportClients { get; set; }
        public bool ImportEmployes { get; set; }
        public bool ImportEmployesProduct { get; set; }
        public bool ImportProducts { get; set; }
        public bool ImportSuplierProduct { get; set; }
        public bool ImportSuppliers { get; set; }
    }
}
