using System.Globalization;
using System.IO;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using LORVAVEX.MINETRA.Satelites.Guardata.Core.EntityObjects;

namespace LORVAVEX.MINETRA.Satelites.Guardata.Core.BusinessLayer
{
    /// <summary>The imported CFDI's detail, read from its text in the master book, and its status at the SAT.</summary>
    public class CLS_ComprobanteBAL
    {
        /// <summary>The SAT's CFDI status service.</summary>
        public const string ConsultaCFDIService = "https://consultaqr.facturaelectronica.sat.gob.mx/ConsultaCFDIService.svc";

        /// <summary>The master book the CFDI are read from.</summary>
        protected virtual CLS_gMaestraBAL Maestra
        {
            get { return new CLS_gMaestraBAL(); }
        }

        /// <summary>The record's detail (its seal), or null when it has no CFDI text.</summary>
        public CLS_gComprobanteInfo GetEntityObject(int id)
        {
            string xml = Maestra.GetXML(id);
            if (string.IsNullOrWhiteSpace(xml))
                return null;
            var document = new XmlDocument();
            document.LoadXml(xml);
            return new CLS_gComprobanteInfo { ID = id, SelloCFD = document.DocumentElement.GetAttribute("Sello") };
        }

        /// <summary>The CFDI's status at the SAT in capitals: "VIGENTE", "CANCELADO" or what else the service answers.</summary>
        public string EstatusAnteSAT(string rfcEmisor, string rfcReceptor, double total, string uuid)
        {
            string expresion = SecurityElement.Escape(string.Format(CultureInfo.InvariantCulture, "?re={0}&rr={1}&tt={2:0.000000}&id={3}", rfcEmisor, rfcReceptor, total, uuid));
            string envelope = "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><Consulta xmlns=\"http://tempuri.org/\"><expresionImpresa>" + expresion + "</expresionImpresa></Consulta></s:Body></s:Envelope>";
            var request = (HttpWebRequest)WebRequest.Create(ConsultaCFDIService);
            request.Method = "POST";
            request.ContentType = "text/xml; charset=utf-8";
            request.Headers.Add("SOAPAction", "http://tempuri.org/IConsultaCFDIService/Consulta");
            byte[] body = Encoding.UTF8.GetBytes(envelope);
            using (Stream stream = request.GetRequestStream())
                stream.Write(body, 0, body.Length);
            var answer = new XmlDocument();
            using (WebResponse response = request.GetResponse())
                answer.Load(response.GetResponseStream());
            XmlNode estado = answer.SelectSingleNode("//*[local-name()='Estado']");
            return estado == null ? string.Empty : estado.InnerText.Trim().ToUpperInvariant();
        }
    }
}
