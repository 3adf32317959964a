// Stands in for UTM, the EGAIS (FSRAR) transport module that runs on the shop's machine.
// An HTTP server on 127.0.0.1 at the UTM address set for the program; documents live in memory.
//   POST /opt/in/{type}   (multipart field xml_file) the shop sends a document: it is kept, the reply is
//                         <A><url>transport id</url><sign/><ver/></A>, and the answer built from that
//                         document goes to /opt/out under the transport id as replyId: a Ticket; for a
//                         waybill act also the Ticket with the operation result; for a balance query the
//                         ReplyRests_v3 / ReplyRestsShop_v2 counted from the waybills accepted and the
//                         transfers to the shop register held here (a document that failed the check moves nothing).
//   POST /opt/out/{type}  a document arrives from EGAIS (a supplier's waybill...): it is kept; a waybill
//                         gets its FORM2REGINFO (registration number and form B numbers) beside it.
//   GET  /opt/out[?replyId=], /opt/out/{type}, /opt/out/waybill/{replyId}: lists as <A><url replyId>...</A>
//   GET|DELETE /opt/out/{type}/{id}; GET /opt/in, /opt/in/{type}/{id}
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace EgaisUtm
{
    public class UtmServer : IDisposable
    {
        public class Doc
        {
            public int Id;
            public string Direction, Type, ReplyId, Xml;
            /// <summary>A document from the shop that failed the check (its ticket says Rejected): it moves nothing</summary>
            public bool Rejected;
        }

        static readonly XNamespace Ns = "http://fsrar.ru/WEGAIS/WB_DOC_SINGLE_01";
        static readonly XNamespace Tc = "http://fsrar.ru/WEGAIS/Ticket";
        static readonly XNamespace Wbr = "http://fsrar.ru/WEGAIS/TTNInformF2Reg";

        private readonly HttpListener listener = new HttpListener();
        private readonly List<Doc> docs = new List<Doc>();
        private readonly object sync = new object();
        private int lastId, lastRegId;

        /// <summary>Base address, e.g. http://127.0.0.1:8080</summary>
        public string Url { get; }
        /// <summary>FSRAR id of this UTM; documents from another owner are rejected (none: any owner)</summary>
        public string FsrarId { get; }

        public UtmServer(string address, string fsrarId = null)
        {
            Url = (address.Contains("://") ? address : "http://" + address).TrimEnd('/');
            FsrarId = fsrarId;
            listener.Prefixes.Add(Url + "/");
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public IList<Doc> Documents { get { lock (sync) return docs.ToList(); } }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch { return; }
                try { Handle(ctx); }
                catch (Exception ex) { Write(ctx, 500, ex.Message); }
            }
        }

        private void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            var parts = req.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            if (parts.Length < 2 || parts[0] != "opt" || (parts[1] != "in" && parts[1] != "out")) { Write(ctx, 404, "not found"); return; }
            string dir = parts[1];
            if (req.HttpMethod == "POST" && parts.Length == 3)
            {
                string body;
                using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                string xml = req.ContentType != null && req.ContentType.StartsWith("multipart/") ? FilePart(body, req.ContentType) : body;
                if (dir == "in") Write(ctx, 200, Receive(parts[2], xml));
                else { Arrive(parts[2], xml, null); Write(ctx, 200, "<A><ver>2</ver></A>"); }
                return;
            }
            if (parts.Length == 4 && int.TryParse(parts[3], out int id))
            {
                Doc doc;
                lock (sync) doc = docs.FirstOrDefault(d => d.Id == id && d.Direction == dir && d.Type.Equals(parts[2], StringComparison.OrdinalIgnoreCase));
                if (doc == null) { Write(ctx, 404, "not found"); return; }
                if (req.HttpMethod == "DELETE") { lock (sync) docs.Remove(doc); Write(ctx, 200, string.Empty); return; }
                Write(ctx, 200, doc.Xml);
                return;
            }
            if (req.HttpMethod != "GET") { Write(ctx, 405, "method"); return; }
            IEnumerable<Doc> list;
            lock (sync) list = docs.Where(d => d.Direction == dir).ToList();
            string replyId = req.QueryString["replyId"];
            if (parts.Length == 4 && parts[2] == "waybill") replyId = parts[3];
            else if (parts.Length == 3) list = list.Where(d => d.Type.Equals(parts[2], StringComparison.OrdinalIgnoreCase));
            if (replyId != null) list = list.Where(d => d.ReplyId == replyId);
            var a = new XElement("A", list.Select(d => new XElement("url", d.ReplyId == null ? null : new XAttribute("replyId", d.ReplyId),
                $"{Url}/opt/{dir}/{d.Type}/{d.Id}")), new XElement("ver", 2));
            Write(ctx, 200, a.ToString());
        }

        /// <summary>The shop sends a document: keep it and answer it</summary>
        private string Receive(string type, string xml)
        {
            string transportId = Guid.NewGuid().ToString();
            var kept = Add("in", type, transportId, xml);
            string sign;
            using (var sha = SHA256.Create())
                sign = BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(xml ?? string.Empty))).Replace("-", string.Empty);

            XDocument doc = null;
            string error = null;
            try { doc = XDocument.Parse(xml); }
            catch (Exception ex) { error = "Документ не разобран: " + ex.Message; }
            string owner = doc?.Descendants().FirstOrDefault(e => e.Name.LocalName == "FSRAR_ID")?.Value;
            if (error == null && string.IsNullOrWhiteSpace(owner)) error = "Не указан FSRAR_ID отправителя";
            if (error == null && FsrarId != null && owner != FsrarId) error = $"FSRAR_ID {owner} не принадлежит этому УТМ ({FsrarId})";
            XElement body = doc?.Root?.Element(Ns + "Document")?.Elements().FirstOrDefault();
            if (error == null && body == null) error = "Нет тела документа (Document)";
            kept.Rejected = error != null;

            Ticket(owner, transportId, type, body, error == null, error ?? $"Документ {type} принят УТМ, проверка пройдена");
            if (error == null)
                Answer(owner, transportId, type, body);
            return new XElement("A", new XElement("url", transportId), new XElement("sign", sign), new XElement("ver", 2)).ToString();
        }

        /// <summary>Second answers: the operation result of an act, the balance reply</summary>
        private void Answer(string owner, string transportId, string type, XElement body)
        {
            string name = body.Name.LocalName;
            if (name.StartsWith("WayBillAct"))
            {
                string regId = Value(body, "WBRegId");
                string isAccept = Value(body, "IsAccept");
                XDocument form2 = FindForm2(regId);
                if (form2 == null)
                    Operation(owner, transportId, type, body, "Confirm", false, $"Накладная {regId} не найдена");
                else
                    Operation(owner, transportId, type, body, isAccept == "Rejected" ? "Reject" : "Confirm", true,
                        $"Акт ({isAccept}) на накладную {regId} проведён");
            }
            else if (name == "RequestRepealWB")
                Operation(owner, transportId, type, body, "UnConfirm", FindForm2(Value(body, "WBRegId")) != null, "Запрос на отмену проведения обработан");
            else if (name == "QueryRests_v3" || name == "QueryRests_v2" || name == "QueryRests")
                Add("out", "ReplyRests_v3", transportId, Wrap(owner, RestsR1()).ToString());
            else if (name == "QueryRestsShop_v2")
                Add("out", "ReplyRestsShop_v2", transportId, Wrap(owner, RestsR2()).ToString());
        }

        /// <summary>A document arrives from EGAIS; a waybill gets its registration (FORM2REGINFO)</summary>
        public Doc Arrive(string type, string xml, string replyId)
        {
            var doc = Add("out", type, replyId, xml);
            XDocument x = XDocument.Parse(xml);
            XElement body = x.Root?.Element(Ns + "Document")?.Elements().FirstOrDefault();
            if (body != null && body.Name.LocalName.StartsWith("WayBill") && !body.Name.LocalName.StartsWith("WayBillAct"))
            {
                int reg = Interlocked.Increment(ref lastRegId);
                string wbRegId = "TTN-" + reg.ToString("D10");
                var header = body.Elements().FirstOrDefault(e => e.Name.LocalName == "Header");
                var form2 = new XElement(Ns + "TTNInformF2Reg",
                    new XElement(Wbr + "Header",
                        new XElement(Wbr + "Identity", Value(body, "Identity")),
                        new XElement(Wbr + "WBRegId", wbRegId),
                        new XElement(Wbr + "WBNUMBER", Value(header, "NUMBER")),
                        new XElement(Wbr + "WBDate", Value(header, "Date"))),
                    new XElement(Wbr + "Content", Positions(body).Select((p, i) => new XElement(Wbr + "Position",
                        new XElement(Wbr + "Identity", Value(p, "Identity")),
                        new XElement(Wbr + "InformF2RegId", $"FB-{reg:D6}{i + 1:D4}"),
                        new XElement(Wbr + "BottlingDate", Value(header, "Date"))))));
                Add("out", "FORM2REGINFO", replyId, Wrap(x.Root.Element(Ns + "Owner")?.Value, form2).ToString());
            }
            return doc;
        }

        private void Ticket(string owner, string transportId, string type, XElement body, bool accepted, string comment)
        {
            var ticket = new XElement(Ns + "Ticket",
                new XElement(Tc + "TicketDate", Now()),
                new XElement(Tc + "Identity", Value(body, "Identity")),
                new XElement(Tc + "DocId", transportId),
                new XElement(Tc + "TransportId", transportId),
                new XElement(Tc + "RegID", Value(body, "WBRegId")),
                new XElement(Tc + "DocType", type),
                new XElement(Tc + "Result",
                    new XElement(Tc + "Conclusion", accepted ? "Accepted" : "Rejected"),
                    new XElement(Tc + "ConclusionDate", Now()),
                    new XElement(Tc + "Comments", comment)));
            Add("out", "Ticket", transportId, Wrap(owner, ticket).ToString());
        }

        private void Operation(string owner, string transportId, string type, XElement body, string operation, bool accepted, string comment)
        {
            var ticket = new XElement(Ns + "Ticket",
                new XElement(Tc + "TicketDate", Now()),
                new XElement(Tc + "DocId", transportId),
                new XElement(Tc + "TransportId", transportId),
                new XElement(Tc + "RegID", Value(body, "WBRegId")),
                new XElement(Tc + "DocType", type),
                new XElement(Tc + "OperationResult",
                    new XElement(Tc + "OperationName", operation),
                    new XElement(Tc + "OperationResult", accepted ? "Accepted" : "Rejected"),
                    new XElement(Tc + "OperationDate", Now()),
                    new XElement(Tc + "OperationComment", comment)));
            Add("out", "Ticket", transportId, Wrap(owner, ticket).ToString());
        }

        /// <summary>Register 1: positions of the waybills whose act was accepted, by form B number</summary>
        private XElement RestsR1()
        {
            XNamespace rst = "http://fsrar.ru/WEGAIS/ReplyRests_v3";
            var rows = new List<XElement>();
            foreach (var accepted in AcceptedWaybills())
                foreach (var p in Positions(accepted.Item1))
                {
                    decimal quantity = accepted.Item3.TryGetValue(Value(p, "Identity"), out decimal real) ? real : Number(Value(p, "Quantity"));
                    if (quantity <= 0) continue;
                    rows.Add(new XElement(rst + "StockPosition",
                        new XElement(rst + "Quantity", quantity.ToString(CultureInfo.InvariantCulture)),
                        new XElement(rst + "InformF1RegId", Value(p, "FARegId")),
                        new XElement(rst + "InformF2RegId", FormB(accepted.Item2, Value(p, "Identity"))),
                        Product(p, rst)));
                }
            return new XElement(Ns + "ReplyRests_v3", new XElement(rst + "RestsDate", Now()), new XElement(rst + "Products", rows));
        }

        /// <summary>Register 2: transfers to the shop register less transfers back, by product code</summary>
        private XElement RestsR2()
        {
            XNamespace rst = "http://fsrar.ru/WEGAIS/ReplyRestsShop_v2";
            var totals = new Dictionary<string, decimal>();
            foreach (var d in Documents.Where(d => d.Direction == "in" && !d.Rejected))
            {
                XElement body = XDocument.Parse(d.Xml).Root?.Element(Ns + "Document")?.Elements().FirstOrDefault();
                if (body == null || (body.Name.LocalName != "TransferToShop" && body.Name.LocalName != "TransferFromShop")) continue;
                int sign = body.Name.LocalName == "TransferToShop" ? 1 : -1;
                foreach (var p in Positions(body))
                {
                    string code = Value(p, "ProductCode");
                    totals[code] = (totals.TryGetValue(code, out decimal q) ? q : 0) + sign * Number(Value(p, "Quantity"));
                }
            }
            var products = AcceptedWaybills().SelectMany(w => Positions(w.Item1)).ToList();
            return new XElement(Ns + "ReplyRestsShop_v2", new XElement(rst + "RestsDate", Now()), new XElement(rst + "Products",
                totals.Where(t => t.Value > 0).Select(t => new XElement(rst + "ShopPosition",
                    new XElement(rst + "Quantity", t.Value.ToString(CultureInfo.InvariantCulture)),
                    Product(products.FirstOrDefault(p => Value(p.Elements().FirstOrDefault(e => e.Name.LocalName == "Product"), "AlcCode") == t.Key), rst)))));
        }

        /// <summary>Waybills held here with an accepted act sent for them that passed the check: (waybill, FORM2REGINFO, real quantities by position)</summary>
        private List<Tuple<XElement, XDocument, Dictionary<string, decimal>>> AcceptedWaybills()
        {
            var result = new List<Tuple<XElement, XDocument, Dictionary<string, decimal>>>();
            var all = Documents;
            foreach (var act in all.Where(d => d.Direction == "in" && !d.Rejected).Select(d => XDocument.Parse(d.Xml).Root?.Element(Ns + "Document")?.Elements().FirstOrDefault())
                         .Where(b => b != null && b.Name.LocalName.StartsWith("WayBillAct") && Value(b, "IsAccept") != "Rejected"))
            {
                XDocument form2 = FindForm2(Value(act, "WBRegId"));
                if (form2 == null) continue;
                string identity = Value(form2.Root, "Identity");
                var waybill = all.Where(d => d.Direction == "out" && d.Type.StartsWith("WayBill", StringComparison.OrdinalIgnoreCase))
                    .Select(d => XDocument.Parse(d.Xml).Root?.Element(Ns + "Document")?.Elements().FirstOrDefault())
                    .FirstOrDefault(b => b != null && Value(b, "Identity") == identity);
                if (waybill == null) continue;
                var real = Positions(act).ToDictionary(p => Value(p, "Identity"), p => Number(Value(p, "RealQuantity")));
                result.Add(Tuple.Create(waybill, form2, real));
            }
            return result;
        }

        private XDocument FindForm2(string regId)
        {
            if (string.IsNullOrEmpty(regId)) return null;
            return Documents.Where(d => d.Direction == "out" && d.Type == "FORM2REGINFO").Select(d => XDocument.Parse(d.Xml))
                .FirstOrDefault(x => Value(x.Root, "WBRegId") == regId);
        }

        private static string FormB(XDocument form2, string identity) =>
            Value(form2.Descendants().FirstOrDefault(e => e.Name.LocalName == "Position" && Value(e, "Identity") == identity), "InformF2RegId");

        /// <summary>The position's product, under the reply's namespace, its own content kept</summary>
        private static XElement Product(XElement position, XNamespace ns)
        {
            var product = position?.Elements().FirstOrDefault(e => e.Name.LocalName == "Product");
            return product == null ? null : new XElement(ns + "Product", product.Elements());
        }

        private static IEnumerable<XElement> Positions(XElement body) =>
            body.Elements().Where(e => e.Name.LocalName == "Content").SelectMany(c => c.Elements().Where(e => e.Name.LocalName == "Position"));

        private static string Value(XElement root, string localName) =>
            root?.Descendants().FirstOrDefault(e => e.Name.LocalName == localName)?.Value ?? string.Empty;

        private static decimal Number(string s) => decimal.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out decimal d) ? d : 0;

        private static string Now() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);

        private XDocument Wrap(string owner, XElement body) =>
            new XDocument(new XElement(Ns + "Documents", new XAttribute("Version", "1.0"), new XAttribute(XNamespace.Xmlns + "ns", Ns.NamespaceName),
                new XElement(Ns + "Owner", new XElement(Ns + "FSRAR_ID", owner ?? FsrarId ?? string.Empty)),
                new XElement(Ns + "Document", body)));

        private Doc Add(string direction, string type, string replyId, string xml)
        {
            var doc = new Doc { Id = Interlocked.Increment(ref lastId), Direction = direction, Type = type, ReplyId = replyId, Xml = xml };
            lock (sync) docs.Add(doc);
            return doc;
        }

        /// <summary>The content of the multipart field xml_file</summary>
        private static string FilePart(string body, string contentType)
        {
            string boundary = "--" + contentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
            foreach (var part in body.Split(new[] { boundary }, StringSplitOptions.RemoveEmptyEntries))
            {
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                if (headerEnd < 0 || !part.Substring(0, headerEnd).Contains("name=\"xml_file\"")) continue;
                string content = part.Substring(headerEnd + 4);
                return content.EndsWith("\r\n") ? content.Substring(0, content.Length - 2) : content;
            }
            return string.Empty;
        }

        private static void Write(HttpListenerContext ctx, int status, string text)
        {
            try
            {
                var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (HttpListenerException) { }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
