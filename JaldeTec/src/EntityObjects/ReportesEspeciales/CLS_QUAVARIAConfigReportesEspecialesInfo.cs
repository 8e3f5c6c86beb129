namespace JaldeTec.EntityObjects.ReportesEspeciales
{
    /// <summary>Folders of the special reports: the UUID lists read (DirEntrada) and the reports written.</summary>
    public class CLS_QUAVARIAConfigReportesEspecialesInfo
    {
        public int Id { get; set; }
        public string DirEntrada { get; set; }
        public string DirSalida { get; set; }
        public string DirSalidaPago { get; set; }
    }
}
