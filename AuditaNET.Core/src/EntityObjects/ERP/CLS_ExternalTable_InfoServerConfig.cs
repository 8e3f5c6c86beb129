namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.EntityObjects.ERP
{
    /// <summary>The ERP's SQL Server, login, database and payments table.</summary>
    public class CLS_ExternalTable_InfoServerConfig
    {
        public string Server { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string DataBaseName { get; set; }
        public string TableName { get; set; }
    }
}
