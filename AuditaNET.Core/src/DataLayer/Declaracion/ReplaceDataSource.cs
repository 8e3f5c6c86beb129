namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.DataLayer.Declaracion
{
    /// <summary>A data source of a stored dashboard to be replaced: its component name and the new one.</summary>
    public class ReplaceDataSource
    {
        public string OldDataSource { get; set; }
        public string NewDataSource { get; set; }
    }
}
