// Stands in for the Facturak web service: a SOAP 1.1 server on loopback with the operations that
// the client FacturakService (AuditaNET.Core, mx.com.facturak.www) calls, answered from the SAT's lists.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace FacturakStandIn
{
    /// <summary>
    /// The stand-in server. ValidateArticulo69ByListEx and ValidateArticulo69BByListEx answer each
    /// RFC of the comma-separated list: a listed RFC with its row of the list, any other as not
    /// listed (IsArticulo69 false); GetFull69 and GetFull69B give the whole list as a table.
    /// </summary>
    public class FacturakServer : IDisposable
    {
        private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private const string Facturak = "http://www.facturak.com.mx/";
        private static readonly CultureInfo Mexico = new CultureInfo("es-MX");

        private HttpListener listener;

        public ListaSAT Lista69 { get; }
        public ListaSAT Lista69B { get; }
        public int Port { get; private set; }

        public FacturakServer(string lista69File, string lista69BFile)
        {
            Lista69 = new ListaSAT("Articulo69", ListaSAT.Articulo69, lista69File);
            Lista69B = new ListaSAT("Articulo69B", ListaSAT.Articulo69B, lista69BFile);
        }

        /// <summary>Listens on the port (0: a free one) of localhost.</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            listener = new HttpListener();
            listener.Prefixes.Add("http://localhost:" + port + "/");
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Port = port;
            new Thread(Serve) { IsBackground = true }.Start();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        /// <summary>Answers one SOAP request: the operation's response, or a fault with the error.</summary>
        private void Answer(HttpListenerContext context)
        {
            byte[] body;
            try
            {
                XElement call = XDocument.Load(context.Request.InputStream).Root.Element(XName.Get("Body", Soap)).Elements().First();
                body = Envelope(writer => Operation(call, writer));
            }
            catch (Exception ex)
            {
                context.Response.StatusCode = 500;
                body = Envelope(writer =>
                {
                    writer.WriteStartElement("soap", "Fault", Soap);
                    writer.WriteElementString("faultcode", "soap:Server");
                    writer.WriteElementString("faultstring", ex.Message);
                    writer.WriteEndElement();
                });
            }
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.ContentLength64 = body.Length;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static byte[] Envelope(Action<XmlWriter> content)
        {
            var stream = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(stream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", Soap);
                writer.WriteStartElement("soap", "Body", Soap);
                content(writer);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return stream.ToArray();
        }

        /// <summary>The operation's response element, as the client's generated proxy reads it (document/literal, wrapped).</summary>
        private void Operation(XElement call, XmlWriter writer)
        {
            string name = call.Name.LocalName;
            ListaSAT lista = name == "ValidateArticulo69ByListEx" || name == "GetFull69" ? Lista69
                : name == "ValidateArticulo69BByListEx" || name == "GetFull69B" ? Lista69B
                : throw new InvalidOperationException("Operación desconocida: " + name);
            writer.WriteStartElement(name + "Response", Facturak);
            writer.WriteStartElement(name + "Result", Facturak);
            if (name.StartsWith("GetFull", StringComparison.Ordinal))
                ((IXmlSerializable)lista.Table()).WriteXml(writer);
            else
                foreach (string rfc in ((string)call.Element(XName.Get("RFCs", Facturak)) ?? "").Split(','))
                    WriteAnswer(writer, lista, rfc);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>An Articulo69response / Articulo69Bresponse for the RFC; dates that are none are left out.</summary>
        private static void WriteAnswer(XmlWriter writer, ListaSAT lista, string rfc)
        {
            string[] row = lista.Find(rfc);
            writer.WriteStartElement(lista.Name + "response", Facturak);
            writer.WriteElementString("RFC", Facturak, rfc);
            for (int i = 0; row != null && i < row.Length; i++)
            {
                DateTime date;
                if (!lista.Fields[i].StartsWith("Fecha", StringComparison.Ordinal))
                    writer.WriteElementString(lista.Fields[i], Facturak, row[i]);
                else if (DateTime.TryParse(row[i], Mexico, DateTimeStyles.None, out date))
                    writer.WriteElementString(lista.Fields[i], Facturak, XmlConvert.ToString(date, XmlDateTimeSerializationMode.Unspecified));
            }
            writer.WriteElementString("IsArticulo69", Facturak, row != null ? "true" : "false");
            writer.WriteEndElement();
        }

        public void Dispose()
        {
            listener?.Close();
        }
    }
}
