// Screens of AuditaNET whose code the first commit does not hold, declared with only the members
// their callers use (README: "Not in the first commit").
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;
using LORVAVEX.MINETRA.WinForms;
using LORVAVEX.PROCNASA;
using LORVAVEX.PROCNASA.BusinessLayer;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms
{
    /// <summary>Comprobantes importados.</summary>
    public partial class xANC110010 : eBookGeneralRibbonForm
    {
    }

    /// <summary>Comprobantes importados por proyecto.</summary>
    public partial class xANC110011 : eBookGeneralRibbonForm
    {
    }

    /// <summary>Búsqueda avanzada de comprobantes importados (versión anterior).</summary>
    public partial class xANC110312 : eBookGeneralRibbonForm
    {
        public xANC110012.SatelliteType CurrentSatellite { get; set; }
    }

    /// <summary>Visor del XML de un comprobante.</summary>
    public partial class xANV100010 : eBookGeneralRibbonForm
    {
        public CLS_gMaestraInfo gMaestraInfo { get; set; }
    }

    /// <summary>Agrupación de comprobantes.</summary>
    public partial class xANC140010 : eBookGeneralRibbonForm
    {
        public List<CLS_gMaestraInfo> gMaestraInfoList { get; set; }
    }

    /// <summary>Cambio de ejercicio de comprobantes.</summary>
    public partial class xANC150010 : eBookGeneralRibbonForm
    {
        public List<CLS_gMaestraInfo> gMaestraInfoList { get; set; }
    }

    /// <summary>
    /// Configuración de la tabla externa del ERP: its settings are kept in ExternalTable_Info.xml
    /// beside the program's settings (CLS_ExternalTable_Info; the password encrypted with CLS_Encryption).
    /// </summary>
    public partial class xANC690010 : eBookGeneralRibbonForm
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
