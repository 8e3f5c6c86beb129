// Screens of this namespace that AuditaNET's option table (AuditaNET.WinForms/src/Classes/CLS_Execute*.cs)
// opens but whose code the first commit does not hold: blank forms with only the members the
// option table sets or calls; a process throws "Proceso no implementado. (En desarrollo...)".
using LORVAVEX.MINETRA.WinForms;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Forms.Articulo69
{
    public class xANC290110 : eBookGeneralRibbonForm { public string RFCProveedor { get; set; } }
    public class xANP200112 : eBookGeneralRibbonForm
    {
        public enum ArticleType { Articulo69, Articulo69B }
        public ArticleType CurrentArticle { get; set; }
        public bool DetalladoFacturacion { get; set; }
    }
    public class xANP200113 : eBookGeneralRibbonForm { }
    public class xANP200116 : eBookGeneralRibbonForm
    {
        public enum ArticleType { Articulo69, Articulo69B }
        public ArticleType CurrentArticle { get; set; }
    }
    public class xANP200211 : eBookGeneralRibbonForm
    {
        public enum ArticleType { Articulo69, Articulo69B }
        public enum AutoStart { No, Yes }
        public enum OriginType { All, Suppliers, Clients }
        public ArticleType CurrentArticle { get; set; }
        public AutoStart AutoVerify { get; set; }
        public OriginType Origin { get; set; }
    }
}
