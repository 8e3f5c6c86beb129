namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.SATProcess
{
    /// <summary>Which catalogs the CFDI loader also fills from each invoice.</summary>
    public class CLS_LoaderSettingsInfo
    {
        public bool Clients { get; set; }
        public bool Suppliers { get; set; }
        public bool Employees { get; set; }
        public bool Products { get; set; }
        public bool ProductSuppliers { get; set; }
        public bool ProductEmployees { get; set; }
    }
}
