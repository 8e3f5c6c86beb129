namespace LORVAVEX.MINETRA.Satelites.AuditaNET.WinForms.Properties
{
    /// <summary>Strings of Resources.resx and the art of the screens.</summary>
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

        /// <summary>Grid layout of the payroll receipts.</summary>
        internal static string Recibo
        {
            get { return ResourceManager.GetString("Recibo"); }
        }

        /// <summary>Grid layout of the income invoices.</summary>
        internal static string FacturaIngreso
        {
            get { return ResourceManager.GetString("FacturaIngreso"); }
        }

        /// <summary>Grid layout of the expense invoices.</summary>
        internal static string FacturaEgreso
        {
            get { return ResourceManager.GetString("FacturaEgreso"); }
        }

        /// <summary>A 24-pixel button image; the art is not in the first commit, so it is blank.</summary>
        internal static global::System.Drawing.Bitmap _24
        {
            get { return new global::System.Drawing.Bitmap(24, 24); }
        }
    }
}
