using System.Collections.ObjectModel;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer;

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.BusinessLayer
{
    public class CLS_Template_Field_Collection : Collection<CLS_Template_Fields>
    {
    }
}
