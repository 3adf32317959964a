// Part of the EDO operators stand-in: the HTTP server, the accounts and the documents it keeps.
// Each operator answers the requests of its client in CylaRen.Methods (PlatformaMethods, PotokMethods,
// CttByMethods, BidmartByMethods) with the JSON shapes those clients read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.Pkcs;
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
    }

    public class EdoOperatorsServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly object sync = new object();
        readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        readonly Dictionary<string, Account> stamps = new Dictionary<string, Account>();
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

        /// <summary>Base address with a trailing slash; the operators are under platforma/, potok/, cttby/, bidmartby/.</summary>
        public string Url { get; }

        /// <summary>Accounts from JSON: a list of Account objects.</summary>
        public void LoadAccounts(string json)
        {
            lock (sync) Accounts.AddRange(JsonConvert.DeserializeObject<List<Account>>(json));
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
                case "bidmartby": return Belarus(parts[0], method, parts.Skip(1).ToArray(), authorization, body);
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
            string number = d.Number, date = d.Date.ToString("dd.MM.yyyy"), function = null;
            decimal sum = 0, vat = 0;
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
            switch (p[0])
            {
                case "doctypes":
                    return Json(200, new { result = new[] { new { id = 8, formalized = true }, new { id = 12, formalized = true }, new { id = 31, formalized = true }, new { id = 1, formalized = false } } });
                case "docstatuses":
                    // status ids: 1 sent, 3 signed (completed)
                    return Json(200, new { result = new { completed = new[] { new { idList = new[] { "3" } } } } });
                case "docflows":
                    var list = Documents.Where(d => d.Operator == "potok" && d.Recipient == me.Box);
                    return Json(200, new { result = new { data = list.Select(d => new { id = d.Id, docTypeId = int.TryParse(d.Type, out int t) ? t : 1, invoice_num = d.Number, Status = d.Status, statusEDO = d.Status == "Подписан" ? 3 : 1, type = d.Type }) } });
            }
            return Json(404, new { status = new { code = 404, message = "not found" } });
        }
        #endregion

        #region CTT.by, Bidmart.by
        Reply Belarus(string op, string method, string[] p, string authorization, string body)
        {
            if (p[0] == "auth" && method == "POST")
            {
                var request = JObject.Parse(body);
                var account = Accounts.FirstOrDefault(a => a.Operator == op && a.Login == (string)request["username"] && a.Password == (string)request["password"]);
                if (account == null)
                    return Json(401, new { message = "Неверный логин или пароль" });
                return Json(200, new { uuid = NewSession(account) });
            }
            var me = Session(op, authorization);
            if (me == null)
                return Json(401, new { message = "Нет входа" });
            if (p[0] == "profile" && p.Length == 2)
                return p[1] == "user" ? Json(200, new { firstName = me.UserName }) : Json(200, new { name = me.Name, accountNumber = me.Box, id = me.OrgId });
            if (p.Length >= 2 && p[1] == "documents")
            {
                string type = p[0];
                var mine = Documents.Where(d => d.Operator == op && d.Type == type && (d.Recipient == me.Box || d.Sender == me.Box));
                if (p.Length == 2 && method == "POST")
                    return Json(200, new { content = mine.Select(d => BelarusItem(d, me)) });
                if (p.Length == 3 && int.TryParse(p[2], out int id))
                {
                    var doc = mine.FirstOrDefault(d => d.Id == id);
                    return doc == null ? Json(404, new { message = "Документ не найден" }) : Json(200, Encoding.UTF8.GetString(doc.Content));
                }
            }
            return Json(404, new { message = "not found" });
        }

        object BelarusItem(Document d, Account me) => new
        {
            id = d.Id,
            documentNumber = d.Number,
            messageType = d.Type,
            typeDoc = d.Type,
            senderId = Accounts.FirstOrDefault(a => a.Operator == d.Operator && a.Box == d.Sender)?.OrgId ?? 0,
            isInDoc = d.Recipient == me.Box,
            StatusEdo = d.Status,
        };
        #endregion
    }
}
