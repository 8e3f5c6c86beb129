using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects;

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer
{
    /// <summary>What CLS_Book.CreateBook needs to create a book: its owner, definition and template.</summary>
    public class CLS_BookStructure
    {
        public string AssemblyName { get; private set; }
        public CLS_BookInfo BookInfo { get; private set; }
        public string Description { get; private set; }
        public CLS_Template Template { get; private set; }

        public CLS_BookStructure(string assemblyName, CLS_BookInfo bookInfo, string description, CLS_Template template)
        {
            AssemblyName = assemblyName;
            BookInfo = bookInfo;
            Description = description;
            Template = template;
        }
    }
}
