namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects
{
    /// <summary>A book: a logical table whose rows live in its header table, keyed by NUM_DOC.</summary>
    public class CLS_BookInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string HeaderTableName { get; set; }
        /// <summary>The table of the book's detail rows, when it keeps any.</summary>
        public string DetailTableName { get; set; }
        public bool IsForModule { get; set; }
        public bool IsInternalBook { get; set; }
        /// <summary>The next folio (NUM_DOC) to hand out.</summary>
        public int ActualFolio { get; set; }
    }
}
