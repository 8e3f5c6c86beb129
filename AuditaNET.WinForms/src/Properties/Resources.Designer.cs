using System.Drawing;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties
{
    /// <summary>
    /// Resources of Resources.resx. The images of the screens are not in the first commit: each is
    /// a blank image of its size.
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static byte[] PlantillaBanamex => (byte[])ResourceManager.GetObject("PlantillaBanamex");
        internal static byte[] PlantillaBBVA => (byte[])ResourceManager.GetObject("PlantillaBBVA");
        internal static byte[] PlantillaHSBC => (byte[])ResourceManager.GetObject("PlantillaHSBC");
        internal static byte[] PlantillaMultibanco => (byte[])ResourceManager.GetObject("PlantillaMultibanco");

        /// <summary>Grid layouts of the SAT invoices (payroll receipts, income and expense invoices).</summary>
        internal static string Recibo => ResourceManager.GetString("Recibo");
        internal static string FacturaIngreso => ResourceManager.GetString("FacturaIngreso");
        internal static string FacturaEgreso => ResourceManager.GetString("FacturaEgreso");
        /// <summary>The list of AuditaNET's parameters (a DataSet in XML: Parameter, Description).</summary>
        internal static string ParametrosAuditaNET => ResourceManager.GetString("ParametrosAuditaNET");

        internal static Bitmap _24 => new Bitmap(24, 24);
        internal static Bitmap _2 => new Bitmap(32, 32);
        internal static Bitmap _28 => new Bitmap(32, 32);
        internal static Bitmap update => new Bitmap(32, 32);
        internal static Bitmap Save_icon => new Bitmap(32, 32);
        internal static Bitmap focus_money_24x24 => new Bitmap(24, 24);
    }
}
