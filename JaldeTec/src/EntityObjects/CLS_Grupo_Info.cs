namespace JaldeTec.EntityObjects
{
    /// <summary>
    /// A group of the Excel export (book GrupoExportExcel): where its workbooks go
    /// (StorageDirectory), to whom they are mailed (Email, IdTempleteEmail) and how (Process:
    /// "EMAIL", "AMBOS" or kept in the folder only).
    /// </summary>
    public class CLS_Grupo_Info
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Descripcion { get; set; }
        public string Email { get; set; }
        public string StorageDirectory { get; set; }
        public string Process { get; set; }
        public int IdTempleteEmail { get; set; }
        public bool IsCompressfile { get; set; }
    }
}
