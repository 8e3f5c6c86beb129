// Screens of this namespace that AuditaNET's option table (002_…/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Data;
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    public class xANC110011 : eBookGeneralRibbonForm { }
    public class xANC110013 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANC680010 : eBookGeneralRibbonForm
    {
        public enum SatelliteId { Guardata, AuditaNet }
        public SatelliteId Satellite { get; set; }
    }
    public class xANC680011 : eBookGeneralRibbonForm
    {
        public enum SatelliteId { Guardata, AuditaNet }
        public SatelliteId Satellite { get; set; }
    }
    public class xANC130010 : eBookGeneralRibbonForm { public int EjercicioMinYear { get; set; } }
    public class xANR100011 : eBookGeneralRibbonForm { }
    public class xANR140010 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANR140011 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANC210013 : eBookGeneralRibbonForm { }
    public class xANC220010 : eBookGeneralRibbonForm { }
    public class xANC380010 : eBookGeneralRibbonForm { }
    public class xANC410010 : eBookGeneralRibbonForm { }
    public class xANC420010 : eBookGeneralRibbonForm { }
    public class xANC460010 : eBookGeneralRibbonForm { }
    public class xANC510010 : eBookGeneralRibbonForm { }
    public class xANC510020 : eBookGeneralRibbonForm { public int MesAtras { get; set; } }
    public class xANC520010 : eBookGeneralRibbonForm { }
    public class xANC530010 : eBookGeneralRibbonForm { }
    public class xANC600010 : eBookGeneralRibbonForm { }
    public class xANC610010 : eBookGeneralRibbonForm
    {
        public bool IsAuto { get; set; }
        public int Tipo { get; set; }
        public short DiasAtras { get; set; }
    }
    public class xANC650010 : eBookGeneralRibbonForm { }
    public class xANC670010 : eBookGeneralRibbonForm { }
    public class xANC710010 : eBookGeneralRibbonForm { }
    public class xANC730010 : eBookGeneralRibbonForm { public string OrigenSAT { get; set; } }
    public class xANC990010 : eBookGeneralRibbonForm { }
    public class xCHK100010 : eBookGeneralRibbonForm { }
    public class xANR120011 : eBookGeneralRibbonForm
    {
        public void ShowImportedResults(int sessionId) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void ShowResults(string stadistics) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
        public void ShowImportedResultsFromBook(int folio) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)");
    }
    public class xANR130010 : eBookGeneralRibbonForm { }
    public class xANC250010 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANC260011 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
        public bool FiltroFechas { get; set; }
    }
    public class xANC260012 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANC270010 : eBookGeneralRibbonForm { public void setDataSource(DataTable data) => throw new NotImplementedException("Proceso no implementado. (En desarrollo...)"); }
    public class xANC280010 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
    }
    public class xANC500010 : eBookGeneralRibbonForm
    {
        public enum SatelliteType { Guardata, AuditaNET }
        public SatelliteType CurrentSatellite { get; set; }
        public string UUID { get; set; }
    }
}
