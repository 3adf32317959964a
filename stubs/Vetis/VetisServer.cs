// Stands in for the Mercury (VETIS) web services of api.vetrf.ru that LormeVan's VetisCommon (005) calls:
// SOAP 1.1 over HTTP on 127.0.0.1 (one request a connection), Basic credentials of the account checked (401 otherwise), at
//   .../ApplicationManagementService  submitApplicationRequest: the application (apiKey and issuerId of the account)
//                                     is done at once and kept: getVetDocumentListRequest lists the account's vet
//                                     documents for the enterprise asked (status, issue-date interval, offset and
//                                     count); processIncomingConsignmentRequest accepts the certificate it names
//                                     (CONFIRMED, addressed to an enterprise here) and marks it UTILIZED; anything
//                                     else, a wrong key or issuer, is REJECTED with its error;
//                                     receiveApplicationResult: the status and result or errors of the application
//                                     submitted with the same key (else a fault)
//   .../DictionaryService   GetUnitByUuid;   .../EnterpriseService   GetBusinessEntityByUuid (unknown uuid: a fault)
// Its data (the account, units, business entities, vet documents) is the XML given (vetis.xml); documents in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace Vetis
{
    public class VetisServer : IDisposable
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace G2B = "http://api.vetrf.ru/schema/cdm/mercury/g2b/applications/v2";

        private readonly TcpListener listener;
        private readonly XElement data;
        private readonly Dictionary<string, XElement> applications = new Dictionary<string, XElement>();
        private readonly object sync = new object();

        /// <summary>Base address, e.g. http://127.0.0.1:8090 (LormeVan's VetisApiUrl)</summary>
        public string Url { get; }

        public VetisServer(string address, XElement data)
        {
            this.data = data;
            Url = (address.Contains("://") ? address : "http://" + address).TrimEnd('/');
            var uri = new Uri(Url);
            listener = new TcpListener(IPAddress.TryParse(uri.Host, out IPAddress ip) ? ip : IPAddress.Loopback, uri.Port);
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        /// <summary>The status of a vet document (CONFIRMED, UTILIZED), or null</summary>
        public string StatusOf(string uuid)
        {
            lock (sync) return Document(uuid)?.Attribute("status")?.Value;
        }

        private XElement Document(string uuid) => data.Elements("vetDocument").FirstOrDefault(d => (string)d.Attribute("uuid") == uuid);

        private void Listen()
        {
            while (true)
            {
                TcpClient connection;
                try { connection = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(connection)) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// One request a connection, its body read before the answer, which closes the connection: a request without the
        /// account's Basic credentials gets 401 (with no "100 Continue" before it: the client sends its body unasked), and
        /// the client repeats it with them on a new connection.
        /// </summary>
        private void Serve(TcpClient connection)
        {
            using (connection)
            {
                try
                {
                    var stream = connection.GetStream();
                    var headers = ReadHeaders(stream);
                    var content = new byte[int.Parse(headers.TryGetValue("Content-Length", out string length) ? length : "0")];
                    for (int read = 0, n; read < content.Length; read += n)
                        if ((n = stream.Read(content, read, content.Length - read)) == 0) return;
                    if (!Authorized(headers.TryGetValue("Authorization", out string authorization) ? authorization : null))
                    {
                        Write(stream, "401 Unauthorized", "WWW-Authenticate: Basic realm=\"vetis\"\r\n", new byte[0]);
                        return;
                    }
                    XElement request = XDocument.Load(new MemoryStream(content)).Root.Element(Soap + "Body").Elements().First();
                    XElement answer;
                    string status = "200 OK";
                    try
                    {
                        lock (sync) answer = Answer(request);
                    }
                    catch (VetisFault fault)
                    {
                        status = "500 Internal Server Error";
                        answer = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Client"), new XElement("faultstring", $"{fault.Message}({fault.Code})"));
                    }
                    byte[] body = Encoding.UTF8.GetBytes(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                        new XElement(Soap + "Body", answer)).ToString(SaveOptions.DisableFormatting));
                    Write(stream, status, "Content-Type: text/xml; charset=utf-8\r\n", body);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>The headers of the request (its request line left out)</summary>
        private static Dictionary<string, string> ReadHeaders(Stream stream)
        {
            var head = new StringBuilder();
            int b;
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                if ((b = stream.ReadByte()) < 0) throw new EndOfStreamException();
                head.Append((char)b);
            }
            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var line in head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(1))
            {
                int colon = line.IndexOf(':');
                if (colon > 0) headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            return headers;
        }

        private bool Authorized(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase)) return false;
            string credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            return credentials == (string)data.Attribute("login") + ":" + (string)data.Attribute("password");
        }

        private static void Write(Stream stream, string status, string headers, byte[] body)
        {
            var head = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\n{headers}Content-Length: {body.Length}\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(body, 0, body.Length);
        }

        private class VetisFault : Exception
        {
            public readonly string Code;
            public VetisFault(string code, string message) : base(message) { Code = code; }
        }

        private XElement Answer(XElement request)
        {
            string uuid = (string)request.Element(G2B + "uuid");
            switch (request.Name.LocalName)
            {
                case "submitApplicationRequest":
                    return new XElement(G2B + "submitApplicationResponse", Submit(request));
                case "receiveApplicationResultRequest":
                    string id = (string)request.Element(G2B + "applicationId");
                    if (!applications.TryGetValue(id ?? "", out XElement application) || (string)request.Element(G2B + "apiKey") != (string)application.Attribute("apiKey"))
                        throw new VetisFault("APLM0012", $"Заявка {id} не найдена");
                    return new XElement(G2B + "receiveApplicationResultResponse", application);
                case "getUnitByUuidRequest":
                    var unit = data.Elements("unit").FirstOrDefault(u => (string)u.Attribute("uuid") == uuid) ?? throw new VetisFault("DICT0001", $"Единица измерения {uuid} не найдена");
                    return new XElement(G2B + "getUnitByUuidResponse", new XElement(G2B + "unit", new XElement(G2B + "uuid", uuid), new XElement(G2B + "name", (string)unit.Attribute("name"))));
                case "getBusinessEntityByUuidRequest":
                    var entity = data.Elements("businessEntity").FirstOrDefault(u => (string)u.Attribute("uuid") == uuid) ?? throw new VetisFault("ENT0001", $"Хозяйствующий субъект {uuid} не найден");
                    return new XElement(G2B + "getBusinessEntityByUuidResponse", new XElement(G2B + "businessEntity", new XElement(G2B + "uuid", uuid), new XElement(G2B + "name", (string)entity.Attribute("name"))));
                default:
                    throw new VetisFault("SRV0001", "Неизвестная операция " + request.Name.LocalName);
            }
        }

        /// <summary>The application is done at once; it is kept with its result (COMPLETED) or its error (REJECTED)</summary>
        private XElement Submit(XElement request)
        {
            var application = request.Element(G2B + "application");
            string id = Guid.NewGuid().ToString();
            XElement result = null;
            string error = null;
            var payload = application?.Element(G2B + "data")?.Elements().FirstOrDefault();
            if ((string)request.Element(G2B + "apiKey") != (string)data.Attribute("apiKey"))
                error = "Неверный ключ API";
            else if ((string)application.Element(G2B + "issuerId") != (string)data.Attribute("issuerId"))
                error = "Неверный идентификатор заявителя";
            else if (payload?.Name == G2B + "getVetDocumentListRequest")
                result = VetDocumentList(payload);
            else if (payload?.Name == G2B + "processIncomingConsignmentRequest")
                result = ProcessIncomingConsignment(payload, out error);
            else
                error = "Неизвестная заявка " + payload?.Name.LocalName;
            applications[id] = new XElement(G2B + "application", new XAttribute("apiKey", (string)request.Element(G2B + "apiKey") ?? ""),
                new XElement(G2B + "applicationId", id),
                new XElement(G2B + "status", error == null ? "COMPLETED" : "REJECTED"),
                new XElement(G2B + "serviceId", (string)application?.Element(G2B + "serviceId")),
                new XElement(G2B + "issuerId", (string)application?.Element(G2B + "issuerId")),
                result == null ? null : new XElement(G2B + "result", result),
                error == null ? null : new XElement(G2B + "errors", new XElement(G2B + "error", new XAttribute("code", "APLM0001"), error)));
            return new XElement(G2B + "application", new XElement(G2B + "applicationId", id), new XElement(G2B + "status", "ACCEPTED"));
        }

        private static DateTime Date(XElement e, string name) => DateTime.Parse((string)e.Element(G2B + name) ?? (string)e.Attribute(name), CultureInfo.InvariantCulture);

        private XElement VetDocumentList(XElement request)
        {
            string enterprise = (string)request.Element(G2B + "enterpriseGuid");
            string status = (string)request.Element(G2B + "vetDocumentStatus");
            var interval = request.Element(G2B + "issueDateInterval");
            var list = data.Elements("vetDocument").Where(d => (string)d.Attribute("consignee") == enterprise
                && (status == null || (string)d.Attribute("status") == status)
                && (interval?.Element(G2B + "beginDate") == null || Date(d, "issueDate") >= Date(interval, "beginDate"))
                && (interval?.Element(G2B + "endDate") == null || Date(d, "issueDate") <= Date(interval, "endDate")))
                .Skip(int.Parse((string)request.Element(G2B + "listOptions")?.Element(G2B + "offset") ?? "0"))
                .Take(int.Parse((string)request.Element(G2B + "listOptions")?.Element(G2B + "count") ?? "1000"))
                .Select(VetDocument).ToList();
            return new XElement(G2B + "getVetDocumentListResponse", new XElement(G2B + "vetDocumentList", new XAttribute("count", list.Count), list));
        }

        /// <summary>A vet document of the data as the service hands it</summary>
        private static XElement VetDocument(XElement d)
        {
            var issueDate = DateTime.Parse((string)d.Attribute("issueDate"), CultureInfo.InvariantCulture).ToString("yyyy-MM-ddTHH:mm:ss");
            return new XElement(G2B + "vetDocument",
                new XElement(G2B + "uuid", (string)d.Attribute("uuid")),
                new XElement(G2B + "issueDate", issueDate),
                new XElement(G2B + "certifiedConsignment",
                    new XElement(G2B + "consignor", new XElement(G2B + "businessEntity", new XElement(G2B + "uuid", (string)d.Attribute("consignor")))),
                    new XElement(G2B + "consignee", new XElement(G2B + "businessEntity", new XElement(G2B + "uuid", (string)d.Attribute("consignee")))),
                    new XElement(G2B + "transportStorageType", "CHILLED"),
                    new XElement(G2B + "batch",
                        new XElement(G2B + "productType", "MEAT"),
                        new XElement(G2B + "productItem", new XElement(G2B + "name", (string)d.Attribute("product"))),
                        new XElement(G2B + "volume", (string)d.Attribute("volume")),
                        new XElement(G2B + "unit", new XElement(G2B + "uuid", (string)d.Attribute("unit"))),
                        new XElement(G2B + "perishable", "true"),
                        new XElement(G2B + "lowGradeCargo", "false"))),
                d.Attribute("waybill") == null ? null : new XElement(G2B + "referencedDocument",
                    new XElement(G2B + "issueNumber", (string)d.Attribute("waybill")),
                    new XElement(G2B + "issueDate", issueDate),
                    new XElement(G2B + "type", "WAYBILL")));
        }

        /// <summary>Accepting the delivery: its certificate must be here, CONFIRMED, for the consignee named; it becomes UTILIZED</summary>
        private XElement ProcessIncomingConsignment(XElement request, out string error)
        {
            var delivery = request.Element(G2B + "delivery");
            string uuid = (string)delivery?.Element(G2B + "accompanyingForms")?.Element(G2B + "vetCertificate")?.Element(G2B + "uuid");
            string consignee = (string)delivery?.Element(G2B + "consignee")?.Element(G2B + "businessEntity")?.Element(G2B + "uuid");
            var document = Document(uuid);
            error = document == null ? $"Ветеринарный документ {uuid} не найден"
                : (string)document.Attribute("status") != "CONFIRMED" ? $"Ветеринарный документ {uuid} уже погашен или аннулирован"
                : (string)document.Attribute("consignee") != consignee ? $"Ветеринарный документ {uuid} выписан не на получателя {consignee}"
                : null;
            if (error != null)
                return null;
            document.SetAttributeValue("status", "UTILIZED");
            return new XElement(G2B + "processIncomingConsignmentResponse", new XElement(G2B + "localTransactionId", (string)request.Element(G2B + "localTransactionId")));
        }

        public void Dispose()
        {
            listener.Stop();
        }
    }
}
