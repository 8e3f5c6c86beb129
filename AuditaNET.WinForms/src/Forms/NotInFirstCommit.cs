// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml.Serialization;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;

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
    public class xANC270010 : eBookGeneralRibbonForm
    {
        public DataTable DataSource { get; private set; }
        public void setDataSource(DataTable data) => DataSource = data;
    }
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
    public class xANC110010 : eBookGeneralRibbonForm { }
    public class xANC110312 : eBookGeneralRibbonForm { public xANC110012.SatelliteType CurrentSatellite { get; set; } }
    public partial class xANC110012 { public SatelliteType CurrentSatellite { get; set; } }
    /// <summary>Visor del XML de un comprobante.</summary>
    public class xANC660010 : eBookGeneralRibbonForm
    {
        public DateTime FechaInicio { get; set; }
        public DateTime FechaFin { get; set; }
    }
    public class xANV100010 : eBookGeneralRibbonForm { public CLS_gMaestraInfo gMaestraInfo { get; set; } }
    public class xANC140010 : eBookGeneralRibbonForm { public List<CLS_gMaestraInfo> gMaestraInfoList { get; set; } }
    public class xANC150010 : eBookGeneralRibbonForm { public List<CLS_gMaestraInfo> gMaestraInfoList { get; set; } }

    /// <summary>
    /// Configuración de la tabla externa del ERP: its settings are kept in ExternalTable_Info.xml
    /// beside the program's settings (CLS_ExternalTable_Info; the password encrypted with CLS_Encryption).
    /// </summary>
    public class xANC690010 : eBookGeneralRibbonForm
    {
        public const string ConfigFileName = "ExternalTable_Info.xml";

        /// <summary>Which ERP column holds each field of the import; null when nothing was configured.</summary>
        public List<CLS_ExternalTable_InfoBindingFieldsField> LoadFieldsConfig()
        {
            return ReadConfig()?.BindingFields;
        }

        /// <summary>The ERP's server, login, database and table, the password decrypted; null when nothing was configured.</summary>
        public CLS_ExternalTable_InfoServerConfig LoadConfig()
        {
            CLS_ExternalTable_InfoServerConfig server = ReadConfig()?.ServerConfig;
            if (server != null && !string.IsNullOrEmpty(server.Password))
                server.Password = CLS_Encryption.AES256_Decrypt(server.Password);
            return server;
        }

        private static CLS_ExternalTable_Info ReadConfig()
        {
            string path = Path.Combine(Path.GetDirectoryName(GLOBAL.CONFIG.FilePath), ConfigFileName);
            if (!File.Exists(path))
                return null;
            using (var reader = File.OpenRead(path))
                return (CLS_ExternalTable_Info)new XmlSerializer(typeof(CLS_ExternalTable_Info)).Deserialize(reader);
        }
    }
}
