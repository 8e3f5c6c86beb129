using LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>The capture template of a book: its fields, each one a column of the header table.</summary>
    public class CLS_Template
    {
        public string BookName { get; set; }
        public string Description { get; set; }
        public string Version { get; set; }
        public CLS_Template_Field_Collection Fields { get; set; } = new CLS_Template_Field_Collection();

        public CLS_Template()
        {
        }

        public CLS_Template(string bookName)
        {
            BookName = bookName;
        }
    }
}
