using System;

namespace ConnectorSATCore.EntityObjects.SATWSProcess
{
    /// <summary>A request to the SAT's mass-download web service: the period, when it was made and the RFCs it asks about.</summary>
    public class CLS_SolicitudInfo
    {
        public DateTime FechaInicial { get; set; }
        public DateTime FechaFinal { get; set; }
        public DateTime FechaSolicitud { get; set; }
        public string RFCSolicitante { get; set; }
        public string RFCEmisor { get; set; }
        public string RFCReceptor { get; set; }
    }
}
