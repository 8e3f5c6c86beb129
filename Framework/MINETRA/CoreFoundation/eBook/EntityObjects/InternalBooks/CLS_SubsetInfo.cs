using System.Data;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks
{
    /// <summary>A subset (book Subconjuntos): a screen listing the rows of its source, with its buttons.</summary>
    public class CLS_SubsetInfo
    {
        public enum eSubSetSourceType
        {
            Report
        }

        public int Id { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public eSubSetSourceType SourceType { get; set; }
        /// <summary>The Id of the source (a report).</summary>
        public int SourceId { get; set; }
        public bool AllowNew { get; set; }
        public bool AllowEdit { get; set; }
        public bool AllowDelete { get; set; }
        public bool DisplayEmailButton { get; set; }
        public bool DisplayExcelButton { get; set; }
        public bool DisplayPreviewButton { get; set; }
        public DataTable Processes { get; set; }
        public bool SourceDetail { get; set; }
        public int SourceIdDetail { get; set; }
        public string RelationShipFieldEnc { get; set; }
        public string RelationShipFieldDet { get; set; }
    }
}
