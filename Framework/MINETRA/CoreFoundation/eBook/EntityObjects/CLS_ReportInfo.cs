namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects
{
    /// <summary>A report of the catalogue: its name and the file (.rpt) that holds it.</summary>
    public class CLS_ReportInfo
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public string Archivo { get; set; }
    }
}
