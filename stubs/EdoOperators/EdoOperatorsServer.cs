// Part of the EDO operators stand-in: the HTTP server, the accounts and the documents it keeps.
// Each operator answers the requests of its client in CylaRen.Methods (PlatformaMethods, PotokMethods,
// CttByMethods, BidmartByMethods) with the JSON shapes those clients read; /crypto/ is the local crypto proxy that
// CTT.by and Bidmart.by sign through.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EdoOperators
{
    /// <summary>A participant of an operator: certificate (Platforma, Potok) or login and password (CTT.by, Bidmart.by).</summary>
    public class Account
    {
        public string Operator { get; set; }
        public string Certificate { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
        public string Box { get; set; }
        public int OrgId { get; set; }
        public string Name { get; set; }
        public string Inn { get; set; }
        public string UserName { get; set; }
        public string Tarif { get; set; } = "Базовый";
        /// <summary>CTT.by, Bidmart.by: the signing certificate with its key (base64 PKCS#12) that the crypto proxy keeps, and its password.</summary>
        public string Key { get; set; }
        public string KeyPassword { get; set; }
    }

    /// <summary>A document an operator holds: who sent it to whom, its type, number and content.</summary>
    public class Document
    {
        public int Id { get; set; }
        public string Operator { get; set; }
        public string Type { get; set; }
        public string Number { get; set; }
        public string Sender { get; set; }
        public string Recipient { get; set; }
        public byte[] Content { get; set; }
        public string Status { get; set; } = "Отправлен";
        public DateTime Date { get; set; } = DateTime.Now;
        /// <summary>Potok: the receipt notice (ИОП) was signed. CTT.by, Bidmart.by: not sent yet (a draft), status id, the waybill a response draft answers.</summary>
        public bool IopSent { get; set; }
        public bool Draft { get; set; }
        public string StatusId { get; set; }
        public int BasedOn { get; set; }
        /// <summary>The XML made for signing (Potok's title, a Belarus document, its response or its 2650) and whether it came back signed.</summary>
        public byte[] Signing { get; set; }
        public bool Signed { get; set; }
    }

    public class EdoOperatorsServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly object sync = new object();
        readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        readonly Dictionary<string, Account> stamps = new Dictionary<string, Account>();
        /// <summary>Potok's ИОП and titles made for signing: uuid -> document, the account, the content it signs.</summary>
        readonly Dictionary<string, Tuple<Document, Account, string, bool>> pending = new Dictionary<string, Tuple<Document, Account, string, bool>>();
        int counter;

        public List<Account> Accounts { get; } = new List<Account>();
        public List<Document> Documents { get; } = new List<Document>();

        public EdoOperatorsServer(int port = 0)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Url = $"http://127.0.0.1:{port}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            listener.BeginGetContext(OnContext, null);
        }

        /// <summary>Base address with a trailing slash; the operators are under platforma/, potok/, cttby/, bidmartby/, the crypto proxy under crypto/.</summary>
        public string Url { get; }

        /// <summary>Accounts from JSON: a list of Account objects.</summary>
        public void LoadAccounts(string json)
        {
            lock (sync) Accounts.AddRange(JsonConvert.DeserializeObject<List<Account>>(json));
        }

        /// <summary>Every token given so far expires: the next call with one is answered 401.</summary>
        public void ExpireSessions()
        {
            lock (sync) sessions.Clear();
        }

        public void Dispose()
        {
            try { listener.Stop(); listener.Close(); } catch (ObjectDisposedException) { }
        }

        void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(ar);
                listener.BeginGetContext(OnContext, null);
            }
            catch (Exception) { return; }
            var response = context.Response;
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                Reply reply;
                lock (sync)
                    reply = Handle(context.Request.HttpMethod, context.Request.Url.AbsolutePath.Trim('/'), context.Request.QueryString, context.Request.Headers["Authorization"], body);
                response.StatusCode = reply.Status;
                response.ContentType = reply.ContentType;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                var bytes = Encoding.UTF8.GetBytes(ex.Message);
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            finally
            {
                response.Close();
            }
        }

        class Reply
        {
            public int Status;
            public string ContentType = "application/json; charset=utf-8";
            public byte[] Body = new byte[0];
        }

        static Reply Json(int status, object value) => new Reply { Status = status, Body = Encoding.UTF8.GetBytes(value is string s ? s : JsonConvert.SerializeObject(value)) };

        Reply Handle(string method, string path, System.Collections.Specialized.NameValueCollection query, string authorization, string body)
        {
            var parts = path.Split('/');
            switch (parts[0])
            {
                case "platforma": return Platforma(method, parts.Skip(1).ToArray(), query, authorization, body);
                case "potok": return Potok(method, parts.Skip(1).ToArray(), query, authorization, body);
                case "cttby":
                case "bidmartby": return Belarus(parts[0], method, parts.Skip(1).ToArray(), query, authorization, body);
                case "crypto": return Crypto(method, parts.Skip(1).ToArray(), body);
            }
            return Json(404, new { error = "unknown operator" });
        }

        Account Session(string op, string token)
        {
            if (token != null && token.StartsWith("Token ")) token = token.Substring(6);
            return token != null && sessions.TryGetValue(token, out var account) && account.Operator == op ? account : null;
        }

        string NewSession(Account account)
        {
            string token = Guid.NewGuid().ToString("N");
            sessions[token] = account;
            return token;
        }

        #region Platforma
        Reply Platforma(string method, string[] p, System.Collections.Specialized.NameValueCollection query, string authorization, string body)
        {
            if (p[0] == "auth" && method == "POST")
            {
                var request = JObject.Parse(body);
                string cert = (string)request["certificate"], box = (string)request["box"];
                var account = Accounts.FirstOrDefault(a => a.Operator == "platforma" && !string.IsNullOrEmpty(cert) && string.Equals(a.Certificate, cert, StringComparison.OrdinalIgnoreCase)
                    && (string.IsNullOrEmpty(box) || a.Box == box));
                if (account == null)
                    return Json(401, new { error = "Сертификат не зарегистрирован у оператора" });
                return Json(200, new { token = NewSession(account), tarif = account.Tarif });
            }
            var me = Session("platforma", authorization);
            if (me == null)
                return Json(401, new { error = "Нет входа" });
            if (p[0] == "participants" && p.Length == 2)
            {
                var found = Accounts.Where(a => a.Operator == "platforma" && a.Box == Uri.UnescapeDataString(p[1]));
                return Json(200, found.Select(a => new { Gid = a.Box, Details = new { Name = a.Name } }));
            }
            if (p[0] != "documents")
                return Json(404, new { error = "not found" });
            if (p.Length == 1 && method == "GET")
            {
                var types = (query["type"] ?? "").Split(',').Select(t => t.Trim()).Where(t => t != "").ToList();
                // the box's incoming documents (the connector keeps its outgoing ones itself)
                var list = Documents.Where(d => d.Operator == "platforma" && d.Recipient == me.Box && (types.Count == 0 || types.Contains(d.Type)));
                return Json(200, list.Select(PlatformaItem));
            }
            if (p.Length == 1 && method == "POST")
            {
                var request = JObject.Parse(body);
                string sender = (string)request["sender"], recipient = (string)request["recipient"];
                if (sender != me.Box)
                    return Json(403, new { error = "Отправитель не совпадает с ящиком входа" });
                if (!Accounts.Any(a => a.Operator == "platforma" && a.Box == recipient))
                    return Json(400, new { error = "Получатель не найден: " + recipient });
                byte[] content;
                try { content = Convert.FromBase64String((string)request["content"] ?? ""); }
                catch (FormatException) { return Json(400, new { error = "Содержимое не в base64" }); }
                if (content.Length == 0)
                    return Json(400, new { error = "Пустой документ" });
                var doc = new Document { Id = ++counter, Operator = "platforma", Type = (string)request["type"] ?? "UNFORMALIZED", Number = (string)request["number"], Sender = sender, Recipient = recipient, Content = content };
                Documents.Add(doc);
                return Json(200, PlatformaItem(doc));
            }
            var document = p.Length > 1 && int.TryParse(p[1], out int id) ? Documents.FirstOrDefault(d => d.Operator == "platforma" && d.Id == id && (d.Recipient == me.Box || d.Sender == me.Box)) : null;
            if (document == null)
                return Json(404, new { error = "Документ не найден" });
            if (p.Length == 2 && method == "GET")
                return Json(200, PlatformaItem(document));
            if (p.Length == 3 && p[2] == "content" && method == "GET")
            {
                if (query["pdf"] == "true")
                    return Json(404, new { error = "Печатная форма не формируется" });
                return new Reply { Status = 200, ContentType = "application/xml; charset=windows-1251", Body = document.Content };
            }
            if (p.Length == 3 && p[2] == "sign" && method == "POST")
            {
                if (document.Recipient != me.Box)
                    return Json(403, new { error = "Подписать может только получатель" });
                document.Status = "Подписан";
                return Json(200, PlatformaItem(document));
            }
            return Json(404, new { error = "not found" });
        }

        /// <summary>A list item as ItemDocumentsPlatforma reads it; number, date, seller and sums come from the UPD itself.</summary>
        object PlatformaItem(Document d)
        {
            var seller = Accounts.FirstOrDefault(a => a.Operator == "platforma" && a.Box == d.Sender);
            Upd(d, out string number, out string date, out string function, out decimal sum, out decimal vat);
            return new
            {
                id = d.Id,
                type = d.Type,
                status = d.Status,
                Status = d.Status,
                invoice_num = number,
                invoice_date = date,
                invoice_function = function,
                invoice_seller_name = seller?.Name,
                invoice_seller_inn = seller?.Inn,
                sum,
                vat,
                labeledGoods = false,
                sender = new { id = d.Sender },
            };
        }

        /// <summary>Number, date, function and sums of a UPD (windows-1251 XML); the document's own number and date where it has none.</summary>
        static void Upd(Document d, out string number, out string date, out string function, out decimal sum, out decimal vat)
        {
            number = d.Number; date = d.Date.ToString("dd.MM.yyyy"); function = null; sum = 0; vat = 0;
            try
            {
                var xml = XDocument.Parse(Encoding.GetEncoding(1251).GetString(d.Content));
                var doc = xml.Root?.Element("Документ");
                var sf = doc?.Element("СвСчФакт");
                number = (string)sf?.Attribute("НомерДок") ?? number;
                date = (string)sf?.Attribute("ДатаДок") ?? date;
                function = (string)doc?.Attribute("Функция");
                var total = doc?.Element("ТаблСчФакт")?.Element("ВсегоОпл");
                decimal.TryParse((string)total?.Attribute("СтТовУчНалВсего"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out sum);
                decimal.TryParse((string)total?.Element("СумНалВсего")?.Element("СумНал"), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out vat);
            }
            catch (Exception) { }
        }
        #endregion

        #region Potok
        Reply Potok(string method, string[] p, System.Collections.Specialized.NameValueCollection query, string authorization, string body)
        {
            if (p.Length == 2 && p[0] == "auth" && p[1] == "stamp")
            {
                if (method == "GET")
                {
                    var account = Accounts.FirstOrDefault(a => a.Operator == "potok" && string.Equals(a.Certificate, query["fingerprint"], StringComparison.OrdinalIgnoreCase));
                    if (account == null)
                        return Json(200, new { status = new { code = 1, message = "Сертификат не зарегистрирован у оператора" } });
                    string code = Guid.NewGuid().ToString("N");
                    stamps[code] = account;
                    return Json(200, new { status = new { code = 0 }, result = code });
                }
                var request = JObject.Parse(body);
                string operation = (string)request["operationCode"];
                if (operation == null || !stamps.TryGetValue(operation, out var signer))
                    return Json(200, new { status = new { code = 2, message = "Неизвестный код операции" } });
                stamps.Remove(operation);
                try
                {
                    var cms = new SignedCms();
                    cms.Decode(Convert.FromBase64String((string)request["certBase64"]));
                    cms.CheckSignature(true);
                    if (Encoding.UTF8.GetString(cms.ContentInfo.Content) != operation
                        || !string.Equals(cms.SignerInfos[0].Certificate.Thumbprint, signer.Certificate, StringComparison.OrdinalIgnoreCase))
                        return Json(200, new { status = new { code = 3, message = "Подпись не того сертификата или не того кода" } });
                }
                catch (Exception ex)
                {
                    return Json(200, new { status = new { code = 3, message = "Подпись не проверена: " + ex.Message } });
                }
                return Json(200, new { status = new { code = 0 }, result = new { sessionId = NewSession(signer), edoOrgId = signer.Box } });
            }
            var me = Session("potok", authorization);
            if (me == null)
                return Json(401, new { status = new { code = 401, message = "Нет входа" } });
            Document doc = int.TryParse(query["docId"], out int docId) ? Documents.FirstOrDefault(d => d.Operator == "potok" && d.Id == docId && (d.Recipient == me.Box || d.Sender == me.Box)) : null;
            switch (p[0])
            {
                case "doctypes":
                    return Json(200, new { result = new[] { new { id = 8, formalized = true }, new { id = 12, formalized = true }, new { id = 31, formalized = true }, new { id = 1, formalized = false } } });
                case "docstatuses":
                    // status ids: 1 sent, 3 signed (completed)
                    return Json(200, new { result = new { completed = new[] { new { idList = new[] { "3" } } } } });
                case "docflows":
                    if (method == "POST")
                        return PotokSend(me, JObject.Parse(body));
                    if (query["docId"] != null)
                        return doc == null ? Json(200, new { status = new { code = 4, message = "Документ не найден" } }) : Json(200, new { status = new { code = 0 }, result = PotokItem(doc) });
                    var list = Documents.Where(d => d.Operator == "potok" && d.Recipient == me.Box);
                    return Json(200, new { status = new { code = 0 }, result = new { data = list.Select(PotokItem) } });
                case "documents":
                    if (doc == null)
                        return Json(404, new { status = new { code = 4, message = "Документ не найден" } });
                    if (p.Length > 1 && p[1] == "pdf")
                        return Json(404, new { status = new { code = 404, message = "Печатная форма не формируется" } });
                    return new Reply { Status = 200, ContentType = "application/xml; charset=windows-1251", Body = doc.Content };
                case "iop":
                case "titul":
                    if (method == "POST" && p.Length == 2 && p[1] == "create")
                        return PotokCreate(me, p[0] == "iop", JObject.Parse(body));
                    if (method == "POST" && p.Length == 2 && p[1] == "send")
                        return PotokSigned(me, p[0] == "iop", JObject.Parse(body));
                    break;
            }
            return Json(404, new { status = new { code = 404, message = "not found" } });
        }

        /// <summary>A participant sends a UPD (base64 of its XML) to another participant's box: {recipient, docTypeId, content}.</summary>
        Reply PotokSend(Account me, JObject request)
        {
            string recipient = (string)request["recipient"];
            if (!Accounts.Any(a => a.Operator == "potok" && a.Box == recipient))
                return Json(200, new { status = new { code = 4, message = "Получатель не найден: " + recipient } });
            byte[] content;
            try { content = Convert.FromBase64String((string)request["content"] ?? ""); }
            catch (FormatException) { return Json(200, new { status = new { code = 4, message = "Содержимое не в base64" } }); }
            if (content.Length == 0)
                return Json(200, new { status = new { code = 4, message = "Пустой документ" } });
            var doc = new Document { Id = ++counter, Operator = "potok", Type = ((int?)request["docTypeId"] ?? 8).ToString(), Sender = me.Box, Recipient = recipient, Content = content, Status = "Получен" };
            Upd(doc, out string number, out _, out _, out _, out _);
            doc.Number = number;
            Documents.Add(doc);
            return Json(200, new { status = new { code = 0 }, result = PotokItem(doc) });
        }

        /// <summary>A docflow as Datum reads it: number and sums from the UPD; the actions left to the recipient (receipt notice and title, then the title, then none).</summary>
        object PotokItem(Document d)
        {
            Upd(d, out string number, out _, out _, out decimal sum, out decimal vat);
            bool signed = d.Status == "Подписан";
            return new
            {
                id = d.Id,
                docTypeId = int.TryParse(d.Type, out int t) ? t : 1,
                type = d.Type,
                invoice_num = number,
                Status = d.Status,
                statusEDO = signed ? 3 : 1,
                sum = sum.ToString(System.Globalization.CultureInfo.InvariantCulture),
                vat = vat.ToString(System.Globalization.CultureInfo.InvariantCulture),
                actions = signed ? "" : d.IopSent ? "W_BuyerTitle_Accept_Sign_Title" : "W_BuyerTitle_Accept_Sign_Title_Iop",
            };
        }

        /// <summary>
        /// iop/create {docId, thumbprint} or titul/create {document: {docId}, Value: {SigningOption, Thumbprint, ControlComment, SigningDate}}:
        /// the recipient's receipt notice or buyer's title made for the document, handed out (base64) to be signed with the login's certificate.
        /// </summary>
        Reply PotokCreate(Account me, bool iop, JObject request)
        {
            var value = request["Value"];
            int docId = iop ? (int?)request["docId"] ?? 0 : (int?)request["document"]?["docId"] ?? 0;
            string thumbprint = iop ? (string)request["thumbprint"] : (string)value?["Thumbprint"];
            var doc = Documents.FirstOrDefault(d => d.Operator == "potok" && d.Id == docId && d.Recipient == me.Box);
            if (doc == null)
                return Json(200, new { status = new { code = 4, message = "Документ не найден у получателя" } });
            if (!string.Equals(thumbprint, me.Certificate, StringComparison.OrdinalIgnoreCase))
                return Json(200, new { status = new { code = 5, message = "Сертификат не тот, которым выполнен вход" } });
            if (doc.Status == "Подписан")
                return Json(200, new { status = new { code = 6, message = "Документ уже подписан" } });
            Upd(doc, out string number, out string date, out _, out _, out _);
            var xml = iop
                ? new XElement("Файл", new XAttribute("ИдФайл", "ИОП_" + doc.Id),
                    new XElement("Документ", new XAttribute("ДатаПол", DateTime.Now.ToString("dd.MM.yyyy")),
                        new XElement("СведПолФайл", new XAttribute("НомерДок", number ?? ""), new XAttribute("ДатаДок", date ?? "")),
                        new XElement("Получатель", new XAttribute("ИдУчастЭДО", me.Box), new XAttribute("Наим", me.Name ?? ""))))
                : new XElement("Файл", new XAttribute("ИдФайл", "ТитулПок_" + doc.Id),
                    new XElement("Документ", new XAttribute("ВариантПодп", (string)value?["SigningOption"] ?? ""),
                        new XElement("СвПрин", new XAttribute("НомерДок", number ?? ""), new XAttribute("ДатаДок", date ?? ""),
                            new XAttribute("СодОпер", (string)value?["ControlComment"] ?? ""), new XAttribute("ДатаПрин", (string)value?["SigningDate"] ?? "")),
                        new XElement("Подписант", new XAttribute("ИдУчастЭДО", me.Box), new XAttribute("Наим", me.Name ?? ""))));
            string content = Convert.ToBase64String(Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting)));
            string uuid = Guid.NewGuid().ToString();
            pending[uuid] = Tuple.Create(doc, me, content, iop);
            return Json(200, new { status = new { code = 0 }, result = new { uuid, contentBase64 = content } });
        }

        /// <summary>iop/send or titul/send {Id, content}: the PKCS#7 over the content handed out, by the login's certificate; the title signs the document.</summary>
        Reply PotokSigned(Account me, bool iop, JObject request)
        {
            string uuid = (string)request["Id"];
            if (uuid == null || !pending.TryGetValue(uuid, out var made) || made.Item2 != me || made.Item4 != iop)
                return Json(200, new { status = new { code = 4, message = "Неизвестный документ для подписи" } });
            try
            {
                var cms = new SignedCms();
                cms.Decode(Convert.FromBase64String((string)request["content"] ?? ""));
                cms.CheckSignature(true);
                if (Encoding.UTF8.GetString(cms.ContentInfo.Content) != made.Item3
                    || !string.Equals(cms.SignerInfos[0].Certificate.Thumbprint, me.Certificate, StringComparison.OrdinalIgnoreCase))
                    return Json(200, new { status = new { code = 3, message = "Подписано не то содержимое или не тем сертификатом" } });
            }
            catch (Exception ex)
            {
                return Json(200, new { status = new { code = 3, message = "Подпись не проверена: " + ex.Message } });
            }
            pending.Remove(uuid);
            var doc = made.Item1;
            if (iop)
                doc.IopSent = true;
            else
            {
                doc.Status = "Подписан";
                doc.Signing = Convert.FromBase64String(made.Item3);
                doc.Signed = true;
            }
            return Json(200, new { status = new { code = 0 }, result = PotokItem(doc) });
        }
        #endregion

        #region CTT.by, Bidmart.by and the crypto proxy they sign through
        Reply Belarus(string op, string method, string[] p, System.Collections.Specialized.NameValueCollection query, string authorization, string body)
        {
            if (p[0] == "auth" && method == "POST")
            {
                var login = JObject.Parse(body);
                var account = Accounts.FirstOrDefault(a => a.Operator == op && a.Login == (string)login["username"] && a.Password == (string)login["password"]);
                if (account == null)
                    return Json(401, new { message = "Неверный логин или пароль" });
                return Json(200, new { uuid = NewSession(account) });
            }
            var me = Session(op, authorization);
            if (me == null)
                return Json(401, new { message = "Нет входа" });
            if (p[0] == "profile" && p.Length == 2)
                return p[1] == "user" ? Json(200, new { firstName = me.UserName }) : Json(200, new { name = me.Name, accountNumber = me.Box, id = me.OrgId });
            if (p[0] == "v1")
                p = p.Skip(1).ToArray();
            if (p.Length < 2)
                return Json(404, new { message = "not found" });
            string type = p[0];
            // the box's documents: received (sent to it) and its own, drafts included
            var mine = Documents.Where(d => d.Operator == op && d.Type == type && (d.Recipient == me.Box && !d.Draft || d.Sender == me.Box)).ToList();
            Document Find(string id) => int.TryParse(id, out int n) ? mine.FirstOrDefault(d => d.Id == n) : null;
            JObject request = method == "POST" && !string.IsNullOrWhiteSpace(body) ? JObject.Parse(body) : null;
            Document doc = p.Length > 2 ? Find(p[2]) : null;
            switch (p[1] + (p.Length > 2 && doc == null ? "/" + p[2] : "") + (p.Length > 3 ? "/" + p[3] : "") + " " + method)
            {
                case "documents POST":
                    return Json(200, new { content = mine.Select(d => BelarusItem(d, me)) });
                case "documents/list POST":
                    string number = (string)request?["documentNumber"];
                    return Json(200, new { content = mine.Where(d => number == null || d.Number == number).Select(d => BelarusItem(d, me)) });
                case "documents GET":
                    return Json(200, BelarusJson(doc));
                case "documents/based POST":
                    if (doc.Recipient != me.Box || doc.StatusId != "RECEIVED")
                        return Json(400, new { message = "Ответ создаётся на полученную накладную, получение которой подтверждено" });
                    var answer = new Document { Id = ++counter, Operator = op, Type = type, Number = doc.Number, Sender = me.Box, Recipient = doc.Sender, Draft = true, StatusId = "DRAFT", Status = "Черновик", BasedOn = doc.Id };
                    var answerJson = JObject.Parse(Encoding.UTF8.GetString(doc.Content));
                    answerJson["msgType"] = "BLRWBR";
                    answerJson["receiverUnp"] = Accounts.FirstOrDefault(a => a.Operator == op && a.Box == doc.Sender)?.Inn;
                    answerJson.Remove("shipTo");
                    answer.Content = Encoding.UTF8.GetBytes(answerJson.ToString(Formatting.None));
                    Documents.Add(answer);
                    return Json(200, BelarusJson(answer));
                case "drafts POST":
                    // a participant's new document to another (by its UNP): a draft until it is sent
                    var to = Accounts.FirstOrDefault(a => a.Operator == op && !string.IsNullOrEmpty(a.Inn) && a.Inn == (string)request?["receiverUnp"]);
                    if (to == null)
                        return Json(400, new { message = "Получатель не найден: " + (string)request?["receiverUnp"] });
                    var draft = new Document { Id = ++counter, Operator = op, Type = type, Number = (string)request["documentNumber"], Sender = me.Box, Recipient = to.Box, Draft = true, StatusId = "DRAFT", Status = "Черновик", Content = Encoding.UTF8.GetBytes(body) };
                    Documents.Add(draft);
                    return Json(200, new { id = draft.Id });
                case "drafts/xml POST":
                    doc = Find((string)request?["id"]);
                    if (doc == null || !doc.Draft || doc.Sender != me.Box)
                        return Json(404, new { message = "Черновик не найден" });
                    return Json(200, ForSigning(doc, BelarusXml(doc, doc.Type)));
                case "drafts/signed POST":
                    doc = Find((string)request?["id"]);
                    if (doc == null || !doc.Draft || doc.Sender != me.Box || doc.Signing == null)
                        return Json(404, new { message = "Черновик не найден или его XML не выдавался на подпись" });
                    if (!Convert.FromBase64String((string)request["xml"] ?? "").SequenceEqual(doc.Signing))
                        return Json(400, new { message = "XML не тот, что выдан на подпись" });
                    return SignedBy(me, doc, (string)request["signature"], "FINALLY_SIGNED_DRAFT", "Подписан");
                case "drafts GET":
                case "drafts/signed GET":
                    return doc.Draft && doc.Sender == me.Box ? Json(200, BelarusJson(doc)) : Json(404, new { message = "Черновик не найден" });
                case "drafts/xml GET":
                    return doc.Draft && doc.Sender == me.Box ? Json(200, ForSigning(doc, BelarusXml(doc, (string)JObject.Parse(Encoding.UTF8.GetString(doc.Content))["msgType"] ?? doc.Type))) : Json(404, new { message = "Черновик не найден" });
                case "drafts/send GET":
                    if (!doc.Draft || doc.Sender != me.Box)
                        return Json(400, new { message = "Документ уже отправлен" });
                    doc.Draft = false;
                    doc.StatusId = "TRANSFERRED";
                    doc.Status = "Передан";
                    var waybill = Documents.FirstOrDefault(d => d.Id == doc.BasedOn);
                    if (waybill != null)
                    {
                        waybill.StatusId = doc.StatusId = "CONFIRMED";
                        waybill.Status = doc.Status = "Подтвержден";
                    }
                    return Json(200, BelarusItem(doc, me));
                case "responses GET":
                    // the recipient's answer to a received document, made for signing
                    if (doc.Recipient != me.Box)
                        return Json(404, new { message = "Документ не найден среди входящих" });
                    return Json(200, ForSigning(doc, new XElement("Response", new XElement("DocumentID", doc.Id), new XElement("DocumentNumber", doc.Number),
                        new XElement("MsgSenderID", me.Inn ?? me.Box), new XElement("MsgReceiverID", Unp(op, doc.Sender)),
                        new XElement("Date", DateTime.Now.ToString("yyyy-MM-dd")))));
                case "responses/update POST":
                    doc = Find((string)request?["id"]);
                    if (doc == null || !doc.Draft || doc.Sender != me.Box)
                        return Json(404, new { message = "Черновик не найден" });
                    if (doc.Signed)
                        return Json(400, new { message = "EX2002 Draft already signed" });
                    if (query["validate"] == "true" && string.IsNullOrWhiteSpace((string)request["shipTo"]?["contact"]))
                        return Json(400, new { message = "Не указано, кто принял груз (shipTo.contact)" });
                    request.Remove("processingStatus");
                    doc.Content = Encoding.UTF8.GetBytes(request.ToString(Formatting.None));
                    doc.Signing = null;
                    return Json(200, BelarusJson(doc));
                case "responses/signed POST":
                    // {id, signature}: the answer to a received document, or a response draft, signed over the XML handed out
                    doc = Find((string)request?["id"]);
                    if (doc == null || doc.Signing == null || (doc.Draft ? doc.Sender : doc.Recipient) != me.Box)
                        return Json(404, new { message = "Документ не найден или его XML не выдавался на подпись" });
                    return doc.Draft ? SignedBy(me, doc, (string)request["signature"], "FINALLY_SIGNED_DRAFT", "Подписан") : SignedBy(me, doc, (string)request["signature"], "CONFIRMED", "Подтвержден");
                case "2650/create POST":
                    // the receipt notice of a transferred waybill, made for signing
                    doc = Find((string)request?["id"]);
                    if (doc == null || doc.Recipient != me.Box)
                        return Json(404, new { message = "Накладная не найдена среди входящих" });
                    if (doc.StatusId != "TRANSFERRED")
                        return Json(400, new { message = "EX1007 Аналогичное сообщение уже есть" });
                    return Json(200, ForSigning(doc, new XElement("BLRWBR_2650", new XElement("DocumentID", doc.Id), new XElement("DocumentNumber", doc.Number),
                        new XElement("MsgSenderID", me.Inn ?? me.Box), new XElement("Date", DateTime.Now.ToString("yyyy-MM-dd")))));
                case "2650/signed POST":
                    doc = Find((string)request?["id"]);
                    if (doc == null || doc.Recipient != me.Box || doc.Signing == null)
                        return Json(404, new { message = "Извещение не выдавалось на подпись" });
                    if (!Convert.FromBase64String((string)request["xml"] ?? "").SequenceEqual(doc.Signing))
                        return Json(400, new { message = "XML не тот, что выдан на подпись" });
                    var received = SignedBy(me, doc, (string)request["signature"], "RECEIVED", "Получен");
                    doc.Signed = false;
                    doc.Signing = null;
                    return received;
            }
            return Json(404, new { message = "not found" });
        }

        object BelarusItem(Document d, Account me) => new
        {
            id = d.Id,
            documentNumber = d.Number,
            messageType = (string)JObject.Parse(Encoding.UTF8.GetString(d.Content))["msgType"] ?? d.Type,
            typeDoc = d.Type,
            senderId = Accounts.FirstOrDefault(a => a.Operator == d.Operator && a.Box == d.Sender)?.OrgId ?? 0,
            isInDoc = d.Recipient == me.Box,
            StatusEdo = d.Status,
            StatusidEdo = d.StatusId,
        };

        /// <summary>The document's JSON as it was sent or last saved, with its id, number and processing status.</summary>
        static JObject BelarusJson(Document d)
        {
            var json = JObject.Parse(Encoding.UTF8.GetString(d.Content));
            json["id"] = d.Id;
            json["documentNumber"] = d.Number;
            json["processingStatus"] = new JObject { ["id"] = d.StatusId, ["name"] = d.Status };
            return json;
        }

        /// <summary>A Belarus document as XML: header (parties' UNP), number and the goods' names and quantities from its JSON.</summary>
        XElement BelarusXml(Document d, string root)
        {
            var json = JObject.Parse(Encoding.UTF8.GetString(d.Content));
            return new XElement(root,
                new XElement("MessageHeader", new XElement("MessageID", d.Id), new XElement("MsgSenderID", Unp(d.Operator, d.Sender)), new XElement("MsgReceiverID", Unp(d.Operator, d.Recipient))),
                new XElement("DocumentNumber", d.Number),
                json.SelectTokens("$..[?(@.fullName)]").Select(item => new XElement("Item", new XElement("FullName", (string)item["fullName"]),
                    new XElement("Quantity", (string)item["quantityDespatch"] ?? (string)item["quantity"]), new XElement("Contact", (string)json["shipTo"]?["contact"]))));
        }

        /// <summary>A box's UNP: the INN of the operator's account with that box (none: the box itself).</summary>
        string Unp(string op, string box) => Accounts.FirstOrDefault(a => a.Operator == op && a.Box == box)?.Inn ?? box;

        /// <summary>XML handed out for signing ({id, xmlBody, xmlBase64}); the signature that comes back is checked against it.</summary>
        static object ForSigning(Document d, XElement xml)
        {
            d.Signing = Encoding.UTF8.GetBytes(xml.ToString(SaveOptions.DisableFormatting));
            d.Signed = false;
            return new { id = d.Id, xmlBody = Encoding.UTF8.GetString(d.Signing), xmlBase64 = Convert.ToBase64String(d.Signing) };
        }

        /// <summary>The detached PKCS#7 (base64) over the XML handed out must verify and be made with the participant's own key; then the document takes the status.</summary>
        Reply SignedBy(Account me, Document doc, string signature, string statusId, string status)
        {
            try
            {
                var cms = new SignedCms(new ContentInfo(doc.Signing), true);
                cms.Decode(Convert.FromBase64String(signature ?? ""));
                cms.CheckSignature(true);
                if (me.Key == null || !string.Equals(cms.SignerInfos[0].Certificate.Thumbprint, KeyCertificate(me).Thumbprint, StringComparison.OrdinalIgnoreCase))
                    return Json(400, new { message = "Подпись сделана не ключом участника" });
            }
            catch (Exception ex)
            {
                return Json(400, new { message = "Подпись не проверена: " + ex.Message });
            }
            doc.Signed = true;
            doc.StatusId = statusId;
            doc.Status = status;
            return Json(200, BelarusJson(doc));
        }

        readonly Dictionary<Account, X509Certificate2> keys = new Dictionary<Account, X509Certificate2>();
        X509Certificate2 KeyCertificate(Account a)
        {
            if (!keys.TryGetValue(a, out var certificate))
                keys[a] = certificate = new X509Certificate2(Convert.FromBase64String(a.Key), a.KeyPassword ?? "");
            return certificate;
        }

        /// <summary>
        /// The local crypto proxy (SC CryptoProxy) that CTT.by and Bidmart.by sign through: OPTIONS sign (is it running),
        /// certificates (the participants' keys it keeps), sign {Auth: {KeyID, Password}, DataB64 or Data} - a detached PKCS#7
        /// made with the key, opened with the password given.
        /// </summary>
        Reply Crypto(string method, string[] p, string body)
        {
            if (method == "OPTIONS")
                return new Reply { Status = 200 };
            if (p[0] == "certificates" && method == "GET")
                return Json(200, new { Certificates = Accounts.Where(a => a.Key != null).Select(a => new { PubKeyID = KeyCertificate(a).Thumbprint, SubjectName = KeyCertificate(a).Subject }) });
            if (p[0] != "sign" || method != "POST")
                return Json(404, new { ErrorCode = 404, ErrorMessage = "not found" });
            var request = JObject.Parse(body);
            string keyId = (string)request["Auth"]?["KeyID"];
            var account = Accounts.FirstOrDefault(a => a.Key != null && string.Equals(KeyCertificate(a).Thumbprint, keyId, StringComparison.OrdinalIgnoreCase));
            if (account == null)
                return Json(200, new { ErrorCode = 1, ErrorMessage = "Ключ не найден: " + keyId });
            X509Certificate2 key;
            try { key = new X509Certificate2(Convert.FromBase64String(account.Key), (string)request["Auth"]?["Password"] ?? ""); }
            catch (System.Security.Cryptography.CryptographicException) { return Json(200, new { ErrorCode = 2, ErrorMessage = "Неверный пароль к ключу" }); }
            var data = request["DataB64"];
            byte[] bytes = data != null && data.Type == JTokenType.String ? Convert.FromBase64String((string)data)
                : request["Data"]?.Type == JTokenType.Array ? request["Data"].ToObject<List<byte>>().ToArray() : new byte[0];
            if (bytes.Length == 0)
                return Json(200, new { ErrorCode = 3, ErrorMessage = "Нет данных для подписи" });
            var cms = new SignedCms(new ContentInfo(bytes), true);
            cms.ComputeSignature(new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, key) { IncludeOption = System.Security.Cryptography.X509Certificates.X509IncludeOption.EndCertOnly });
            return Json(200, new { ErrorCode = 0, ResultB64 = Convert.ToBase64String(cms.Encode()) });
        }
        #endregion
    }
}
