namespace JaldeTec.Properties
{
    /// <summary>Strings of Resources.resx.</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("JaldeTec.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>Script that creates the procedure usp_RPT_PAGOS_ERP.</summary>
        internal static string usp_RPT_PAGOS_ERP
        {
            get { return ResourceManager.GetString("usp_RPT_PAGOS_ERP"); }
        }

        /// <summary>Script that creates the procedure usp_RPT_PAGOS_ERP_QUAVARIA.</summary>
        internal static string usp_RPT_PAGOS_ERP_QUAVARIA
        {
            get { return ResourceManager.GetString("usp_RPT_PAGOS_ERP_QUAVARIA"); }
        }
    }
}
