using System;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;
using LORVAVEX.PROCNASA;

namespace LORVAVEX.MINETRA.Satelites.AuditaNET.Core.mx.com.facturak.www
{
    /// <summary>
    /// SOAP client of the Facturak web service, which answers whether RFCs are in the SAT's lists
    /// of Article 69 and 69-B. Its address is the setting FacturakService of Lorvavex.config.
    /// </summary>
    [WebServiceBinding(Name = "FacturakServiceSoap", Namespace = Namespace)]
    public class FacturakService : SoapHttpClientProtocol
    {
        public const string Namespace = "http://www.facturak.com.mx/";

        public FacturakService()
        {
            // Mono refuses an empty address ("Invalid URI"); without one, Call says it is not configured.
            if (!string.IsNullOrWhiteSpace(GLOBAL.CONFIG?.FacturakService))
                Url = GLOBAL.CONFIG.FacturakService;
        }

        /// <summary>The answers for a comma-separated list of RFCs against the Article 69-B list.</summary>
        [SoapDocumentMethod(Namespace + "ValidateArticulo69BByListEx", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public Articulo69Bresponse[] ValidateArticulo69BByListEx(string RFCs)
        {
            return (Articulo69Bresponse[])Call("ValidateArticulo69BByListEx", RFCs)[0];
        }

        /// <summary>The answers for a comma-separated list of RFCs against the Article 69 list.</summary>
        [SoapDocumentMethod(Namespace + "ValidateArticulo69ByListEx", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public Articulo69response[] ValidateArticulo69ByListEx(string RFCs)
        {
            return (Articulo69response[])Call("ValidateArticulo69ByListEx", RFCs)[0];
        }

        /// <summary>The whole Article 69 list.</summary>
        [SoapDocumentMethod(Namespace + "GetFull69", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public DataTable GetFull69()
        {
            return (DataTable)Call("GetFull69")[0];
        }

        /// <summary>The whole Article 69-B list.</summary>
        [SoapDocumentMethod(Namespace + "GetFull69B", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public DataTable GetFull69B()
        {
            return (DataTable)Call("GetFull69B")[0];
        }

        private object[] Call(string method, params object[] parameters)
        {
            if (string.IsNullOrWhiteSpace(Url))
                throw new InvalidOperationException("No está configurada la dirección del servicio Facturak (FacturakService en Lorvavex.config).");
            return Invoke(method, parameters);
        }
    }
}
