namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>
    /// One field of a template. FieldType is "TEXTO", "NUMERO", "FECHA" or "CLAVE"; SectionType 'E'
    /// puts it in the header table.
    /// </summary>
    public class CLS_Template_Fields
    {
        public string FieldName { get; set; }
        public string Description { get; set; }
        public string Documentation { get; set; }
        public string FieldType { get; set; }
        public bool isMandatory { get; set; }
        public char SectionType { get; set; }
        public int Coord_X { get; set; }
        public int Coord_Y { get; set; }
        public int Length { get; set; }
        public int Width { get; set; }
        public int TabIndex { get; set; }
    }
}
