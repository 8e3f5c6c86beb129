// Stands in for the Microsoft HTML Object Library interop assembly (Microsoft.mshtml.dll), which
// comes with Office and Visual Studio and is not served as a package. Only the two properties the
// code sets are declared, as the same COM dispatch interface (its IID and DISPIDs), so that casting
// an Internet Explorer script element's DomElement to it works under Windows' WebBrowser.
using System.Runtime.InteropServices;

namespace mshtml
{
    [ComImport]
    [Guid("3050F28B-98B5-11CF-BB82-00AA00BDCE0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IHTMLScriptElement
    {
        [DispId(1006)]
        string text { set; [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(1009)]
        string type { set; [return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}
