using System.Xml.Serialization;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP
{
    /// <summary>A field of the import (FieldName) and the ERP table's column that holds it (BindingFieldName).</summary>
    public class CLS_ExternalTable_InfoBindingFieldsField
    {
        [XmlAttribute]
        public string FieldName { get; set; }

        [XmlAttribute]
        public string BindingFieldName { get; set; }
    }
}
