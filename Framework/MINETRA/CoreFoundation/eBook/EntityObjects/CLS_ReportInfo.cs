namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects
{
    /// <summary>A report of the eBook (book Reportes): a query whose rows subsets show.</summary>
    public class CLS_ReportInfo
    {
        public enum eReportType
        {
            Query
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public eReportType ReportType { get; set; }
        public string SQLStatement { get; set; }
        /// <summary>Whether the program may overwrite the stored report; a user clears it to keep his own changes.</summary>
        public bool ActualizarPorChk { get; set; } = true;
    }
}
