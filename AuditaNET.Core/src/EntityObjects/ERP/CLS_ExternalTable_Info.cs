using System.Collections.Generic;
using System.Xml.Serialization;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP
{
    /// <summary>
    /// Where the ERP's payments are read from (an SQL table) and which of its columns holds each
    /// field of the import; kept as XML:
    /// &lt;ExternalTable_Info&gt;&lt;ServerConfig&gt;…&lt;/ServerConfig&gt;&lt;BindingFields&gt;&lt;Field FieldName="…" BindingFieldName="…"/&gt;…
    /// </summary>
    [XmlRoot("ExternalTable_Info")]
    public class CLS_ExternalTable_Info
    {
        public CLS_ExternalTable_InfoServerConfig ServerConfig { get; set; }

        [XmlArray("BindingFields"), XmlArrayItem("Field")]
        public List<CLS_ExternalTable_InfoBindingFieldsField> BindingFields { get; set; }
    }
}
