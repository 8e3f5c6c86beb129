// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Collections.Generic;
using System.Data;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.SATWSProcess
{
    public class xANC340010 : eBookGeneralRibbonForm
    {
        public bool IsAuto { get; set; }
        public List<string> ParameterList { get; set; }
    }
    public class xANC340012 : eBookGeneralRibbonForm
    {
        public bool IsAuto { get; set; }
        public List<string> ParameterList { get; set; }
    }
    public class xANC350010 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public int NumDoc_Solicitud { get; set; }
        public int BusquedaCancelado { get; set; }
    }
    public class xANC350011 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public int NumDoc_Solicitud { get; set; }
        public int BusquedaCancelado { get; set; }
    }
    public class xANC360010 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public int NumDoc_Solicitud { get; set; }
        public bool BusquedaCancelado { get; set; }
    }
    public class xANC370010 : eBookGeneralRibbonForm
    {
        public int IdSolicitud { get; set; }
        public DataTable dtResult { get; set; }
    }
    public class xANC450010 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public int BusquedaCancelado { get; set; }
    }
    public class xANC450011 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public int BusquedaCancelado { get; set; }
    }
    public class xANC470010 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public bool DownloadAll { get; set; }
        public int NumDoc_Solicitud { get; set; }
    }
    public class xANC480010 : eBookGeneralRibbonForm
    {
        public bool LoadByUser { get; set; }
        public bool AutoStart { get; set; }
        public bool ImportAll { get; set; }
        public int NumDoc_Solicitud { get; set; }
        public bool BusquedaCancelado { get; set; }
    }
    public class xANC620010 : eBookGeneralRibbonForm { }
    public class xANC630010 : eBookGeneralRibbonForm
    {
        public DateTime InitialDate { get; set; }
        public DateTime FinalDate { get; set; }
        public bool SaveInvoice { get; set; }
        public bool SaveReceived { get; set; }
        public bool showMesssages { get; set; }
        public bool IsAuto { get; set; }
    }
    public class xANC640010 : eBookGeneralRibbonForm { }
    public class xANC770010 : eBookGeneralRibbonForm
    {
        public bool IsAuto { get; set; }
        public int Emitidos { get; set; }
        public int Recibidos { get; set; }
        public short MesesAtras { get; set; }
        public short DivisionMes { get; set; }
    }
}
