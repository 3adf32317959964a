/*
 * Talks to a remote marking-code service over HTTPS with RestSharp. It obtains a bearer token by
 * signing a server-issued challenge with a certificate from the current user's store, then signs
 * and posts documents, pages through code lists, runs violation-query tasks, and checks code
 * status through the fastest of several CDN hosts. Two authorization styles coexist: methods that
 * send "Bearer " + tocken need GetTocken to have succeeded first (the parameterless constructor
 * does this), while the CDN and KKT methods send AuthKey in an X-API-KEY header and need one of
 * the key-taking constructors. The chosen CDN host and the time it was picked are kept in shared
 * settings and configuration, so later instances and the static health check reuse them. Document
 * methods share the document property: SendDocTapConnect builds it, SendDoc adds a detached
 * signature, and CreateDoc posts it.
 */
using LormeVan.Resources;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Holds per-instance state (token, certificates, current document, accumulated code list) that
    /// its methods read and write, so one instance carries a session from the token request through
    /// to document posting.
    /// </summary>
    public class ChZMethods
    {
        #region [Fields]

        /// <summary>
        /// Relative path appended to HostCdnChz to fetch the list of candidate CDN hosts.
        /// </summary>
        private const string CdnInfo = "/api/v4/true-api/cdn/info";
        /// <summary>
        /// Relative health-check path appended both to each candidate host and to the stored active
        /// host; it is public so the static GetHealthActiveCDN and outside code can build the same
        /// address.
        /// </summary>
        public const string CdnHealth = "/api/v4/true-api/cdn/health/check";
        /// <summary>
        /// Relative path appended to the active CDN host for the code status check in
        /// GetExciseInfoKKT.
        /// </summary>
        private const string CdnCheckMark = "/api/v4/true-api/codes/check";

        /// <summary>
        /// Certificate found or picked by GetCertificate during GetTocken. The X509Certificate2
        /// copy below is what the signing methods use, so SendDoc relies on an earlier successful
        /// GetTocken on the same instance.
        /// </summary>
        private X509Certificate x509Certificate;
        private X509Certificate2 x509Certificate2;

        /// <summary>
        /// API key sent as X-API-KEY by the CDN and KKT methods and also used in the configuration
        /// key for the last CDN request time. It stays empty after the parameterless constructor,
        /// which makes GetExciseInfoKKT return false at once.
        /// </summary>
        private string AuthKey = string.Empty;
        /// <summary>
        /// Sent as the inn field of the code check request body built in GetExciseInfoKKT.
        /// </summary>
        private string INN = string.Empty;

        #endregion  // [Fields]

        #region [Properties]

        /// <summary>
        /// Bearer token from the last GetTocken call. It is reset to empty at the start of each
        /// attempt, so it stays empty when an attempt fails.
        /// </summary>
        public string tocken
        {
            get;
            set;
        }
        /// <summary>
        /// Document shared by SendDoc, which fills its signature from its doc text, and
        /// CreateDoc/CreateDocKKT, which serialize the whole object as the request body.
        /// </summary>
        public CreateDoc document
        {
            get;
            set;
        }
        /// <summary>
        /// Result of the token request made by the parameterless constructor; the other
        /// constructors leave it false.
        /// </summary>
        public bool isToken
        {
            get;
            set;
        }
        /// <summary>
        /// Сертификат
        /// </summary>
        public string thumbPrint
        {
            // Starts from the configured certificate thumbprint. When that is empty,
            // GetCertificate lets the user pick a certificate and stores the pick's thumbprint
            // here, for this instance only.
            get;
            set;
        } = CurrentSettings_v2.ChZ_Certificate;
        /// <summary>
        /// Требуется ли заново получить CDN площадки:
        /// </summary>
        public bool IsNeedRequestCDN
        {
            // Checks in order: no active host stored, no recorded time (empty or NotConf), or a
            // recorded time six or more hours old each mean a refresh is needed. Example: last
            // request at 10:00 and now 15:00 gives 16:00 > 15:00, so the result is false; at 16:30
            // it returns true. Any exception also yields true, so a broken setting leads to a
            // fresh host lookup rather than a stale host.
            get
            {
                try
                {
                    // Если не заполнен [ActiveCdnChz] – требуется получить список CDN площадок:
                    if (string.IsNullOrWhiteSpace(CurrentSettings_v2.ActiveCdnChz))
                        return true;

                    // Получаем дату последнего обнавления (+ 6ч по умолчанию):
                    string sLastReqCdnChz = Configuration_v2.Get("LastReqCdn;" + this.AuthKey, 0);

                    // The key read above includes AuthKey and matches what GetExciseInfoKKT writes
                    // after a refresh, so each API key keeps its own timestamp.
                    if (string.IsNullOrWhiteSpace(sLastReqCdnChz) || sLastReqCdnChz.Equals("NotConf"))
                        return true;

                    // If the text doesn't parse, the date stays DateTime.MinValue, so the six-hour
                    // test below fails and a refresh is requested.
                    DateTime.TryParse(sLastReqCdnChz, out DateTime dtLastReqCdnChz);

                    // Если с момента обновления не прошло 6 часов – обновлять CDN не нужно:
                    if (dtLastReqCdnChz.AddHours(6) > DateTime.Now)
                        return false;

                    // Во всех остальных случаях CDN обновить требуется:
                    return true;
                }
                catch (Exception ex)
                {
                    AppLogs.MessageLog(
                        ex,
                        "Method [ChZMethods.IsNeedRequestCDN]",
                        ELogStatus.Information);
                    return true;
                }
            }
        }

        #endregion // [Properties]

        /// <summary>
        /// Collects every page returned by GetExciseList. It is never cleared here, so a second
        /// listing on the same instance appends to the first.
        /// </summary>
        public List<ResultExcises> resultList = new List<ResultExcises>();

        #region [.ctor()]
        /// <summary>
        /// Requests a token during construction, which makes network calls and may show a
        /// certificate-picker dialog when no thumbprint is configured. A failure is recorded in
        /// isToken rather than thrown.
        /// </summary>
        public ChZMethods()
        {
            this.isToken = GetTocken();
        }
        /// <summary>
        /// Конструктор для запросов: Получение CDN –> Получение состояния КМ для онлайн ККТ
        /// </summary>
        /// <param name="isKKt"></param>
        public ChZMethods(bool isKKt)
        {
            // Takes the API key from settings and requests no token, so this instance suits the
            // X-API-KEY methods.
            this.AuthKey = CurrentSettings_v2.ChZ_AuthKey;
        }
        /// <summary>
        /// Конструктор для запросов: Получение CDN –> Получение состояния КМ для онлайн ККТ
        /// </summary>
        /// <param name="authKey">Ключ авторизации</param>
        public ChZMethods(string authKey)
        {
            // Same as the constructor above, but with a caller-supplied key.
            this.AuthKey = authKey;
        }

        #endregion//[.ctor()]

        /// <summary>
        /// Runs the challenge-response login. GetAuth fetches a JSON challenge with uuid and data,
        /// the data is signed as an attached CMS message with the user's certificate, and the
        /// Base64 signature is posted back with the uuid (plus inn when ChZ_INN is set). Returns
        /// true only when the reply has no error_message and its token has been stored in tocken;
        /// every failure path logs and returns false.
        /// </summary>
        public bool GetTocken()
        {
            try
            {
                tocken = string.Empty;
                string authorization = GetAuth();
                // An empty challenge text stops the login before any certificate lookup.
                if (string.IsNullOrWhiteSpace(authorization)) // error
                {
                    AppLogs.MessageLog("Запрос токена невозможен. текущее время невозможно получить", ELogStatus.Warning, true);
                    return false;
                }
                x509Certificate = GetCertificate();
                // Null here means the user cancelled the picker, the configured thumbprint wasn't
                // found, or GetCertificate caught and logged an exception.
                if (x509Certificate == null)
                {
                    return false;
                }
                // Signing needs an X509Certificate2, so the base-type certificate is wrapped; the
                // wrapper is kept in the field for SendDoc.
                x509Certificate2 = new X509Certificate2(x509Certificate);
                #region Подписание запроса для получения токена
                // Dynamic parsing: a challenge without uuid or data fields throws at the ToString
                // calls below and ends in the catch.
                dynamic oAuth = JsonConvert.DeserializeObject(authorization);
                string uuid = oAuth.uuid.ToString();
                string data = oAuth.data.ToString();
                // The challenge text is signed as its UTF-8 bytes, exactly as received.
                byte[] bData = Encoding.UTF8.GetBytes(data);
                // Attached signature: the encoded CMS message carries the data itself, so the
                // server gets content and signature in one Base64 value.
                byte[] bSignData = SignDoc(bData, x509Certificate2);
                if (bSignData == null)
                {
                    AppLogs.MessageLog("Запрос токена невозможен. Что-то с сертификатом. Возможно истек срок действия.", ELogStatus.Warning, true);
                    return false;
                }
                #endregion // Подписание запроса для получения токена

                #region Запрос токена

                string url = string.Format(urlEdo.urlKeySession);
                string sResult = string.Empty;
                string sData = Convert.ToBase64String(bSignData);

                RestClient client = new RestClient(url);
                RestRequest request = new RestRequest();

                object payload;
                // When no INN is configured, the inn field is left out of the payload entirely
                // rather than sent empty.
                if (string.IsNullOrWhiteSpace(CurrentSettings_v2.ChZ_INN))
                    payload = new { uuid = uuid, data = sData };
                else
                    payload = new { uuid = uuid, data = sData, inn = CurrentSettings_v2.ChZ_INN };

                string body = JsonConvert.SerializeObject(payload);

                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", body, ParameterType.RequestBody);

                // These ServicePointManager settings are process-wide; several requests in this
                // class set them again to force TLS 1.2 before sending.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                sResult = client.Post(request).Content;

                dynamic oParams = JsonConvert.DeserializeObject(sResult);
                // A reply without error_message counts as success, and tocken then takes whatever
                // token field came back.
                if (oParams.error_message != null)
                {
                    AppLogs.MessageLog(sResult, ELogStatus.Information, false);
                    AppLogs.MessageLog(
                        string.Format("Запрос токена невозможен:\n{0}", oParams.error_message),
                        ELogStatus.Warning,
                        true);
                    return false;
                }

                tocken = oParams.token;
                AppLogs.MessageLog("Получен токен", ELogStatus.Warning, false);
                #endregion  // Запрос токена
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(
                    ex,
                    string.Format("fEDO.GetTocken \n {0}", ex.Message),
                    ELogStatus.Warning);
                return false;
            }
        }
        /// <summary>
        /// Signs document.doc with a detached CMS signature and stores the result Base64-encoded in
        /// document.signature. The text goes through a temp file, and File.WriteAllText writes
        /// UTF-8, so the signed bytes are the UTF-8 form of doc. It needs x509Certificate2 from a
        /// prior GetTocken and returns false only when document is null.
        /// </summary>
        public bool SendDoc()
        {
            if (document == null)
                return false;

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            File.WriteAllText(file, document.doc);

            byte[] bData = File.ReadAllBytes(file);
            byte[] bSignBData = SignDocDettached(bData, x509Certificate2);
            // Convert.ToBase64String throws on null, so a failed signature reaches the caller as
            // an exception rather than as a false result.
            document.signature = Convert.ToBase64String(bSignBData);

            return true;
        }
        /// <summary>
        /// Produces an attached PKCS #7 message (detached = false) that identifies the signer by
        /// issuer and serial number. It logs and returns null on any failure, for example a
        /// certificate without an accessible private key.
        /// </summary>
        private byte[] SignDoc(byte[] data, X509Certificate2 certificate)
        {
            try
            {
                // Create a new ContentInfo-object
                ContentInfo contentInfo = new ContentInfo(data);

                // Create a new SignedCms-object
                SignedCms signedCms = new SignedCms(contentInfo, false);

                // Create a new CmsSigner-object
                CmsSigner cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certificate);

                // Sign the PKCS #7-message
                signedCms.ComputeSignature(cmsSigner);

                // Encode the PKCS #7-message
                return signedCms.Encode();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(string.Format("ChZMethods.SignDoc \n {0}", ex.Message), ELogStatus.Warning, doShow: false);
                return null;
            }
        }
        /// <summary>
        /// Same as SignDoc but with detached = true: the encoded message holds only the signature,
        /// and a verifier must supply the original bytes separately.
        /// </summary>
        private byte[] SignDocDettached(byte[] data, X509Certificate2 certificate)
        {
            try
            {
                // Create a new ContentInfo-object
                ContentInfo contentInfo = new ContentInfo(data);

                // Create a new SignedCms-object
                SignedCms signedCms = new SignedCms(contentInfo, true);

                // Create a new CmsSigner-object
                CmsSigner cmsSigner = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, certificate);

                // Sign the PKCS #7-message
                signedCms.ComputeSignature(cmsSigner);

                // Encode the PKCS #7-message
                return signedCms.Encode();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(string.Format("ChZMethods.SignDocDettached \n {0}", ex.Message), ELogStatus.Warning, doShow: false);
                return null;
            }
        }
        /// <summary>
        /// Has two paths. With no thumbprint, the user picks from certificates in the CurrentUser
        /// My store, and the pick's thumbprint is stored. With a thumbprint, the store is scanned
        /// for an exact match. Returns null on cancel, on no match, or after logging any exception.
        /// </summary>
        private X509Certificate GetCertificate()
        {
            try
            {
                if (string.IsNullOrWhiteSpace(thumbPrint))
                {
                    var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                    store.Open(OpenFlags.ReadOnly);
                    var storecollection = (X509Certificate2Collection)store.Certificates;
                    var filteredCertificate = storecollection.Cast<X509Certificate2>()
                        .Where(cert => cert.NotBefore <= DateTime.Now && cert.NotAfter >= DateTime.Now).ToList();
                    var previouslyFilteredCertificates = new X509Certificate2Collection(filteredCertificate.ToArray());
                    // The selection dialog is modal and blocks the calling thread, so this path
                    // needs an interactive desktop session.
                    var collection = X509Certificate2UI.SelectFromCollection(
                        previouslyFilteredCertificates,
                        "Сертификаты",
                        "Выберите сертификат пользователя для продолжения",
                        X509SelectionFlag.SingleSelection);
                    // Cancelling the dialog yields an empty collection.
                    if (collection.Count == 0 || collection[0] == null)
                        return null;

                    // Storing the thumbprint means later lookups on this instance take the
                    // store-scan path and skip the dialog.
                    thumbPrint = collection[0].Thumbprint;
                    return collection[0];
                }

                X509Certificate x509Certificate = new X509Certificate();
                X509Store store1 = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store1.Open(OpenFlags.ReadOnly);
                foreach (var x509Certificate2 in store1.Certificates)
                {
                    if (x509Certificate2.SubjectName.Name == null)
                    {
                        continue;
                    }

                    x509Certificate2.SubjectName.Format(true);
                    int cnIndex = x509Certificate2.SubjectName.Name.IndexOf("CN=", 0, StringComparison.InvariantCulture);
                    // Certificates whose subject has no CN= part are skipped, even if their
                    // thumbprint would match.
                    if (cnIndex == -1)
                    {
                        continue;
                    }

                    // Thumbprint returns uppercase hex, so the configured value is upper-cased to
                    // make the comparison case-insensitive. A value containing spaces or other
                    // separators still won't match.
                    if (x509Certificate2.Thumbprint == thumbPrint.ToUpper())
                    {
                        return x509Certificate2;
                    }

                    x509Certificate = x509Certificate2;
                }

                store1.Close();
                // Reached when no certificate in the store matched the thumbprint.
                return null;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(
                    ex,
                    string.Format("fEDO.GetCertificate \n {0}", ex.Message),
                    ELogStatus.Warning);
                return null;
            }
        }
        /// <summary>
        /// Fetches the login challenge with a plain GET to urlAuth and returns the raw body
        /// whatever the status code. GetTocken treats an empty body as failure and parses anything
        /// else as JSON.
        /// </summary>
        private string GetAuth()
        {
            string url = string.Format(urlEdo.urlAuth);
            string sResult = string.Empty;

            RestClient client = new RestClient(url);
            RestRequest request = new RestRequest();

            request.AddHeader("Content-Type", "application/x-www-form-urlencoded");
            ServicePointManager.Expect100Continue = true;
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
            sResult = client.Get(request).Content;
            return sResult;
        }
        /// <summary>
        /// Wraps a single code in a one-element JSON array and posts it with the bearer token; for
        /// example, abc is sent as ["abc"]. The raw response body is returned without checking the
        /// status, so callers interpret errors themselves.
        /// </summary>
        public string GetExciseInfo(string excise)
        {
            RestClient client = new RestClient(urlEdo.urlGetExciseInfo);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Bearer " + tocken); ;
            List<string> puids = new List<string>();
            puids.Add(excise);
            var body = JsonConvert.SerializeObject(puids);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            return client.Execute(request).Content;
        }

        #region [Работа с CDN площадками]

        /// <summary>
        /// Запрос CDN площадок
        /// </summary>
        /// <param name="activeCdn">Активная CDN площадка</param>
        /// <returns>Результат выполнения: [True] - CDN площадка выбрана; [False] - CDN площадка не выбрана.</returns>
        public bool GetCDN(out string activeCdn)
        {
            // activeCdn is left empty on every false return.
            activeCdn = string.Empty;

            try
            {
                // Maps each healthy host to its measured health-check time in milliseconds.
                Dictionary<string, long> activeHosts = new Dictionary<string, long>();

                // The host list comes from the configured base host, not the active one, so it
                // works even when no active host has been stored yet.
                RestClient client = new RestClient(CurrentSettings_v2.HostCdnChz + CdnInfo);
                client.Timeout = CurrentSettings_v2.ChZTimeoutCDN;

                RestRequest request = new RestRequest(Method.GET);

                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                request.AddHeader("Content-Type", "application/json");
                // A null key is sent as an empty header value.
                request.AddHeader("X-API-KEY", this.AuthKey ?? "");

                IRestResponse response = client.Execute(request, Method.GET);

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(
                        message: $"Запрос CDN площадок завершился с ошибкой." +
                            $"\nКод ошибки: {(int)response.StatusCode}. {response.StatusCode}" +
                            $"\nОтвет сервера ({CurrentSettings_v2.HostCdnChz + CdnInfo}): {response.Content}",
                        status: ELogStatus.Warning,
                        doShow: false);

                    return false;
                }

                // A null result means the body couldn't be turned into a host list.
                ResponseHost receiveCDN = response.Content.ToDeSerializeJson<ResponseHost>();

                if (receiveCDN == null)
                {
                    AppLogs.MessageLog(
                        "Запрос CDN площадок завершился с ошибкой. Не удалось сформировать список CDN площадок.",
                        ELogStatus.Warning,
                        false);

                    return false;
                }

                AppLogs.MessageLog("Получен список CDN площадок:\n" + response.Content, ELogStatus.Information, false);

                // Проверка CDN площадок на работоспособность:
                foreach (Host host in receiveCDN.Hosts)
                {
                    // Hosts are checked one after another, each limited by ChZTimeoutCDN, so the
                    // total wait grows with the number of hosts; unhealthy hosts are dropped. A
                    // host listed twice makes Add throw, which the catch turns into a false
                    // result.
                    if (GetHealthCDN(host.Value, out long responseTime))
                        activeHosts.Add(host.Value, responseTime);
                }

                // No healthy host means nothing can be selected.
                if (activeHosts.Count == 0)
                    return false;

                // Выбираем площадку с наименьшим откликом:
                var selectedCdnChz = activeHosts.Aggregate((x, y) => x.Value < y.Value ? x : y);
                // The Aggregate above keeps the pair with the lower time, and on a tie the later
                // host wins. Example: a=120 ms, b=80 ms, c=80 ms; a against b keeps b, then b
                // against c keeps c.
                activeCdn = selectedCdnChz.Key;

                AppLogs.MessageLog(
                    $"Выбрана CDN площадка [{selectedCdnChz.Key}] с откликом {selectedCdnChz.Value} мс.",
                    ELogStatus.Information,
                    false);

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ChZMethods.GetCDN]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Проверка состояния CDN площадки
        /// </summary>
        /// <param name="responseTime">Время отклика (мс.)</param>
        /// <returns>Результат выполнения: [True] - CDN площадка доступен; [False] - CDN площадка не доступен.</returns>
        private bool GetHealthCDN(string urlCDN, out long responseTime)
        {
            // -1 marks an unmeasured time; it is overwritten only after a 200 response.
            responseTime = -1;

            try
            {
                RestClient client = new RestClient(urlCDN + CdnHealth);
                client.Timeout = CurrentSettings_v2.ChZTimeoutCDN;

                RestRequest request = new RestRequest(Method.GET);

                request.AddHeader("X-API-KEY", this.AuthKey ?? "");
                request.AddHeader("Content-Type", "application/json");

                // The stopwatch brackets only the request itself, so the time covers connection
                // setup and the server's reply but not client construction.
                Stopwatch s = Stopwatch.StartNew();
                IRestResponse response = client.Execute(request, Method.GET);
                s.Stop();

                if (response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog(
                        message: $"Запрос состояния CDN площадок завершился с ошибкой." +
                                $"\nКод ошибки: {(int)response.StatusCode}. {response.StatusCode}" +
                                $"\nОтвет сервера ({urlCDN + CdnHealth}): {response.Content}",
                        status: ELogStatus.Warning,
                        doShow: false);

                    return false;
                }

                responseTime = s.ElapsedMilliseconds;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ChZMethods.GetHealthCDN]", ELogStatus.Information);
                return false;
            }
        }
        /// <summary>
        /// Получает состояние работоспособности площадки CDN
        /// </summary>
        /// <returns>Результат выполнения: True - Площадка CDN работоспособна. False - Площадка CDN неработоспособна [Недоступна]</returns>
        public static async Task<bool> GetHealthActiveCDN(ItemService itemService)
        {
            // Checks only the host stored in ActiveCdnChz, using the API key from settings. The
            // outcome is reported both as the return value and through itemService (Response text
            // and IsStatus), and exceptions are logged and reported as a failed check.
            try
            {
                RestClient client = new RestClient(CurrentSettings_v2.ActiveCdnChz + ChZMethods.CdnHealth);
                CancellationTokenSource sourceToken = new CancellationTokenSource();
                client.Timeout = CurrentSettings_v2.ChZTimeoutCDN;

                RestRequest request = new RestRequest(Method.GET);
                request.AddHeader("X-API-KEY", CurrentSettings_v2.ChZ_AuthKey ?? "");
                request.AddHeader("Content-Type", "application/json");

                IRestResponse response = await client.ExecuteTaskAsync(request, sourceToken.Token);
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    // The status description and the numeric code are added to the text only when
                    // the server supplied a description.
                    itemService.Response = (String.IsNullOrWhiteSpace(response.StatusDescription)) ? 
                        "Не доступен" : string.Format("Не доступен [{0}]({1})", 
                        response.StatusDescription, (int)response.StatusCode);
                    itemService.IsStatus = false;
                    return false;
                }

                itemService.Response = "Доступен";
                itemService.IsStatus = true;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ChZMethods.GetHealthActiveCDN]", ELogStatus.Information);
                itemService.Response = "Ошибка проверки";
                itemService.IsStatus = false;
                return false;
            }
        }

        #endregion // [Работа с CDN площадкой]

        #region [KKT]

        /// <summary>
        /// Отправляет запрос ГИС МТ на получение информации о статусе марок:
        /// </summary>
        /// <param name="excises">Марки</param>
        /// <param name="responseStr">Ответ ГИС МТ</param>
        /// <param name="isErrorService">Ошибка сервиса? [True] - ошибка; [False] нет ошибки</param>
        /// <param name="opData">Для отображения операции выполнения</param>
        /// <returns>Результат выполнения: [True] - Запрос выполнен; [Запрос выполнен с ошибкой]</returns>
        public bool GetExciseInfoKKT(List<string> excises, out string responseStr, out bool isErrorService, OperationData opData = null)
        {
            // Both outputs start empty/false, so every early return leaves them defined.
            responseStr = string.Empty;
            isErrorService = false;

            try
            {
                // Without an API key (parameterless constructor) or with an empty code list, the
                // method fails before any network call; a null list throws and is caught, which
                // also gives false.
                if (string.IsNullOrWhiteSpace(this.AuthKey))
                    return false;

                if (excises.Count == 0)
                    return false;

                #region Обработка CDN [триггер запроса CDN]

                // Если требуется - получаем CDN площадки:
                if (this.IsNeedRequestCDN)
                {
                    // A CDN refresh happens only when IsNeedRequestCDN asks for it. opData, when
                    // given, shows progress, and it is cleared on both outcomes.
                    opData?.SetResponse($"{Lang.ЧестныйЗнак}. Получение CDN площадок.");

                    if (!this.GetCDN(out string activeCdn))
                    {
                        opData?.SetResponse(string.Empty);
                        return false;
                    }

                    opData?.SetResponse(string.Empty);

                    // The timestamp key matches the one IsNeedRequestCDN reads. The host is both
                    // persisted and set in memory, so the rest of this run and later runs skip the
                    // refresh for six hours.
                    Configuration_v2.AddUpdate("LastReqCdn;" + this.AuthKey, DateTime.Now.ToString());
                    CurrentSettings_v2.SetSetting("ActiveCdnChz", activeCdn);
                    CurrentSettings_v2.ActiveCdnChz = activeCdn;
                }

                #endregion // Обработка CDN [триггер запроса CDN]

                #region Отправка запроса

                // Uses the active host, either just refreshed above or the stored value when no
                // refresh was needed.
                RestClient client = new RestClient(CurrentSettings_v2.ActiveCdnChz + CdnCheckMark);
                client.Timeout = CurrentSettings_v2.ChZTimeout;

                RestRequest request = new RestRequest(Method.POST);
                request.AddHeader("X-API-KEY", this.AuthKey ?? "");

                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // The body carries the inn field and the list of codes under cis.
                var body = JsonConvert.SerializeObject(new { inn = this.INN, cis = excises });
                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", body, ParameterType.RequestBody);

                IRestResponse response = client.Execute(request);

                string sResult = string.Empty;

                switch (response.StatusCode)
                {
                    // RestSharp reports StatusCode 0 when no HTTP response arrived at all, for
                    // example on a timeout or connection failure; that is why this case is handled
                    // apart from server errors.
                    case 0:
                        {
                            string message = $"{Lang.ЧестныйЗнак}. " + 
                                $"{Lang.НеУдалосьПолучитьСостояние}" +
                                $"Ответ: {(int)response.StatusCode} (Сервер не отвечает){response.Content}";
                            ApplicationLog.AddRecord(
                                message,
                                ELogStatus.Warning,
                                Lang.ЧестныйЗнак);
                            AppLogs.MessageLog(
                                message: message,
                                status: ELogStatus.Information,
                                doShow: false);
                            // This extra application-log record is written only in the no-response
                            // case.
                            ApplicationLog.AddRecord(
                                string.Format($"Проверка марок завершилась с ошибкой. Ответ сервера: {(int)response.StatusCode}(Сервер не отвечает)"),
                                ELogStatus.Information,
                                "TeltaRex Commerce");
                            return false;
                        }
                    // A 200 response with an empty body still counts as failure.
                    case HttpStatusCode.OK:
                        {
                            responseStr = response.Content;
                            return !string.IsNullOrWhiteSpace(responseStr);
                        }
                    default:
                        {
                            string message = $"{Lang.ЧестныйЗнак}. " + 
                                $"{Lang.НеУдалосьПолучитьСостояние}" +
                                $"Ответ: {(int)response.StatusCode} ({response.StatusDescription}){response.Content}";
                            ApplicationLog.AddRecord(
                                message,
                                ELogStatus.Warning,
                                Lang.ЧестныйЗнак);

                            AppLogs.MessageLog(
                                message: message,
                                status: ELogStatus.Information,
                                doShow: false);
                            return false;
                        }
                }
                #endregion // Отправка запроса
            }
            catch (Exception ex)
            {
                // Unexpected errors are logged and reported as false, with isErrorService left
                // false.
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Information);
                return false;
            }
        }

        #endregion // [KKT]

        #region [WriteBeer]

        /// <summary>
        /// Like the single-code overload, but posts the given list as the JSON array; the raw body
        /// is returned regardless of status.
        /// </summary>
        public string GetExciseInfo(List<string> excises)
        {
            RestClient client = new RestClient(urlEdo.urlGetExciseInfo);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Bearer " + tocken);
            var body = JsonConvert.SerializeObject(excises);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            return client.Execute(request).Content;
        }
        /// <summary>
        /// Requests the first page of up to 100 codes with status INTRODUCED in three product
        /// groups and appends its result to resultList. While the server says a page isn't the
        /// last, it continues with GetExciseList(date, sgtin) from that page's last item. It
        /// returns the JSON of the final page only, and the full set is in resultList. Example:
        /// pages of 100, 100 and 40 items leave 240 items in resultList and return the 40-item
        /// page.
        /// </summary>
        public string GetExciseList()
        {
            RestClient client = new RestClient(urlEdo.urlListExcises);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Bearer " + tocken);

            var body = JsonConvert.SerializeObject(new
            {
                filter = new
                {
                    productGroupList = new string[] { "tobacco", "milk", "beer" },
                    statusList = new[]
                    {
                        new
                        {
                            statusCode = "INTRODUCED"
                        },
                    }
                },
                limit = 100
            });

            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            // An empty body ends the listing with an empty string; pages already added stay in
            // resultList.
            if (string.IsNullOrWhiteSpace(response.Content))
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }

            IncomingDocument iD = JsonConvert.DeserializeObject<IncomingDocument>(response.Content);
            // A body without a result array, such as an error object, is handled the same way.
            if (iD.result == null)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }

            resultList.AddRange(iD.result);
            if (iD.isLastPage)
            {
                return response.Content;
            }
            else
            {
                // The last item's emission date and sgtin become the cursor sent with the next
                // request.
                ResultExcises el = iD.result.Last();
                DateTime lastEmissionDate = el.emissionDate;
                string lastSgtin = el.sgtin;
                return GetExciseList(lastEmissionDate, lastSgtin);
            }
        }
        /// <summary>
        /// Continuation page: same filter plus lastEmissionDate and lastSgtin. It calls itself
        /// until isLastPage, so each further page adds one level of call depth.
        /// </summary>
        public string GetExciseList(DateTime lastemissiondate, string sgtin)
        {
            RestClient client = new RestClient(urlEdo.urlListExcises);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Bearer " + tocken);

            // In the date format, T and Z are copied as literal characters; the time is written as
            // held in the DateTime, with no conversion.
            var body = JsonConvert.SerializeObject(new
            {
                filter = new
                {
                    productGroupList = new string[] { "tobacco", "milk", "beer" },
                    statusList = new[]
                    {
                        new
                        {
                            statusCode = "INTRODUCED"
                        },
                    }
                },
                limit = 100,
                lastEmissionDate = lastemissiondate.ToString(@"yyyy-MM-ddTHH:mm:ssZ"),
                lastSgtin = sgtin
            });

            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            if (string.IsNullOrWhiteSpace(response.Content))
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }

            IncomingDocument iD = JsonConvert.DeserializeObject<IncomingDocument>(response.Content);
            if (iD.result == null)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            resultList.AddRange(iD.result);
            if (iD.isLastPage)
            {
                return response.Content;
            }
            else
            {
                ResultExcises el = iD.result.Last();
                DateTime lastEmissionDate = el.emissionDate;
                string lastSgtin = el.sgtin;
                return GetExciseList(lastEmissionDate, lastSgtin);
            }
        }
        /// <summary>
        /// Posts the current document with the bearer token and the product group as the pg query
        /// parameter. The document is normally signed by SendDoc first. 200 and 201 both count as
        /// success and return the body; any other status logs and returns an empty string.
        /// </summary>
        public string CreateDoc(string productGroup)
        {
            RestClient client = new RestClient(urlEdo.urlCreateDoc);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Bearer " + tocken);

            var body = JsonConvert.SerializeObject(document);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            request.AddParameter("pg", productGroup, ParameterType.QueryString);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Created)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            return response.Content;
        }
        /// <summary>
        /// Variant that authenticates with the API key instead of the bearer token, fixes pg to
        /// beer, logs the whole request body, and accepts only 200.
        /// </summary>
        public string CreateDocKKT()
        {
            RestClient client = new RestClient(urlEdo.urlCreateDoc);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("X-API-KEY", AuthKey ?? "");
            var body = JsonConvert.SerializeObject(document);
            AppLogs.MessageLog(body, ELogStatus.Information, false);

            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            request.AddParameter("pg", "beer", ParameterType.QueryString);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            return response.Content;
        }

        #endregion // [WriteBeer]

        #region [ConnectedTheTap]

        /// <summary>
        /// Validates the object and its organization and collects the object's codes. It stores an
        /// XML copy as a local document with status 0, reformats dates, builds the JSON body, signs
        /// and posts it, then marks the stored document status 1 and each code as WriteBeerTap.
        /// IsResult false means a step stopped the process; IsResult true also covers the case
        /// where there are no codes to send. Any exception produces a generic failure note.
        /// </summary>
        public UniversalResponse SendDocTapConnect(Object_v3 curObject, bool isCreateShop = false)
        {
            UniversalResponse response = new UniversalResponse() { IsResult = false, Note = string.Empty};

            try
            {
                if (curObject == null)
                {
                    response.IsResult = false;
                    response.Note = "Объект не определён. Создание и отправка документа [Постановка на кран] невозможны";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                    return response;
                }

                // The organization list is reloaded first, so the lookup below sees the current
                // data in TeltaRexData.Organizations.
                Organization_v3.GetOrganizations();
                // The organization is matched by the object's OrganizationID; no match ends the
                // process.
                Organization_v3 curOrganization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == curObject.OrganizationID);

                if (curOrganization == null)
                {
                    response.IsResult = false;
                    response.Note = "Организация не определена. Создание и отправка документа [Постановка на кран] невозможны";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                    return response;
                }
                if (!CheckData(curOrganization, curObject))
                {
                    response.IsResult = false;
                    response.Note = "Данные объекта или органиазации неверны. Создание и отправка документа [Постановка на кран] невозможны";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                    return response;
                }
                TeltaRexBindingList<WriteBeer> necessarycodes = DocsChZ.SelectExcise(curObject.ID);

                // Having nothing to send is reported as success, so callers don't treat it as an
                // error.
                if (necessarycodes == null || !necessarycodes.Any())
                {
                    response.IsResult = true;
                    response.Note = "Нет марок, подходящих для отправки в ГИС МТ. Создание и отправка документа [Постановка на кран] не выполнены";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                    return response;
                }

                // The XML copy is made before the dates are reformatted below, so the stored file
                // keeps the original date values.
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(TeltaRexBindingList<WriteBeer>));
                string writeBeers;
                using (StringWriter textWriter = new StringWriter())
                {
                    using (XmlWriter xmlWriter = XmlWriter.Create(textWriter, 
                        new XmlWriterSettings { Encoding = System.Text.Encoding.UTF8 }))
                    {
                        xmlSerializer.Serialize(xmlWriter, necessarycodes);
                    }
                    writeBeers = textWriter.ToString();
                }

                // An empty serialization returns with IsResult false and an empty Note.
                if (string.IsNullOrWhiteSpace(writeBeers))
                    return response;

                // DateWithStatus holds the creation time, status 0 and a status time, separated by
                // underscores; after a successful post the middle part becomes 1.
                DocumentChZ documentChZ = new DocumentChZ
                {
                    OperType = 1000,
                    ObjectID = curObject.ID,
                    FileData = System.Text.Encoding.Default.GetBytes(writeBeers),
                    DateWithStatus = $"{DateTime.Now}_{0}_{DateTime.Now}",
                    Response = string.Empty
                };

                //Добавление документа постановки краны в базу
                if (!documentChZ.Add())
                {
                    response.IsResult = false;
                    response.Note = "Ошибка сохранения документа  [Постановка на кран] в базу данных. Отправка документа не выполнена.";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                    return response;
                }

                //Если включена отправка ДатыИстечения, то её необходимо привести к нужному формату,
                //если выключена, то для кодов устанавливаем null
                foreach (var item in necessarycodes)
                {
                    // Both dates are parsed with the current culture. The expiration date is sent
                    // as yyyy-MM-dd only when the setting is on and is otherwise set to null; the
                    // connect date is always sent as yyyy-MM-dd.
                    DateTime dt = System.Convert.ToDateTime(item.ExpirationDate);
                    item.ExpirationDate = CurrentSettings_v2.IsSendExpirationDateBeerTapChZ
                        ? dt.ToString("yyyy-MM-dd")
                        : null;

                    dt = System.Convert.ToDateTime(item.ConnectDate);
                    item.ConnectDate = dt.ToString("yyyy-MM-dd");
                }

                ConnectedTap body = new ConnectedTap
                {
                    codes = necessarycodes,
                    participantInn = curOrganization.IdentityNumber,
                };

                // A 10-character INN sends the object's KPP from TaxNumber; otherwise, meaning 12
                // characters as CheckData enforces, the object's FIAS address code is sent.
                if(curOrganization.IdentityNumber.Length == 10)
                    body.participantKpp = curObject.TaxNumber;
                else
                    body.fiasId = curObject.AddressCode;

                // The JSON carries the codes with their reformatted dates, plus participantInn and
                // either participantKpp or fiasId.
                string docJson = JsonConvert.SerializeObject(body);
                CreateDoc newDoc = new CreateDoc();
                newDoc.doc = docJson;

                // SendDoc signs this document in place, and CreateDoc then posts the same object.
                document = newDoc;
                if (!SendDoc())
                {
                    response.IsResult = false;
                    response.Note = "Ошибка отправки документа [Постановка на кран].";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                }

                // An empty reply, produced by any status other than 200 or 201, ends with IsResult
                // false, and the stored document keeps status 0.
                string sResult = CreateDoc("beer");

                AppLogs.MessageLog("Ответ ГИС МТ на документ [Постановка на кран]:\n " + sResult, ELogStatus.Information, false);

                if (string.IsNullOrWhiteSpace(sResult))
                {
                    response.IsResult = false;
                    response.Note = "Отправка документа  [Постановка на кран] завершилась с ошибкой. ";
                    AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                    return response;
                }

                // Index 0 is the original creation time; this relies on the DateTime text
                // containing no underscore.
                string[] docDateWithStatus = documentChZ.DateWithStatus.Split('_');
                documentChZ.DateWithStatus = $"{docDateWithStatus[0]}_{1}_{DateTime.Now}";
                documentChZ.Update();

                foreach (var item in necessarycodes)
                {
                    // The log shows a fixed 13, while the status actually written is
                    // EStatusExcise.WriteBeerTap.
                    AppLogs.MessageLog(String.Format("Марка [{0}]. Изменён статус на [{1}] - [Отправлено в ЧЗ]", item.Cis, 13), ELogStatus.Information, false);
                    // Each code's status is recorded together with the object and good it belongs
                    // to.
                    Excises.AddExcise(item.Cis, EStatusExcise.WriteBeerTap, curObject.ID, item.GoodID);
                }

                response.IsResult = true;
                response.Note = "Документ [Постановка на кран] успешно отправлен в ГИС МТ. Статус марок изменён на [Отправлено в ЧЗ].";

                return response;
            }
            catch (Exception ex)
            {
                response.IsResult = false;
                response.Note = "Отправка документа  [Постановка на кран] завершилась с ошибкой. Рекомендуем обратиться к специалисту.";
                AppLogs.MessageLog(response.Note, ELogStatus.Information, false);
                AppLogs.MessageLog(ex, string.Empty, ELogStatus.Information, false);
                return response;
            }
        }

        /// <summary>
        /// Checks in order: the INN is present; a 10-character INN needs a KPP (TaxNumber); the INN
        /// length is 10 or 12; a 12-character INN needs a FIAS address code (AddressCode). Example:
        /// an 11-character INN passes the first two checks and fails the third. Because the KPP
        /// check runs before the length check, a 10-character INN without a KPP reports the KPP
        /// message.
        /// </summary>
        private bool CheckData(Organization_v3 curOrganization, Object_v3 curObject)
        {
            if (string.IsNullOrWhiteSpace(curOrganization.IdentityNumber))
            {
                AppLogs.MessageLog("Не заполнен ИНН организации! Продолжение невозможно", ELogStatus.Information, false);
                return false;
            }
            if (curOrganization.IdentityNumber.Length == 10 && string.IsNullOrWhiteSpace(curObject.TaxNumber))
            {
                AppLogs.MessageLog("Не заполнен КПП объекта! Продолжение невозможно", ELogStatus.Information, false);
                return false;
            }
            if (curOrganization.IdentityNumber.Length != 10 && curOrganization.IdentityNumber.Length != 12)
            {
                AppLogs.MessageLog("Неверно заполнен ИНН организации! Продолжение невозможно", ELogStatus.Information, false);
                return false;
            }
            if (curOrganization.IdentityNumber.Length == 12 && string.IsNullOrWhiteSpace(curObject.AddressCode))
            {
                AppLogs.MessageLog("Не заполнен ФИАС ИД объекта! Продолжение невозможно", ELogStatus.Information, false);
                return false;
            }
            return true;
        }

        #endregion // [ConnectedTheTap]

        #region [QueryViolation]

        /// <summary>
        /// Posts any object as the JSON task body with the bearer token; it returns the body on 200
        /// and an empty string otherwise.
        /// </summary>
        public string SendQueryViolation(object ViolationQuery)
        {
            RestClient client = new RestClient(urlEdo.urlTasks);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.POST);
            request.AddHeader("Authorization", "Bearer " + tocken);
            string body = JsonConvert.SerializeObject(ViolationQuery);
            request.AddHeader("Content-Type", "application/json");
            request.AddParameter("application/json", body, ParameterType.RequestBody);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            return response.Content;
        }
        /// <summary>
        /// Fetches one task by id, with the numeric product group code as pg, under the same
        /// 200-or-empty rule.
        /// </summary>
        public string GetStatusQueryViolation(string id, int productGroupCode)
        {
            RestClient client = new RestClient(string.Format("{0}/{1}?pg={2}", urlEdo.urlTasks, id, productGroupCode));
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Bearer " + tocken);
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != HttpStatusCode.OK)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            return response.Content;
        }
        /// <summary>
        /// Lists results filtered by the task id, taking the first page of up to 100; the id is
        /// appended to the query string as given.
        /// </summary>
        public string GetIDFileQueryViolation(string id)
        {
            RestClient client = new RestClient(urlEdo.urlResults + "?page=0&size=100&task_ids=" + id);
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Bearer " + tocken);
            IRestResponse response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            return response.Content;
        }
        /// <summary>
        /// Downloads a result's file and writes its raw bytes to downloadedFile&lt;id&gt;.zip in
        /// the temp folder, replacing any earlier file of that name. It returns that path, or an
        /// empty string on a non-200 status.
        /// </summary>
        public string GetFileQueryViolation(string id)
        {
            RestClient client = new RestClient(urlEdo.urlResults + "/" + id + "/file");
            client.Timeout = -1;
            RestRequest request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Bearer " + tocken);
            IRestResponse response = client.Execute(request);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                AppLogs.MessageLog("Отправка документа завершилась с ошибкой", ELogStatus.Information, false);
                AppLogs.MessageLog(string.Format("Код ошибки: {0}. {1}", (int)response.StatusCode, response.StatusCode), ELogStatus.Information, false);
                AppLogs.MessageLog("Ответ сервера: " + response.Content, ELogStatus.Information, false);
                return string.Empty;
            }
            string downloadedPath = Path.Combine(Path.GetTempPath(), "downloadedFile" + id + ".zip");
            File.WriteAllBytes(downloadedPath, response.RawBytes);

            return downloadedPath;
        }

        #endregion // [QueryViolation]
    }
}
