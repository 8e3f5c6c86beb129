using System.Drawing;

namespace DrataNo.Properties
{
    /// <summary>Strings of Resources.resx; the images are not in the first commit and are blank.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("DrataNo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Query of the report FacturasDetalles (placeholders @UUIDS, @ENC, @DET, @DR, @AI).</summary>
        internal static string FacturasDetalles
        {
            get { return ResourceManager.GetString("FacturasDetalles"); }
        }

        /// <summary>Query of the report PagosFacturas (placeholders @UUIDS, @PP, @DR).</summary>
        internal static string PagosFacturas
        {
            get { return ResourceManager.GetString("PagosFacturas"); }
        }

        internal static Bitmap Reports_icon { get { return new Bitmap(32, 32); } }
        internal static Bitmap XML_Data_2 { get { return new Bitmap(32, 32); } }
        internal static Bitmap Tablita { get { return new Bitmap(32, 32); } }
        internal static Bitmap Symbol_Delete_12x12 { get { return new Bitmap(12, 12); } }
        internal static Bitmap Symbol_Check { get { return new Bitmap(12, 12); } }
        internal static Bitmap _2 { get { return new Bitmap(16, 16); } }
    }
}
