/*
 * Signs and sends electronic documents through a document-exchange REST API and a separate signing
 * endpoint. The constructor logs in and stores a session token in uuid, then loads the user and
 * organization profile. SignInDoc and SignOutDoc then run a fixed chain of calls per document type
 * and status: fetch draft JSON, obtain the XML bytes, get a signature, save it, and send the
 * draft. Each step reads the body the previous step left in documentsJson, and the XML being
 * signed sits in xmlInfo and findXmlBodyForSubmit, so the steps must run in the order the flow
 * methods call them. Most requests retry once after refreshing the token on HTTP 401, and
 * certificate and password choices are cached in static fields only after a signature succeeds.
 */
using RestSharp;
using CylaRen.Models.ModelsCttBy;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Net;
using Newtonsoft.Json.Linq;
using CylaRen.Models.by_SchemsDoc;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using LormeVan.UI;
using System.Threading;
using System.Text.RegularExpressions;
using System.Text;
using Dapper;
using LormeVan.BusinesLogic;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using RestSharp.Authenticators;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using DorroTra;
using System.Windows.Forms;

namespace CylaRen.Methods
{
    /// <summary>
    /// One instance carries a whole session: token, profile data and the intermediate results of
    /// the signing chain all live in instance fields that each step overwrites, so flows on one
    /// instance run one after another through the same state.
    /// </summary>
    public class CttByMethods
    {
        /// <summary>
        /// XML to be signed, with its bytes in xmlByteDate. TryLoadXmlInfoForSigning fills it, and
        /// SignOutDoc, SignInvoice and Create2650OnEwaybill set it back to null first so bytes from
        /// an earlier document are never signed again.
        /// </summary>
        private XmlInfo xmlInfo;
        /// <summary>
        /// Request body that SignDoc last posted to the signing endpoint, as built by
        /// TryBuildSignInfoForSignd.
        /// </summary>
        private SignInfo signInfo;
        /// <summary>
        /// Set to true by GetJsonDocDraftINWaybill only when the user typed a receiver contact into
        /// the dialog. ProcessDraftWaybillResponse then saves the edited draft with
        /// isValidate=false before validating it.
        /// </summary>
        private bool draftResponseNeedsSave;
        /// <summary>
        /// Waybill row passed to SignInDoc. GetDocumentList reads doc.documentNumber to narrow the
        /// list, so this must be set before TryGetWaybillItem runs; SignInDoc assigns it just
        /// before SignWaybill.
        /// </summary>
        public ItemDocumentsCtt doc;
        /// <summary>
        /// Filled by GetUser from the first name in the user profile.
        /// </summary>
        public string userEdo = string.Empty;
        /// <summary>
        /// orgEdo, idOrgEdo and idEdo come from GetOrganization (profile name, account number and
        /// numeric id) and keep their defaults if login fails.
        /// </summary>
        public string orgEdo = string.Empty;
        public string idOrgEdo = string.Empty;
        public int idEdo = 0;
        /// <summary>
        /// Hand-off buffer for the signing chain. It holds the last response body, which may be a
        /// document list item, draft JSON, XML, the signing response or a save response, and the
        /// next step reads it from here.
        /// </summary>
        public string documentsJson = string.Empty;
        /// <summary>
        /// Written only by GetDocumentList and read by TryGetWaybillItem. Keeping the list here
        /// leaves documentsJson untouched while a waybill is looked up.
        /// </summary>
        public string documentsJsonTmp = string.Empty;
        public string documentContent = string.Empty;
        public string documentContentType = string.Empty;
        public byte[] documentContentByte = null;
        /// <summary>
        /// When true, most calls also log the full response body.
        /// </summary>
        bool isTestLogs = false;
        /// <summary>
        /// Session token from GetTocken. It is sent as the bare Authorization header value on every
        /// exchange API call and replaced whenever a 401 triggers GetTocken again.
        /// </summary>
        string uuid = string.Empty;
        /// <summary>
        /// OID of the signature attribute that carries the receiver UNP; TryBuildSignInfoForSignd
        /// adds it only when a receiverUnp is found in the draft.
        /// </summary>
        const string SignUnpAttributeOid = "1.2.112.1.2.1.1.1.1.2";
        /// <summary>
        /// Copy of documentsJson taken when DraftWaybillPrepareSigningXml starts.
        /// TryBuildSignInfoForSignd looks for receiverUnp here first and only falls back to
        /// documentsJson if it is missing.
        /// </summary>
        string draftJsonBeforeSign = string.Empty;
        /// <summary>
        /// Trimmed xmlBody text from the last findXml response. It is copied into xmlInfo.xmlBody
        /// and passed to TryBuildSignInfoForSignd as the submit body.
        /// </summary>
        string findXmlBodyForSubmit = string.Empty;
        /// <summary>
        /// Base64 signature from the last successful SignDoc. SendResponse prefers it over bytes
        /// re-parsed from documentsJson, and every new signing attempt clears it first.
        /// </summary>
        string cryptoSignatureBase64 = string.Empty;
        /// <summary>
        /// ResultB64 value exactly as it appeared between the quotes in the signing response, JSON
        /// escapes included. SendResponse sends it unchanged, so the saved signature text matches
        /// the service output character for character.
        /// </summary>
        string cryptoSignatureBase64JsonLiteral = string.Empty;
        /// <summary>
        /// Static, so a confirmed certificate and password are reused by later instances. Only
        /// ConfirmSignCredentials sets these, after a signature succeeds, and RejectSignCredentials
        /// clears them when the service reports a wrong password.
        /// </summary>
        static string CachedCertificate;
        static string CachedPassword;
        /// <summary>
        /// Credentials for the current signing attempt, taken from the static cache or from the
        /// selection dialog in EnsureSignCredentials.
        /// </summary>
        string password = string.Empty;
        string certificate = string.Empty;

        /// <param name="showToUser">Показать краткое сообщение пользователю (без внутренних ошибок В2В).</param>
        /// <param name="httpAlreadyLogged">HTTP уже записан — не дублировать LogHttp.</param>
        bool FailApi(string methodName, IRestResponse response, bool showToUser = false, bool httpAlreadyLogged = false)
        {
            // Logs a failed API call and always returns false, so callers can write return
            // FailApi(...). A transport error message, such as a connection failure, is logged
            // separately from the HTTP dump.
            var err = response?.ErrorMessage ?? "";
            if (!string.IsNullOrWhiteSpace(err))
                LogInfo($"[{methodName}] transport error: {err}");
            // Callers that already logged the request and response through LogHttp pass
            // httpAlreadyLogged so the exchange is not written twice.
            if (!httpAlreadyLogged)
                LogHttp(methodName, null, response);
            AppLogs.MessageLog($"[{methodName}] ошибка API", ELogStatus.Warning);
            // The user message comes from GetApiUserMessage. A method name it does not list, for
            // example GetDocuments, gets the generic operator-error text.
            if (showToUser)
                AppLogs.MessageLog(GetApiUserMessage(methodName) + LogDetailsHint, ELogStatus.Warning, showMessage: true);
            return false;
        }

        /// <summary>
        /// Logs in as soon as the object is built. If GetTocken fails, the profile calls are
        /// skipped and uuid stays empty, so later calls send an empty Authorization header and
        /// depend on their own 401 retry.
        /// </summary>
        public CttByMethods()
        {

            AppLogs.MessageLog("Вход в систему...", ELogStatus.Success);
            bool res = GetTocken();
            if (!res) return;
            GetUser();
            GetOrganization();
            // Clears only the instance credential fields; the static cache is untouched.
            password = string.Empty;
            certificate = string.Empty;
        }
        /// <summary>
        /// Posts a serialized AuthorizationRequest to the login URL and stores the returned uuid.
        /// It returns false on a non-200 status, on an empty body or on any exception, and leaves
        /// the previous uuid in place in those cases.
        /// </summary>
        bool GetTocken()
        {
            try
            {
                AppLogs.MessageLog("Получение uuid...", ELogStatus.Success);
                string url = string.Format(urlEdo.urlGetUUID);
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                AuthorizationRequest authorizationRequest = new AuthorizationRequest();
                var reqhJson = JsonConvert.SerializeObject(authorizationRequest, Newtonsoft.Json.Formatting.Indented);
                r.AddParameter("application/json", reqhJson,
                              ParameterType.RequestBody);

                // These ServicePointManager settings are process-wide. Setting TLS 1.2 here, in
                // the first request the constructor makes, applies it to every later request the
                // process sends.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                var response = t.Post(r);
                var responseContent = response.Content;
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return FailApi("GetTocken", response, showToUser: false);
                }
                // A 200 with an empty body counts as a failed login without any log entry.
                if (string.IsNullOrWhiteSpace(responseContent)) return false;
                var token = JsonConvert.DeserializeObject<AuthorizationAnswer>(responseContent);
                uuid = token.uuid;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetTocken]\n " + responseContent.ToString(), ELogStatus.Success);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format("CttByMethods.GetTocken \n {0}", ex.Message),
                           ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Reads the organization profile with the current token and copies name, account number
        /// and id into orgEdo, idOrgEdo and idEdo. There is no 401 retry here because it runs right
        /// after login.
        /// </summary>
        bool GetOrganization()
        {
            try
            {

                AppLogs.MessageLog("Получение OrganizationProfile...", ELogStatus.Success);
                string url = string.Format(urlEdo.OrganizationProfile);
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                var response = t.Get(r);
                var responseContent = response.Content;
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return FailApi("GetOrganization", response, showToUser: false);
                }
                var profile = JsonConvert.DeserializeObject<OrganizationProfile>(responseContent);
                orgEdo = profile.name;
                idOrgEdo = profile.accountNumber;
                idEdo = profile.id;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetOrganization]\n " + responseContent.ToString(), ELogStatus.Success);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format("CttByMethods.GetTocken \n {0}", ex.Message),
                           ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Reads the user profile and keeps only firstName in userEdo; any failure leaves userEdo
        /// empty and returns false.
        /// </summary>
        bool GetUser()
        {
            try
            {
                AppLogs.MessageLog("Получение UserProfile...", ELogStatus.Success);
                string url = string.Format(urlEdo.UserProfile);
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                var response = t.Get(r);
                var responseContent = response.Content;
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return FailApi("GetUser", response, showToUser: false);
                }
                var profile = JsonConvert.DeserializeObject<UserProfile>(responseContent);
                userEdo = profile.firstName;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetUser]\n " + responseContent.ToString(), ELogStatus.Success);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format("CttByMethods.GetUser \n {0}", ex.Message),
                           ELogStatus.Warning, false, true);
                return false;
            }
        }
        /// <summary>
        /// Fetches the document list for typeDoc into documentsJson. The time window goes as query
        /// parameters and a default DateDocuments object goes as the JSON body. Errors are only
        /// logged, and documentsJson keeps its old value on any failure.
        /// </summary>
        public void GetDocuments(string typeDoc = "", int count = 0)
        {

            try
            {
                AppLogs.MessageLog("Получение Документов...", ELogStatus.Success);
                string url = string.Format(urlEdo.GetDocs(typeDoc));
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                r.AddHeader("Accept", "*/*");

                // Both bounds are local time measured in seconds from DateTime.MinValue, not Unix
                // seconds. The window spans one calendar month, so a 30-day month gives a
                // difference of 2,592,000 seconds and a 31-day month 2,678,400.
                r.AddParameter("enddate", TimeSpan.FromTicks(DateTime.Now.Ticks).TotalSeconds);
                r.AddParameter("startdate", TimeSpan.FromTicks(DateTime.Now.AddMonths(-1).Ticks).TotalSeconds);

                var date = new DateDocuments();
                var reqhJson = JsonConvert.SerializeObject(date, Newtonsoft.Json.Formatting.Indented);
                r.AddParameter("application/json", reqhJson,
                              ParameterType.RequestBody);
                var response = t.Post(r);
                var responseContent = response.Content;
                // On 401 the token is refreshed and the call repeats once with count 1. A second
                // 401 returns without a further retry.
                if (response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    GetTocken();
                    if (count == 0)
                    {
                        count++;
                        GetDocuments(typeDoc, count);
                    }
                    else
                    {
                        return;
                    }
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    FailApi("GetDocuments", response, showToUser: false);
                    return;
                }
                documentsJson = responseContent;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "CttByMethods.GetDocuments \n " + ex.Message, LormeVan.BusinesLogic.ELogStatus.Warning, false, true);
            }
        }
        /// <summary>
        /// Same request as GetDocuments, but the body filters by doc.documentNumber and the result
        /// goes into documentsJsonTmp. If doc is null, the exception is logged and documentsJsonTmp
        /// keeps its earlier content.
        /// </summary>
        public void GetDocumentList(string typeDoc = "", int count = 0)
        {
            try
            {
                AppLogs.MessageLog("Получение Документов...", ELogStatus.Success);
                string url = string.Format(urlEdo.GetDocs_list(typeDoc));
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                r.AddHeader("Accept", "*/*");

                r.AddParameter("enddate", TimeSpan.FromTicks(DateTime.Now.Ticks).TotalSeconds);
                r.AddParameter("startdate", TimeSpan.FromTicks(DateTime.Now.AddMonths(-1).Ticks).TotalSeconds);

                var date = new DateDocuments();
                date.documentNumber = doc.documentNumber;
                var reqhJson = JsonConvert.SerializeObject(date, Newtonsoft.Json.Formatting.Indented);
                r.AddParameter("application/json", reqhJson,
                              ParameterType.RequestBody);
                var response = t.Post(r);
                var responseContent = response.Content;
                // Retries once: the nested call passes count 1, and this call returns right after
                // it so the outer 401 is not processed further.
                if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken();
                    GetDocumentList(typeDoc, 1);
                    return;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    FailApi("GetDocumentList", response, showToUser: false);
                    return;
                }
                documentsJsonTmp = responseContent;


            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "CttByMethods.GetDocumentList \n " + ex.Message, LormeVan.BusinesLogic.ELogStatus.Warning, false, true);
            }
        }
        /// <summary>
        /// Loads one document by id into documentsJson. TryGetWaybillItem uses it when the list
        /// lookup does not yield a usable item.
        /// </summary>
        public void GetOneDocument(string typeDoc, int idDoc, int count = 0)
        {
            try
            {
                AppLogs.MessageLog("Получение Документов...", ELogStatus.Success);
                string url = string.Format(urlEdo.GetOneDoc(typeDoc, idDoc));
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                r.AddHeader("Accept", "*/*");
                var response = t.Get(r);
                var responseContent = response.Content;
                if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken();
                    GetOneDocument(typeDoc, idDoc, 1);
                    return;
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    FailApi("GetOneDocument", response, showToUser: false);
                    return;
                }
                documentsJson = responseContent;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetOneDocument]\n " + responseContent, ELogStatus.Success);

            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "CttByMethods.GetOneDocument \n " + ex.Message, LormeVan.BusinesLogic.ELogStatus.Warning, false, true);
            }
        }
        /// <summary>
        /// Loads a document's JSON into documentsJson: the draft form when isDraft is true,
        /// otherwise the response form. It returns false after telling the user on any non-200
        /// status, and retries once after a token refresh on 401.
        /// </summary>
        public bool GetJsonDocDraft(string typeDoc, int idDoc, bool isDraft, int count = 0)
        {
            try
            {
                string url = string.Empty;
                if (isDraft) url = urlEdo.urlGetJsonDocDraft(typeDoc, idDoc);
                else url = urlEdo.urlGetJsonDocResponse(typeDoc, idDoc);
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                r.AddHeader("Accept", "*/*");
                var response = t.Get(r);
                var responseContent = response.Content;
                if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken();
                    return GetJsonDocDraft(typeDoc, idDoc, isDraft, 1);
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return FailApi("GetJsonDocDraft", response, showToUser: true);
                }
                documentsJson = responseContent;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetJsonDocDraft]\n " + responseContent, ELogStatus.Success);
                return true;

            }
            catch (Exception ex)
            {
                LogAndShow(ex, "CttByMethods.GetJsonDocDraft\n" + ex.Message,
                    "Не удалось загрузить черновик документа.");
                return false;
            }
        }
        /// <summary>
        /// Loads the waybill response draft into documentsJson and decides whether the user must
        /// enter a receiver contact. It returns true without a dialog when the draft is already
        /// signed or already has a contact, and false when the user cancels or the body cannot be
        /// parsed.
        /// </summary>
        public bool GetJsonDocDraftINWaybill(string typeDoc, int idDoc, int count = 0)
        {
            try
            {
                string url = string.Empty;
                // Uses the same URL as FetchDraftWaybillJson; the difference is the parsing and
                // dialog below.
                url = urlEdo.urlDraftWaybillSaveSigned(typeDoc, idDoc);
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                r.AddHeader("Accept", "*/*");
                var response = t.Get(r);
                var responseContent = response.Content;
                if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken();
                    return GetJsonDocDraftINWaybill(typeDoc, idDoc, 1);
                }
                if (response.StatusCode != HttpStatusCode.OK)
                {
                    return FailApi("GetJsonDocDraftINWaybill", response, showToUser: true);
                }
                documentsJson = responseContent;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetJsonDocDraftINWaybill]\n " + responseContent, ELogStatus.Success);
                // Local variable that hides the doc field; the field is not changed here.
                Belarus_Doc_EWAYBILL doc;
                try
                {
                    doc = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(responseContent);
                }
                catch (JsonException jsonEx)
                {
                    LogAndShow(jsonEx, $"GetJsonDocDraftINWaybill: {jsonEx.Message}\nResponse: {responseContent}",
                        "Не удалось обработать черновик ответа на накладную.");
                    return false;
                }
                if (doc == null)
                {
                    LogAndShow($"GetJsonDocDraftINWaybill: пустой ответ.\nResponse: {responseContent}",
                        "Не удалось загрузить черновик ответа на накладную.");
                    return false;
                }
                // A signed draft must not be edited, so the contact dialog is skipped and
                // draftResponseNeedsSave is not touched on this path.
                if (IsDraftSigned(doc))
                {
                    LogInfo($"Черновик {idDoc} уже подписан (статус: {doc.processingStatus?.id}), окно ввода пропущено.");
                    documentsJson = responseContent;
                    return true;
                }
                // Ensures a shipTo object exists so the contact check below cannot throw on a
                // draft without one.
                if (doc.shipTo == null) doc.shipTo = new ShipTo();
                draftResponseNeedsSave = false;
                if (string.IsNullOrWhiteSpace(doc.shipTo.contact))
                {
                    fSaveDocData Window = new fSaveDocData();
                    if (Window.ShowDialog() != DialogResult.OK)
                    {
                        LogInfo("Пользователь отменил ввод получателя. Подписание прервано.");
                        return false;
                    }
                    // The contact and seal number are written into the raw response JSON, not into
                    // the deserialized model. Fields the Belarus_Doc_EWAYBILL model does not
                    // declare therefore survive the later update post.
                    documentsJson = ApplyReceiverContactToDraftJson(responseContent, Window.shipToContact, Window.receiverSealNumber);
                    draftResponseNeedsSave = true;
                }
                else
                {
                    LogInfo("В документе указан получатель: " + doc.shipTo.contact + ". Окно ввода не будет открыто.");
                    documentsJson = responseContent;
                }
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[ВОТ ЭТОТ ДОКУМЕНТ Я БУДУ ПРОБОВАТЬ ОТПРАВИТЬ]\n " + documentsJson, ELogStatus.Success);
                return true;

            }
            catch (Exception ex)
            {
                LogAndShow(ex, "CttByMethods.GetJsonDocDraftINWaybill\n" + ex.Message,
                    "Не удалось загрузить черновик ответа на накладную.");
                return false;
            }
        }

        /// <summary>
        /// Posts the draft JSON that GetJsonDocDraft left in documentsJson and replaces
        /// documentsJson with the XML response, accepting 200 or 201. It has no try block, so
        /// exceptions reach the caller's handler.
        /// </summary>
        void GetXMLByteOutDoc(string typeDoc, int idDoc, int count = 0)
        {
            string url = urlEdo.urlGetXMLDraft(typeDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            r.AddParameter("application/json", documentsJson,
                                  ParameterType.RequestBody);
            var response = t.Post(r);
            var responseContent = response.Content;
            if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
            {
                GetTocken();
                GetXMLByteOutDoc(typeDoc, idDoc, 1);
                return;
            }
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Created)
            {
                FailApi("GetXMLByteOutDoc", response, showToUser: true);
                return;
            }
            documentsJson = responseContent;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetXMLByteOutDoc]\n " + responseContent.ToString(), ELogStatus.Success);

        }
        /// <summary>
        /// GET findXml (base64=true|false).
        /// </summary>
        bool DraftWaybillPrepareSigningXml(string typeDoc, int idDoc)
        {
            // Old signature values are cleared so a failed attempt cannot leave a signature from a
            // previous document for SendResponse.
            cryptoSignatureBase64 = string.Empty;
            cryptoSignatureBase64JsonLiteral = string.Empty;
            // The draft JSON is saved before any signing step overwrites documentsJson, so the
            // receiver UNP can still be read from it later.
            draftJsonBeforeSign = documentsJson ?? string.Empty;
            (bool Base64, string Label)[] attempts =
            {
                (true, "findXml/base64"),
                (false, "findXml")
            };
            // Tries the base64 form of findXml first, then the plain form. The first attempt where
            // fetch, parse and byte selection all succeed is used; if all three steps fail for
            // both forms, the user is told and false is returned.
            foreach (var (base64, source) in attempts)
            {
                if (!TryFetchFindXml(typeDoc, idDoc, base64, out string responseContent))
                    continue;
                if (!TryLoadXmlInfoForSigning(responseContent, out xmlInfo, out findXmlBodyForSubmit))
                    continue;
                if (FinalizeWaybillSigningXmlFromFindXml(idDoc, source))
                    return true;
            }
            LogAndShow("[DraftWaybillPrepareSigningXml] не удалось получить XML из findXml.",
                "Не удалось подготовить документ к подписанию.");
            return false;
        }

        bool FinalizeWaybillSigningXmlFromFindXml(int idDoc, string source)
        {
            // The draft id is forced onto xmlInfo because the findXml body may carry a different
            // or zero id.
            xmlInfo.id = idDoc;
            // submit в validateAndSaveSigned: то, что вернули/показали из findXml/refresh, не перезатираем Content.
            if (!string.IsNullOrWhiteSpace(findXmlBodyForSubmit))
                xmlInfo.xmlBody = findXmlBodyForSubmit.Trim();
            // Bytes to sign are chosen in this order: decoded xmlBase64, then any bytes already in
            // xmlByteDate. Invalid base64 is not fatal and simply moves on to the second source.
            byte[] signingBytes = null;
            if (!string.IsNullOrWhiteSpace(xmlInfo?.xmlBase64))
            {
                try
                {
                    signingBytes = Convert.FromBase64String(xmlInfo.xmlBase64.Trim());
                }
                catch (FormatException)
                {
                    signingBytes = null;
                }
            }
            if (signingBytes == null || signingBytes.Length == 0)
            {
                if (xmlInfo?.xmlByteDate != null && xmlInfo.xmlByteDate.Count > 0)
                    signingBytes = xmlInfo.xmlByteDate.ToArray();
            }
            if (signingBytes == null || signingBytes.Length == 0)
            {
                LogInfo($"[{source}] findXml без xmlBase64/xmlByteDate.");
                return false;
            }
            // xmlByteDate is overwritten with the chosen bytes so every later step sees exactly
            // what will be signed.
            xmlInfo.xmlByteDate = signingBytes.ToList();
            // The SHA-256 in the log lets the signed bytes be compared with what the server later
            // checks.
            LogInfo($"[{source}] подписываем xmlBase64: {signingBytes.Length} байт, sha256={Sha256Hex(signingBytes)}.");
            return true;
        }

        /// <summary>
        /// Cuts the DeliveryNote element out of a full document, from the first "&lt;DeliveryNote"
        /// up to and including the first "&lt;/DeliveryNote&gt;", matching the case-insensitively.
        /// For example "&lt;BLRWBR&gt;&lt;DeliveryNote
        /// a='1'&gt;x&lt;/DeliveryNote&gt;&lt;/BLRWBR&gt;" yields "&lt;DeliveryNote
        /// a='1'&gt;x&lt;/DeliveryNote&gt;" as UTF-8 bytes.
        /// </summary>
        static byte[] ExtractDeliveryNoteBytes(string fullBlrwbrXml)
        {
            if (string.IsNullOrWhiteSpace(fullBlrwbrXml)) return null;
            string xml = fullBlrwbrXml;
            int start = xml.IndexOf("<DeliveryNote", StringComparison.OrdinalIgnoreCase);
            int end = xml.IndexOf("</DeliveryNote>", StringComparison.OrdinalIgnoreCase);
            // It returns null when either tag is missing or the closing tag comes before the
            // opening one.
            if (start < 0 || end < start) return null;
            // Moves end past the closing tag, which is 15 characters long, so the tag is included
            // in the substring.
            end += "</DeliveryNote>".Length;
            return Encoding.UTF8.GetBytes(xml.Substring(start, end - start));
        }

        /// <summary>
        /// Chooses the bytes for the raw-bytes signing path. Non-empty bytes already parsed from
        /// findXml win. Otherwise the submit body is converted to bytes, and if that body is a full
        /// BLRWBR document only its DeliveryNote fragment is signed, falling back to the whole body
        /// when the fragment cannot be cut out.
        /// </summary>
        static byte[] ResolveSigningBytes(string submitXmlBody, IList<byte> xmlByteDateFromFindXml)
        {
            byte[] fromField = xmlByteDateFromFindXml?.ToArray();
            if (fromField != null && fromField.Length > 0)
                return fromField;
            byte[] fromBody = SubmitBodyToBytes(submitXmlBody);
            if (fromBody == null || fromBody.Length == 0)
                return null;
            string bodyUtf8 = Encoding.UTF8.GetString(fromBody);
            if (IsFullBlrwbrXml(bodyUtf8))
            {
                byte[] deliveryNote = ExtractDeliveryNoteBytes(bodyUtf8);
                if (deliveryNote != null && deliveryNote.Length > 0)
                    return deliveryNote;
            }
            return fromBody;
        }

        /// <summary>
        /// Converts the submit body to bytes. Text starting with "&lt;" is taken as XML and encoded
        /// as UTF-8. Anything else must be base64 that decodes to a full BLRWBR document; any other
        /// input, including invalid base64, gives null.
        /// </summary>
        static byte[] SubmitBodyToBytes(string submitXmlBody)
        {
            if (string.IsNullOrWhiteSpace(submitXmlBody)) return null;
            string t = submitXmlBody.Trim();
            if (t.StartsWith("<", StringComparison.Ordinal))
                return Encoding.UTF8.GetBytes(t);
            try
            {
                byte[] decoded = Convert.FromBase64String(t);
                string decodedXml = Encoding.UTF8.GetString(decoded);
                if (IsFullBlrwbrXml(decodedXml))
                    return decoded;
            }
            catch (FormatException) { }
            return null;
        }

        /// <summary>
        /// Builds the signing request. When findXml supplied xmlBase64, that exact base64 text is
        /// sent as DataB64, so the service signs the same bytes the server encoded. Otherwise raw
        /// bytes from ResolveSigningBytes are sent as Data. It returns false when xmlBase64 is
        /// invalid or no bytes can be found, and logDetail then stays null.
        /// </summary>
        bool TryBuildSignInfoForSignd(
            string certificate,
            string password,
            string submitBodyForSign,
            out SignInfo signInfoOut,
            out string logDetail)
        {
            signInfoOut = null;
            logDetail = null;
            // Credentials go into every request; CryptoType is always 1 here.
            Auth auth = new Auth
            {
                KeyID = certificate,
                Password = password,
                CryptoType = 1
            };

            if (!string.IsNullOrWhiteSpace(xmlInfo?.xmlBase64))
            {
                string b64 = xmlInfo.xmlBase64.Trim();
                byte[] decoded;
                try
                {
                    decoded = Convert.FromBase64String(b64);
                }
                catch (FormatException)
                {
                    // Invalid xmlBase64 fails the build outright rather than falling back to the
                    // raw-bytes path below.
                    return false;
                }

                // Keeps xmlByteDate equal to the decoded base64, so logs and later steps describe
                // the same bytes.
                xmlInfo.xmlByteDate = decoded.ToList();
                string receiverUnp = TryGetReceiverUnpFromDraft(draftJsonBeforeSign)
                    ?? TryGetReceiverUnpFromDraft(documentsJson);
                List<SignCryptoAttribute> signOptions = null;
                // Without a receiver UNP, Attributes stays null and the request carries no extra
                // signed attribute.
                if (!string.IsNullOrWhiteSpace(receiverUnp))
                {
                    signOptions = new List<SignCryptoAttribute>
                    {
                        new SignCryptoAttribute
                        {
                            OID = SignUnpAttributeOid,
                            Text = receiverUnp.Trim()
                        }
                    };
                }
                // On this path OptAddAllCert is false, while the raw-bytes path below sets it to
                // true; both paths set OptAddCert.
                signInfoOut = new SignInfo
                {
                    Auth = auth,
                    DataB64 = b64,
                    OptAddAllCert = false,
                    OptAddCert = true,
                    Attributes = signOptions
                };
                logDetail = $"DataB64=findXml.xmlBase64 ({b64.Length} симв.), " +
                            $"decode={decoded.Length} байт, sha256={Sha256Hex(decoded)}";
                return true;
            }

            byte[] signingBytes = ResolveSigningBytes(
                submitBodyForSign,
                xmlInfo?.xmlByteDate);
            if (signingBytes == null || signingBytes.Length == 0)
                return false;
            // When xmlInfo exists its bytes are replaced by the resolved ones, so later steps see
            // the fragment that was actually signed.
            if (xmlInfo != null)
                xmlInfo.xmlByteDate = signingBytes.ToList();

            signInfoOut = new SignInfo
            {
                Auth = auth,
                Data = signingBytes.ToList(),
                OptAddAllCert = true,
                OptAddCert = true
            };
            logDetail = $"Data={signingBytes.Length} байт, sha256={Sha256Hex(signingBytes)}";
            return true;
        }

        /// <summary>
        /// Returns the trimmed receiverUnp from draft JSON, or null when the JSON is blank, cannot
        /// be parsed or has no UNP.
        /// </summary>
        static string TryGetReceiverUnpFromDraft(string draftJson)
        {
            if (string.IsNullOrWhiteSpace(draftJson)) return null;
            try
            {
                var doc = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(draftJson);
                return string.IsNullOrWhiteSpace(doc?.receiverUnp) ? null : doc.receiverUnp.Trim();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sends GET findXml with the base64 flag that goes into the URL. It succeeds only on 200
        /// or 201 with a non-blank body. The response is logged after the 401 check, so the first
        /// 401 before a retry is not written to the log.
        /// </summary>
        bool TryFetchFindXml(string typeDoc, int idDoc, bool base64, out string responseContent, int count = 0)
        {
            responseContent = null;
            string url = urlEdo.urlDraftWaybillFindXML(typeDoc, idDoc, base64);
            string tag = $"GET {url}";
            var t = new RestClient(url);
            var r = new RestRequest(Method.GET);
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var response = t.Execute(r);
            if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
            {
                GetTocken();
                return TryFetchFindXml(typeDoc, idDoc, base64, out responseContent, 1);
            }
            LogHttp(tag, null, response);
            if (response.StatusCode != HttpStatusCode.OK && response.StatusCode != HttpStatusCode.Created)
                return false;
            responseContent = response.Content;
            return !string.IsNullOrWhiteSpace(responseContent);
        }

        /// <summary>
        /// Substring test, not an XML parse: both the "&lt;BLRWBR" and the "&lt;MessageHeader"
        /// marker must appear, in any letter case. For example
        /// "&lt;blrwbr&gt;&lt;messageheader/&gt;..." passes, while a bare DeliveryNote does not.
        /// </summary>
        static bool IsFullBlrwbrXml(string xml)
        {
            return !string.IsNullOrWhiteSpace(xml)
                && xml.IndexOf("<BLRWBR", StringComparison.OrdinalIgnoreCase) >= 0
                && xml.IndexOf("<MessageHeader", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Accepts three response shapes: a JSON string literal holding base64, a JSON object with
        /// xmlBody, xmlBase64 or a byte array, or raw text. It ends with non-empty xmlByteDate and
        /// a trimmed submit body copied into xmlInfo.xmlBody, or returns false.
        /// </summary>
        bool TryLoadXmlInfoForSigning(string responseContent, out XmlInfo xmlInfo, out string xmlBodyForSubmit)
        {
            xmlInfo = null;
            xmlBodyForSubmit = null;
            if (string.IsNullOrWhiteSpace(responseContent)) return false;

            string trimmed = responseContent.Trim();
            // Quoted case: the string inside the quotes must be base64. A decode error is logged
            // and control falls through to the raw-text branch below, where the quoted text itself
            // becomes the body, and that text later fails the base64 decode.
            if (trimmed.StartsWith("\"", StringComparison.Ordinal))
            {
                try
                {
                    string fromJson = JsonConvert.DeserializeObject<string>(trimmed);
                    if (!string.IsNullOrWhiteSpace(fromJson))
                    {
                        xmlBodyForSubmit = fromJson.Trim();
                        xmlInfo = new XmlInfo
                        {
                            xmlBody = xmlBodyForSubmit,
                            xmlByteDate = Convert.FromBase64String(xmlBodyForSubmit).ToList()
                        };
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    LogInfo("TryLoadXmlInfoForSigning: строка base64 — " + ex.Message);
                }
            }

            // The typed deserialize gives the model fields; the JObject pass then reads xmlBody,
            // id and xmlBase64 directly, so values the model maps differently are still picked up.
            if (trimmed.StartsWith("{", StringComparison.Ordinal))
            {
                xmlInfo = JsonConvert.DeserializeObject<XmlInfo>(responseContent);
                if (xmlInfo == null) return false;
                try
                {
                    JObject root = JObject.Parse(responseContent);
                    xmlBodyForSubmit = root["xmlBody"]?.ToString();
                    if (xmlInfo.id == 0 && root["id"] != null)
                        xmlInfo.id = root["id"].Value<int>();
                    string b64 = root["xmlBase64"]?.ToString()?.Trim();
                    // The literal text "null" is treated like a missing xmlBase64.
                    if (!string.IsNullOrWhiteSpace(b64)
                        && !string.Equals(b64, "null", StringComparison.OrdinalIgnoreCase))
                    {
                        xmlInfo.xmlBase64 = b64;
                        xmlInfo.xmlByteDate = Convert.FromBase64String(b64).ToList();
                    }
                    else
                    {
                        xmlInfo.xmlBase64 = null;
                        if (xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
                        {
                            // When there is no base64, byte arrays are looked for under
                            // xmlByteDate, xmlByteData and then data, in that order, and used only
                            // if the value is a JSON array.
                            var bytesToken = root["xmlByteDate"] ?? root["xmlByteData"] ?? root["data"];
                            if (bytesToken != null && bytesToken.Type == JTokenType.Array)
                                xmlInfo.xmlByteDate = bytesToken.ToObject<List<byte>>();
                        }
                    }
                }
                catch (Exception) { }
            }
            else
            {
                // Anything neither quoted nor an object is taken as the document text itself.
                xmlBodyForSubmit = trimmed;
                xmlInfo = new XmlInfo { xmlBody = trimmed };
            }

            if (xmlInfo == null) return false;
            // If no bytes came with the response, they are derived from the body: XML text gives
            // its DeliveryNote fragment, or the whole text as UTF-8 if there is no fragment, and
            // other text must decode as base64.
            if (xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
            {
                string body = !string.IsNullOrWhiteSpace(xmlBodyForSubmit)
                    ? xmlBodyForSubmit.Trim()
                    : xmlInfo.xmlBody?.Trim();
                if (string.IsNullOrWhiteSpace(body)) return false;
                if (body.StartsWith("<", StringComparison.Ordinal))
                {
                    byte[] delivery = ExtractDeliveryNoteBytes(body);
                    xmlInfo.xmlByteDate = (delivery ?? Encoding.UTF8.GetBytes(body)).ToList();
                }
                else
                {
                    try
                    {
                        xmlInfo.xmlByteDate = Convert.FromBase64String(body).ToList();
                    }
                    catch (FormatException)
                    {
                        return false;
                    }
                }
            }
            if (xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
                return false;
            // The submit body falls back to xmlBody and is written back, so xmlBody and
            // findXmlBodyForSubmit end up identical.
            if (string.IsNullOrWhiteSpace(xmlBodyForSubmit))
                xmlBodyForSubmit = xmlInfo.xmlBody?.Trim();
            else
                xmlBodyForSubmit = xmlBodyForSubmit.Trim();
            if (!string.IsNullOrWhiteSpace(xmlBodyForSubmit))
                xmlInfo.xmlBody = xmlBodyForSubmit;
            return true;
        }

        /// <summary>
        /// Gets signature bytes in priority order: first by parsing the whole signing response,
        /// then from the ResultB64 property wrapped in a one-field JSON object so the same parser
        /// can run on it, and last from the Result byte list. It returns null when all three are
        /// empty.
        /// </summary>
        static List<byte> GetSignatureBytes(SignResponse respInfo, string signResponseJson)
        {
            if (!string.IsNullOrWhiteSpace(signResponseJson)
                && TryExtractCryptoSignature(signResponseJson, out _, out List<byte> fromBody)
                && fromBody != null && fromBody.Count > 0)
                return fromBody;
            if (!string.IsNullOrWhiteSpace(respInfo?.ResultB64)
                && TryExtractCryptoSignature(
                    "{\"ResultB64\":" + JsonConvert.SerializeObject(respInfo.ResultB64) + "}",
                    out _,
                    out List<byte> fromB64)
                && fromB64 != null && fromB64.Count > 0)
                return fromB64;
            if (respInfo?.Result != null && respInfo.Result.Count > 0)
                return respInfo.Result;
            return null;
        }

        /// <summary>
        /// Single-pass form of DraftWaybillPrepareSigningXml that only tries the base64 findXml and
        /// shows an error when fetch, parse or byte selection fails.
        /// </summary>
        bool DraftWaybillFindXML(string typeDoc, int idDoc)
        {
            if (!TryFetchFindXml(typeDoc, idDoc, true, out string responseContent)
                || !TryLoadXmlInfoForSigning(responseContent, out xmlInfo, out findXmlBodyForSubmit)
                || !FinalizeWaybillSigningXmlFromFindXml(idDoc, "findXml/base64"))
            {
                LogAndShow("[DraftWaybillFindXML] не удалось получить XML из findXml.",
                    "Не удалось подготовить документ к подписанию.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Response-side counterpart of GetXMLByteOutDoc: it loads the response JSON with isDraft
        /// false, posts it to the response XML URL and leaves the XML in documentsJson. On 401 the
        /// retry reloads the JSON before posting again.
        /// </summary>
        void GetXMLByteInDoc(string typeDoc, int idDoc, int count = 0)
        {
            if (!GetJsonDocDraft(typeDoc, idDoc, false)) return;
            string url = urlEdo.urlGetXMLResponse(typeDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            string body = documentsJson;
            r.AddParameter("application/json", body,
                                  ParameterType.RequestBody);
            var response = t.Post(r);
            var responseContent = response.Content;
            if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
            {
                GetTocken();
                GetXMLByteInDoc(typeDoc, idDoc, 1);
                return;
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                FailApi("GetXMLByteInDoc", response, showToUser: true);
                return;
            }
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetXMLByteInDoc]\n " + responseContent.ToString(), ELogStatus.Success);
            documentsJson = responseContent;

        }


        /// <summary>
        /// Outgoing flow: load draft JSON, turn it into XML, sign, save the signed draft and send
        /// it. Each step consumes the documentsJson the previous one produced, and the first step
        /// that returns false stops the chain.
        /// </summary>
        public bool SignOutDoc(string typeDoc, int idDoc)
        {
            try
            {

                //костыль. Чтобы он сначало загрузил Json документа а потом, XML. Почему, у нас как не в правах
                AppLogs.MessageLog("Получение JSON\n\n\n\n", ELogStatus.Success);
                // The state is cleared so that this draft's XML cannot be mixed with XML from an
                // earlier document.
                xmlInfo = null;
                findXmlBodyForSubmit = string.Empty;
                if (!GetJsonDocDraft(typeDoc, idDoc, true)) return false;

                AppLogs.MessageLog("Получение XML\n\n\n\n", ELogStatus.Success);
                GetXMLByteOutDoc(typeDoc, idDoc);

                AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Success);
                if (!SignDoc(idDoc)) return false;

                AppLogs.MessageLog("Сохранение черновика\n\n\n\n", ELogStatus.Success);
                if (!SaveSignedDraft(idDoc, typeDoc)) return false;

                AppLogs.MessageLog("Отправка черновика \n\n\n\n", ELogStatus.Success);
                // Sent with the default arguments: no signature flag and an empty message type.
                return SendDraft(idDoc, typeDoc);
            }
            catch (Exception ex)
            {
                LogAndShow(ex, "CttByMethods.SignOutDoc\n" + ex.Message,
                    "Не удалось подписать исходящий документ.");
                return false;
            }
        }

        /// <summary>
        /// Invoice response flow. Because xmlInfo is cleared here, SignDoc parses the XML to sign
        /// straight out of the response JSON that GetJsonDocDraft leaves in documentsJson, and
        /// SendResponse then submits the signature.
        /// </summary>
        bool SignInvoice(string typeDoc, int idDoc)
        {
            AppLogs.MessageLog("Получение XML\n\n\n\n", ELogStatus.Success);
            // The state is cleared so that this invoice's XML cannot be mixed with XML from an
            // earlier document.
            xmlInfo = null;
            findXmlBodyForSubmit = string.Empty;
            if (!GetJsonDocDraft(typeDoc, idDoc, false)) return false;

            AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Success);
            if (!SignDoc(idDoc)) return false;

            AppLogs.MessageLog("Отправка черновика \n\n\n\n", ELogStatus.Success);
            return SendResponse(idDoc, typeDoc);
        }


        /// <summary>
        /// Advances a waybill by its current status. TRANSFERRED sends and signs a receipt
        /// acknowledgement, waits for RECEIVED and then continues into the RECEIVED branch in the
        /// same call. RECEIVED creates a response draft, DRAFT processes the existing draft,
        /// FINALLY_SIGNED_DRAFT only sends it, and any other status only informs the user and
        /// returns true.
        /// </summary>
        bool SignWaybill(string typeDoc, int idDoc)
        {
            try
            {
                if (!TryGetWaybillItem(typeDoc, idDoc, out ItemDocumentsCtt docTmp)) return false;

                // Status comparisons in this method are exact and case-sensitive, unlike the
                // case-insensitive check in WaitForWaybillStatus.
                if (docTmp.StatusidEdo == "TRANSFERRED")
                {
                    AppLogs.MessageLog("Подтверждение получения\n\n\n\n", ELogStatus.Success);
                    if (!Create2650OnEwaybill(typeDoc, idDoc, out bool ackAlreadyOnEwaybill)) return false;

                    // A duplicate acknowledgement already exists on the server, so signing and
                    // sending it again are skipped.
                    if (!ackAlreadyOnEwaybill)
                    {
                        AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Success);
                        if (!SignDoc(idDoc)) return false;

                        AppLogs.MessageLog("Сохранение подписанного подтверждения\n\n\n\n", ELogStatus.Success);
                        if (!SaveSigned2650OnEwaybillAndSendByActiveMq(typeDoc, idDoc)) return false;
                    }
                    else
                    {
                        LogInfo("Подтверждение получения уже было отправлено ранее (EX1007). Обновляем статус документа.");
                    }

                    // WaitForWaybillStatus replaces docTmp with the freshly read item. If RECEIVED
                    // does not appear, the call still returns true and asks the user to press Sign
                    // again.
                    if (!WaitForWaybillStatus(typeDoc, idDoc, "RECEIVED", out docTmp))
                    {
                        NotifyIncompleteWorkflow("После подтверждения получения статус «Получен» пока не появился.");
                        return true;
                    }
                    Thread.Sleep(2000);
                }

                // After the TRANSFERRED branch, docTmp holds the RECEIVED item, so this branch
                // continues the same run.
                if (docTmp.StatusidEdo == "RECEIVED")
                {
                    AppLogs.MessageLog("Обработка документа\n\n\n\n", ELogStatus.Success);
                    // The server creates the response draft here, and its id replaces idDoc for
                    // every later step.
                    if (!SaveBasedOnEwaybill(typeDoc, idDoc, out int draftId)) return false;

                    return ProcessDraftWaybillResponse(typeDoc, draftId, docTmp.messageType);
                }

                if (docTmp.StatusidEdo == "DRAFT")
                {
                    return ProcessDraftWaybillResponse(typeDoc, idDoc, docTmp.messageType);
                }

                if (docTmp.StatusidEdo == "FINALLY_SIGNED_DRAFT")
                {
                    AppLogs.MessageLog("Отправка подписанного черновика\n\n\n\n", ELogStatus.Success);
                    if (!GetJsonDocDraftINWaybill(typeDoc, idDoc)) return false;
                    // The message type from the list is resolved so that a BLRWBL value never
                    // reaches SendDraft; BLRWBR is used instead.
                    return SendDraft(idDoc, typeDoc, true, ResolveResponseMsgType(docTmp.messageType));
                }

                {
                    // A status with no handling is not treated as an error: the user is told, and
                    // true is returned.
                    string statusName = string.IsNullOrWhiteSpace(docTmp.StatusEdo) ? "неизвестен" : docTmp.StatusEdo;
                    AppLogs.MessageLog(
                        $"SignWaybill: подписание не продолжено, статус [{docTmp.StatusidEdo} / {statusName}].",
                        ELogStatus.Success);
                    AppLogs.MessageLog(
                        $"Подписание недоступно для текущего статуса документа: «{statusName}».",
                        ELogStatus.Success, showMessage: true);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogAndShow(ex, "CttByMethods.SignWaybill\n" + ex.Message,
                    "Не удалось подписать накладную.");
                return false;
            }
        }

        /// <summary>
        /// Finds the list item for idDoc. It prefers an exact id match, then the only item of a
        /// one-item list, then the first item not in RECEIVED, then the first item. If that still
        /// gives nothing usable, with a null item or id 0, it loads the document by id. It returns
        /// false after informing the user when no item with a non-zero id is found.
        /// </summary>
        bool TryGetWaybillItem(string typeDoc, int idDoc, out ItemDocumentsCtt docTmp)
        {
            docTmp = null;
            GetDocumentList(typeDoc);
            AppLogs.MessageLog(documentsJsonTmp, ELogStatus.Success);
            // An empty or unparsable list leaves docs null, and the single-document fallback below
            // handles that case.
            var docs = JsonConvert.DeserializeObject<DocumentsCtt>(documentsJsonTmp);
            if (docs?.content != null && docs.content.Count > 0)
            {
                docTmp = docs.content.FirstOrDefault(x => x.id == idDoc);
                if (docTmp == null && docs.content.Count == 1)
                    docTmp = docs.content[0];
                if (docTmp == null)
                {
                    // Не брать RECEIVED «первой по списку» — это дубли уже обработанных накладных.
                    foreach (var item in docs.content)
                    {
                        if (item.StatusidEdo == "RECEIVED") continue;
                        docTmp = item;
                        break;
                    }
                    if (docTmp == null)
                        docTmp = docs.content[0];
                }
            }
            // An id of 0 counts as not found, just like null.
            if (docTmp == null || docTmp.id == 0)
            {
                // Заход из карточки документа: нужен конкретный id, а не первая накладная в списке.
                GetOneDocument(typeDoc, idDoc);
                try
                {
                    docTmp = JsonConvert.DeserializeObject<ItemDocumentsCtt>(documentsJson);
                }
                catch (Exception exItem)
                {
                    AppLogs.MessageLog(exItem, "TryGetWaybillItem GetOneDocument parse: " + exItem.Message, ELogStatus.Warning, false, true);
                }
            }
            // The user message includes the raw list response so the log shows what the server
            // returned.
            if (docTmp == null || docTmp.id == 0)
            {
                LogAndShow($"SignWaybill: документ не найден (id={idDoc}). Response: {documentsJsonTmp}",
                    "Не удалось найти документ для подписания.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// После POST update ЭДО синхронизирует статусы с Logistics не мгновенно — перечитываем список.
        /// </summary>
        bool WaitForWaybillStatus(string typeDoc, int idDoc, string expectedStatus,
            out ItemDocumentsCtt docTmp, int attempts = 4, int delayMs = 800)
        {
            // Polls the list up to attempts times, sleeping delayMs between tries but not before
            // the first. With the defaults, 4 attempts and 800 ms, that is at most 2,400 ms of
            // waiting plus four list requests. It returns false on a lookup failure or when the
            // status never matches, with docTmp holding the last item seen.
            docTmp = null;
            for (int attempt = 0; attempt < attempts; attempt++)
            {
                if (attempt > 0)
                    Thread.Sleep(delayMs);

                if (!TryGetWaybillItem(typeDoc, idDoc, out docTmp))
                    return false;

                if (string.Equals(docTmp.StatusidEdo, expectedStatus, StringComparison.OrdinalIgnoreCase))
                    return true;

                AppLogs.MessageLog(
                    $"Ожидание статуса [{expectedStatus}], сейчас [{docTmp.StatusidEdo} / {docTmp.StatusEdo}] " +
                    $"(попытка {attempt + 1}/{attempts}).",
                    ELogStatus.Success);
            }
            return false;
        }

        /// <summary>
        /// Загрузка черновика ответа, сохранение с получателем, POST update, подпись findXML, isValidate, send.
        /// </summary>
        bool ProcessDraftWaybillResponse(string typeDoc, int draftId, string messageType = null)
        {
            // Completes a waybill response draft: load it (asking for a receiver if needed), save
            // user edits, validate with retries, choose credentials, fetch and sign findXml,
            // submit the signature, then poll for FINALLY_SIGNED_DRAFT and send. At several points
            // the server reports the draft as already signed, and the method then jumps straight
            // to TrySendFinallySignedDraftResponse.
            AppLogs.MessageLog("GetJsonDocDraftINWaybill\n\n\n\n", ELogStatus.Success);
            if (!GetJsonDocDraftINWaybill(typeDoc, draftId)) return false;

            // A draft signed in an earlier run only needs sending; updating it would be rejected.
            if (IsDraftSignedInDocumentsJson())
            {
                LogInfo($"Черновик {draftId} уже подписан, переход к отправке.");
                return TrySendFinallySignedDraftResponse(typeDoc, draftId, messageType);
            }

            // The user's receiver edits are stored with isValidate=false first. Afterwards the
            // draft is read back so the validating post below sends the server's current version.
            if (draftResponseNeedsSave)
            {
                AppLogs.MessageLog("DraftWaybillSaveResponse (isValidate=false)\n\n\n\n", ELogStatus.Success);
                if (!DraftWaybillPostResponseUpdate(typeDoc, draftId, false, out bool draftSigned))
                    return false;
                if (draftSigned)
                    return TrySendFinallySignedDraftResponse(typeDoc, draftId, messageType);
                AppLogs.MessageLog("FetchDraftWaybillJson (перед isValidate=true)\n\n\n\n", ELogStatus.Success);
                if (!FetchDraftWaybillJson(typeDoc, draftId)) return false;
            }

            // A blank receiverSealNumber is removed from the JSON before validation; a filled one
            // is kept.
            documentsJson = StripEmptyReceiverSealNumber(documentsJson);

            AppLogs.MessageLog("DraftWaybillSaveSignedIsValidate (isValidate=true)\n\n\n\n", ELogStatus.Success);
            // Retries only the case where the acknowledgement has not reached the sender yet: up
            // to 6 attempts 2,000 ms apart, so at most 5 waits or 10 s. Any other failure, or that
            // case on the sixth attempt, returns false at once.
            const int maxValidateAttempts = 6;
            const int validateRetryDelayMs = 2000;
            bool draftAlreadySigned = false;
            for (int attempt = 1; attempt <= maxValidateAttempts; attempt++)
            {
                if (!DraftWaybillPostResponseUpdate(typeDoc, draftId, true, out draftAlreadySigned,
                        out bool ackNotDelivered))
                {
                    if (ackNotDelivered && attempt < maxValidateAttempts)
                    {
                        LogInfo(
                            $"isValidate=true: извещение 2650 ещё не у грузоотправителя, ожидание {validateRetryDelayMs} мс " +
                            $"(попытка {attempt}/{maxValidateAttempts}).");
                        Thread.Sleep(validateRetryDelayMs);
                        continue;
                    }
                    return false;
                }
                break;
            }
            if (draftAlreadySigned)
                return TrySendFinallySignedDraftResponse(typeDoc, draftId, messageType);

            // Certificate and password are settled before findXml is fetched; SignDoc later checks
            // them again through EnsureSignCredentials.
            AppLogs.MessageLog("EnsureCredentials (до findXml)\n\n\n\n", ELogStatus.Success);
            if (!GetSertificate(out DataTable dtCertificates)) return false;
            if (!EnsureSignCredentials(dtCertificates)) return false;

            AppLogs.MessageLog("DraftWaybillPrepareSigningXml\n\n\n\n", ELogStatus.Success);
            if (!DraftWaybillPrepareSigningXml(typeDoc, draftId)) return false;

            AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Success);
            // Passing typeDoc makes SignDoc fetch findXml once more right before signing, so it
            // signs the server's latest bytes.
            if (!SignDoc(draftId, typeDoc)) return false;

            AppLogs.MessageLog("validateAndSaveSigned\n\n\n\n", ELogStatus.Success);
            // SendResponse posts the signature to the validate-and-save-signed endpoint.
            if (!SendResponse(draftId, typeDoc)) return false;

            // Re-reads the draft up to 4 times, 800 ms apart, until it reports a finally signed
            // status, then sends it with the signature flag. A failed read stops polling and falls
            // through to the incomplete-workflow notice.
            for (int attempt = 0; attempt < 4; attempt++)
            {
                if (attempt > 0) Thread.Sleep(800);
                if (!FetchDraftWaybillJson(typeDoc, draftId))
                {
                    break;
                }
                string statusId = TryGetDraftProcessingStatusId();
                // The draft's own msgType is preferred over the list value, and BLRWBL from either
                // source is replaced.
                string resolvedMsgType = ResolveResponseMsgType(messageType, TryGetDraftMsgType());
                if (IsFinallySignedDraftStatus(statusId, TryGetDraftProcessingStatusName()))
                {
                    AppLogs.MessageLog("Отправка черновика (FINALLY_SIGNED_DRAFT)\n\n\n\n", ELogStatus.Success);
                    return SendDraft(draftId, typeDoc, true, resolvedMsgType);
                }
                AppLogs.MessageLog(
                    $"Ожидание FINALLY_SIGNED_DRAFT для черновика {draftId}, сейчас [{statusId}] " +
                    $"(попытка {attempt + 1}/4).",
                    ELogStatus.Success);
            }

            // Reaching here is not treated as failure: the signature was submitted, and the user
            // is asked to press Sign again to finish sending.
            NotifyIncompleteWorkflow(
                $"Черновик ответа {draftId} отправлен, финальный статус пока не получен.");
            return true;
        }

        /// <summary>
        /// Re-reads the waybill draft into documentsJson using the same URL as
        /// GetJsonDocDraftINWaybill but without the contact dialog. It returns false on a non-200
        /// status or an exception, and retries once after a 401.
        /// </summary>
        bool FetchDraftWaybillJson(string typeDoc, int idDoc, int count = 0)
        {
            try
            {
                string url = urlEdo.urlDraftWaybillSaveSigned(typeDoc, idDoc);
                var t = new RestClient(url);
                var r = new RestRequest();
                r.AddHeader("Content-Type", "application/json");
                r.AddHeader("Authorization", uuid);
                r.AddHeader("Accept", "*/*");
                var response = t.Get(r);
                if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken();
                    return FetchDraftWaybillJson(typeDoc, idDoc, 1);
                }
                LogHttp("GET " + url, null, response);
                if (response.StatusCode != HttpStatusCode.OK)
                    return false;
                documentsJson = response.Content;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "FetchDraftWaybillJson: " + ex.Message, ELogStatus.Warning, false, true);
                return false;
            }
        }

        /// <summary>
        /// Picks the message type for sending: the draft's value, then the list's value, skipping
        /// blanks and BLRWBL, and BLRWBR if neither is usable. For example fromList "BLRWBL" and
        /// fromDraft null give "BLRWBR", and fromDraft "BLRWBR" wins over any list value.
        /// </summary>
        static string ResolveResponseMsgType(string fromList = null, string fromDraft = null)
        {
            if (!string.IsNullOrWhiteSpace(fromDraft)
                && !string.Equals(fromDraft, "BLRWBL", StringComparison.OrdinalIgnoreCase))
                return fromDraft;
            if (!string.IsNullOrWhiteSpace(fromList)
                && !string.Equals(fromList, "BLRWBL", StringComparison.OrdinalIgnoreCase))
                return fromList;
            return "BLRWBR";
        }

        /// <summary>
        /// Reads processingStatus.id from the current documentsJson; unparsable JSON or a missing
        /// status gives null.
        /// </summary>
        string TryGetDraftProcessingStatusId()
        {
            try
            {
                var parsed = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return parsed?.processingStatus?.id;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Same as TryGetDraftProcessingStatusId but returns processingStatus.name.
        /// </summary>
        string TryGetDraftProcessingStatusName()
        {
            try
            {
                var parsed = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return parsed?.processingStatus?.name;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Counts a draft as finally signed when the status id is FINALLY_SIGNED_DRAFT in any
        /// letter case, or exactly "99". Otherwise the status name must contain "подписан" and must
        /// not contain "отправ". For example "Подписан" gives true, while "Подписан и отправлен"
        /// gives false.
        /// </summary>
        static bool IsFinallySignedDraftStatus(string statusId, string statusName)
        {
            if (!string.IsNullOrWhiteSpace(statusId))
            {
                if (string.Equals(statusId, "FINALLY_SIGNED_DRAFT", StringComparison.OrdinalIgnoreCase))
                    return true;
                if (statusId == "99")
                    return true;
            }
            return !string.IsNullOrWhiteSpace(statusName)
                && statusName.IndexOf("подписан", StringComparison.OrdinalIgnoreCase) >= 0
                && statusName.IndexOf("отправ", StringComparison.OrdinalIgnoreCase) < 0;
        }

        /// <summary>
        /// A draft counts as signed by its status, or by a non-empty signature list even when the
        /// status says otherwise.
        /// </summary>
        bool IsDraftSigned(Belarus_Doc_EWAYBILL draft)
        {
            if (draft == null) return false;
            if (IsFinallySignedDraftStatus(draft.processingStatus?.id, draft.processingStatus?.name))
                return true;
            return draft.signature != null && draft.signature.Count > 0;
        }

        /// <summary>
        /// JSON that cannot be parsed counts as unsigned, so the caller goes on with the normal
        /// update path.
        /// </summary>
        bool IsDraftSignedInDocumentsJson()
        {
            try
            {
                var parsed = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return IsDraftSigned(parsed);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// После POST activemq/send черновик уже в FINALLY_SIGNED_DRAFT (без отдельного PUT signed).
        /// </summary>
        bool TrySendFinallySignedDraftResponse(string typeDoc, int draftId, string messageType)
        {
            // Reloads the draft and sends it with the signature flag; the status it reads is only
            // logged, not checked.
            if (!FetchDraftWaybillJson(typeDoc, draftId)) return false;
            string statusId = TryGetDraftProcessingStatusId();
            string statusName = TryGetDraftProcessingStatusName();
            string resolvedMsgType = ResolveResponseMsgType(messageType, TryGetDraftMsgType());
            LogInfo(
                $"Черновик {draftId} подписан ранее, статус [{statusId} / {statusName}], отправка.");
            AppLogs.MessageLog("Отправка подписанного черновика (activemq/send)\n\n\n\n", ELogStatus.Success);
            return SendDraft(draftId, typeDoc, true, resolvedMsgType);
        }
        /// <summary>
        /// Reads msgType from the current documentsJson for ResolveResponseMsgType; unparsable JSON
        /// gives null.
        /// </summary>
        string TryGetDraftMsgType()
        {
            try
            {
                var parsed = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return parsed?.msgType;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Entry point for incoming documents, chosen by the exact, case-sensitive type string.
        /// EWAYBILL first stores row in doc because the waybill lookup reads doc.documentNumber.
        /// Any other type returns false with no message.
        /// </summary>
        public bool SignInDoc(string typeDoc, int idDoc, ItemDocumentsCtt row = null)
        {
            try
            {
                if (isTestLogs) AppLogs.MessageLog($"SignInDoc {typeDoc} {idDoc}", ELogStatus.Success);
                switch (typeDoc)
                {
                    case "EINVOICE":
                        return SignInvoice(typeDoc, idDoc);
                    case "EWAYBILL":
                        doc = row;
                        return SignWaybill(typeDoc, idDoc);
                    default:
                        return false;
                }
            }
            catch (Exception ex)
            {
                LogAndShow(ex, "CttByMethods.SignInDoc\n" + ex.Message,
                    "Не удалось подписать документ.");
                return false;

            }
        }

        /// <summary>
        /// Reads the installed certificates from the signing service into a two-column table
        /// (PubKeyID, SubjectName) for the selection dialog. A non-200 status or a missing
        /// Certificates list shows a message and returns false; an empty list returns true with an
        /// empty table. There is no 401 retry here.
        /// </summary>
        bool GetSertificate(out DataTable dt)
        {
            dt = new DataTable();
            dt.Columns.Add("PubKeyID");
            dt.Columns.Add("SubjectName");
            string url = urlEdo.urlGetSertificate;
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var response = t.Get(r);
            var responseContent = response.Content;
            if (response.StatusCode != HttpStatusCode.OK)
            {
                LogAndShow($"GetSertificate: Status {(int)response.StatusCode} {response.StatusCode}, Error: {response.ErrorMessage}, Response: {responseContent}",
                    "Не удалось получить список сертификатов. Убедитесь, что SC CryptoProxy запущен.");
                return false;
            }
            var crt = JsonConvert.DeserializeObject<AllCerificates>(responseContent);
            if (crt?.Certificates == null)
            {
                LogAndShow("GetSertificate: пустой ответ.\nResponse: " + responseContent,
                    "Список сертификатов пуст. Проверьте установку ЭЦП и SC CryptoProxy.");
                return false;
            }
            foreach (var item in crt.Certificates)
            {
                dt.Rows.Add(item.PubKeyID, item.SubjectName);
            }
            return true;
        }

        /// <summary>
        /// Signs xmlInfo through the signing endpoint. Steps: check the endpoint with OPTIONS,
        /// clear the old signature, make sure XML bytes are loaded, get certificates and
        /// credentials, optionally refresh findXml, build and post SignInfo, then check the answer.
        /// On success the signing response replaces documentsJson, where the save and send steps
        /// read the signature.
        /// </summary>
        bool SignDoc(int idDoc, string typeDocForFindXmlRefresh = null, int count = 0)
        {
            string url = urlEdo.urlSignDoc;
            if (!CryptoOptions(url)) return false;

            cryptoSignatureBase64 = string.Empty;
            cryptoSignatureBase64JsonLiteral = string.Empty;
            // With no bytes loaded yet, documentsJson is parsed as the XML source, for example the
            // XML left by GetXMLByteOutDoc or the invoice response JSON.
            if (xmlInfo == null || xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
            {
                if (!TryLoadXmlInfoForSigning(documentsJson, out xmlInfo, out findXmlBodyForSubmit))
                {
                    AppLogs.MessageLog("SignDoc: пустой или некорректный XML документа.", ELogStatus.Warning);
                    AppLogs.MessageLog("Не удалось подготовить документ к подписанию. Подробности — в лог-файле.",
                        ELogStatus.Warning, showMessage: true);
                    return false;
                }
            }
            else if (string.IsNullOrWhiteSpace(findXmlBodyForSubmit)
                     && !string.IsNullOrWhiteSpace(xmlInfo.xmlBody))
            {
                // Bytes are already loaded, but the submit body is empty; xmlBody is reused so
                // TryBuildSignInfoForSignd receives a body.
                findXmlBodyForSubmit = xmlInfo.xmlBody.Trim();
            }
            // A zero id from the parsed XML is replaced by the caller's document id.
            if (xmlInfo.id == 0)
                xmlInfo.id = idDoc;
            if (!GetSertificate(out DataTable dtCertificates))
                return false;
            if (!EnsureSignCredentials(dtCertificates))
                return false;
            // The refresh replaces xmlInfo and findXmlBodyForSubmit, so the bytes signed are the
            // ones the server holds right now and not those loaded earlier in the flow.
            if (!string.IsNullOrWhiteSpace(typeDocForFindXmlRefresh))
            {
                LogInfo("[SignDoc] refresh findXml сразу перед signd");
                if (!TryFetchFindXml(typeDocForFindXmlRefresh, idDoc, true, out string freshFindXml)
                    || !TryLoadXmlInfoForSigning(freshFindXml, out xmlInfo, out findXmlBodyForSubmit)
                    || !FinalizeWaybillSigningXmlFromFindXml(idDoc, "findXml/refresh-before-signd"))
                {
                    LogAndShow("[SignDoc] не удалось обновить findXml перед signd.",
                        "Не удалось подготовить документ к подписанию.");
                    return false;
                }
            }
            string submitBodyForSign = !string.IsNullOrWhiteSpace(findXmlBodyForSubmit)
                ? findXmlBodyForSubmit.Trim()
                : xmlInfo.xmlBody?.Trim();
            if (!TryBuildSignInfoForSignd(
                    certificate,
                    password,
                    submitBodyForSign,
                    out signInfo,
                    out string signLogDetail))
            {
                AppLogs.MessageLog("SignDoc: не удалось подготовить данные для signd.", ELogStatus.Warning);
                AppLogs.MessageLog("Не удалось подготовить документ к подписанию. Подробности — в лог-файле.",
                    ELogStatus.Warning, showMessage: true);
                return false;
            }
            LogInfo("[SignDoc/SCCrypto] " + signLogDetail);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var reqhJson = JsonConvert.SerializeObject(signInfo, Newtonsoft.Json.Formatting.None);
            r.AddParameter("application/json", reqhJson,
                              ParameterType.RequestBody);
            var response = t.Post(r);
            var responseContent = response.Content;
            // The password is masked in the logged request by replacing its JSON-quoted form. For
            // example a password abc appears as "abc" in the JSON and is logged as "***". An empty
            // password needs no masking.
            string reqhJsonForLog = string.IsNullOrEmpty(password)
                ? reqhJson
                : reqhJson.Replace(JsonConvert.SerializeObject(password), "\"***\"");
            LogHttp("POST " + url, reqhJsonForLog, response);
            // The retry repeats the whole method, including the OPTIONS check, certificate lookup
            // and credential check, with count 1.
            if (response.StatusCode == HttpStatusCode.Unauthorized && count == 0)
            {
                GetTocken();
                return SignDoc(idDoc, typeDocForFindXmlRefresh, 1);
            }
            if (response.StatusCode != HttpStatusCode.OK)
            {
                LogAndShow("[SignDoc/SCCrypto] ошибка HTTP",
                    "Не удалось подписать документ. Проверьте SC CryptoProxy и выбранный сертификат.");
                return false;
            }
            // An HTTP 200 can still carry an error; only a response from which signature bytes can
            // be extracted counts as success.
            if (!TryValidateSCCryptoSignResponse(responseContent, out List<byte> signature, out string sccryptoError, out bool invalidPassword, out cryptoSignatureBase64))
            {
                cryptoSignatureBase64 = string.Empty;
                cryptoSignatureBase64JsonLiteral = string.Empty;
                // A wrong password clears the cached and current credentials, so the next attempt
                // shows the dialog again.
                if (invalidPassword)
                    RejectSignCredentials();
                LogAndShow("[SignDoc/SCCrypto] " + sccryptoError,
                    invalidPassword
                        ? "Неверный пароль к сертификату ЭЦП. Введите пароль заново."
                        : "Не удалось подписать документ. Проверьте SC CryptoProxy и выбранный сертификат.");
                return false;
            }

            // Credentials reach the static cache only after a signature succeeds, so a wrong
            // password is never remembered.
            ConfirmSignCredentials();
            documentsJson = responseContent;
            // Failing to find a quoted ResultB64 only leaves the literal empty; SendResponse then
            // escapes the base64 itself.
            if (!TryExtractResultB64JsonLiteral(responseContent, out cryptoSignatureBase64JsonLiteral))
                cryptoSignatureBase64JsonLiteral = string.Empty;
            return true;
        }
        /// <summary>
        /// Saves the outgoing draft's signature. Signature bytes come from the signing response in
        /// documentsJson and the XML text from xmlInfo.xmlBody, so it must follow a successful
        /// SignDoc. There is no 401 retry, and on success the save response replaces documentsJson.
        /// </summary>
        bool SaveSignedDraft(int idDoc, string typeDoc)
        {
            var respInfo = JsonConvert.DeserializeObject<SignResponse>(documentsJson);
            List<byte> signatureBytes = GetSignatureBytes(respInfo, documentsJson);
            var respSend = ResponseInfo.CreateForLegacy(idDoc, xmlInfo.xmlBody, signatureBytes);
            string url = urlEdo.urlDraftSaveSigned(typeDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");

            var reqhJson = JsonConvert.SerializeObject(respSend, Newtonsoft.Json.Formatting.Indented);
            r.AddParameter("application/json", reqhJson,
                                  ParameterType.RequestBody);
            var response = t.Post(r);
            var responseContent = response.Content;
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return FailApi("SaveSignedDraft", response, showToUser: true);
            }
            documentsJson = responseContent;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[SaveSignedDraft]\n " + responseContent.ToString(), ELogStatus.Success);
            return true;

        }

        /// <summary>
        /// Validating update that ignores whether the draft was already signed.
        /// </summary>
        bool DraftWaybillSaveSignedIsValidate(string typeDoc, int idDoc)
        {
            return DraftWaybillPostResponseUpdate(typeDoc, idDoc, true, out _);
        }

        /// <summary>
        /// Overload for callers that do not need to know whether the acknowledgement has reached
        /// the sender.
        /// </summary>
        bool DraftWaybillPostResponseUpdate(string typeDoc, int draftId, bool isValidate,
            out bool draftAlreadySigned)
        {
            return DraftWaybillPostResponseUpdate(typeDoc, draftId, isValidate, out draftAlreadySigned, out _);
        }

        /// <summary>
        /// Posts documentsJson to the draft update URL with the isValidate flag. Outcomes: 200
        /// refreshes documentsJson and returns true; an already-signed reply returns true with
        /// draftAlreadySigned set; during validation, an acknowledgement that has not been
        /// delivered returns false with ackNotDelivered set; anything else reports through FailApi.
        /// There is no 401 retry.
        /// </summary>
        bool DraftWaybillPostResponseUpdate(string typeDoc, int draftId, bool isValidate,
            out bool draftAlreadySigned, out bool ackNotDelivered)
        {
            draftAlreadySigned = false;
            ackNotDelivered = false;
            string url = urlEdo.urlDraftWaybillResponseUpdate(typeDoc, isValidate);
            string tag = "POST " + url;
            var t = new RestClient(url);
            var r = new RestRequest(Method.POST);
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            r.AddParameter("application/json", documentsJson,
                                  ParameterType.RequestBody);
            var response = t.Execute(r);
            var responseContent = response.Content;
            // The exchange is logged once, before branching, which is why FailApi below is told
            // not to log it again.
            LogHttp(tag, documentsJson, response);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                // A reply that is only the draft id, such as "4074", does not carry the draft, so
                // the draft is read again to keep documentsJson complete.
                if (IsFullDraftResponseJson(responseContent))
                    documentsJson = responseContent;
                else
                {
                    LogInfo($"[{(isValidate ? "isValidate=true" : "isValidate=false")}] " +
                            $"короткий ответ ({responseContent}), перечитываем черновик {draftId}.");
                    if (!FetchDraftWaybillJson(typeDoc, draftId)) return false;
                }
                return true;
            }
            // Checked before the not-delivered case, so an already-signed reply is accepted even
            // while validating.
            if (IsDraftAlreadySigned(response))
            {
                draftAlreadySigned = true;
                LogInfo("Черновик уже подписан (EX2002), update пропущен.");
                return true;
            }
            if (isValidate && IsAcknowledgementNotYetDelivered(response))
            {
                ackNotDelivered = true;
                LogInfo("[DraftWaybillSaveSignedIsValidate] 2650 ещё не передано грузоотправителю (EX1007).");
                return false;
            }
            string methodName = isValidate
                ? "DraftWaybillSaveSignedIsValidate"
                : "DraftWaybillSaveResponse";
            return FailApi(methodName, response, showToUser: true, httpAlreadyLogged: true);
        }

        /// <summary>
        /// Writes the receiver contact, trimmed and with null turned into an empty string, into
        /// shipTo, creating shipTo when it is missing. A blank seal number removes
        /// receiverSealNumber instead of storing an empty value. Invalid JSON throws, which the
        /// calling method's catch handles, and the result is compact JSON.
        /// </summary>
        static string ApplyReceiverContactToDraftJson(string draftJson, string contact, string sealNumber)
        {
            JObject root = JObject.Parse(draftJson);
            JObject shipTo = root["shipTo"] as JObject;
            if (shipTo == null)
            {
                shipTo = new JObject();
                root["shipTo"] = shipTo;
            }
            shipTo["contact"] = contact?.Trim() ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(sealNumber))
                root["receiverSealNumber"] = sealNumber.Trim();
            else
                root.Remove("receiverSealNumber");
            return root.ToString(Newtonsoft.Json.Formatting.None);
        }

        /// <summary>
        /// Drops receiverSealNumber when it is blank or JSON null; for example "  " is removed,
        /// while "A1" stays. The output is re-serialized compactly even when nothing changes, and
        /// text that is not valid JSON is returned as it was.
        /// </summary>
        static string StripEmptyReceiverSealNumber(string draftJson)
        {
            if (string.IsNullOrWhiteSpace(draftJson)) return draftJson;
            try
            {
                JObject root = JObject.Parse(draftJson);
                string seal = root["receiverSealNumber"]?.ToString();
                if (string.IsNullOrWhiteSpace(seal))
                    root.Remove("receiverSealNumber");
                return root.ToString(Newtonsoft.Json.Formatting.None);
            }
            catch
            {
                return draftJson;
            }
        }

        /// <summary>
        /// Tells a full draft apart from a short update reply. Text made only of digits or '-' is
        /// rejected, so "4074" and "-1" give false. A full draft must parse with id &gt; 0 and have
        /// a document number, shipTo or msgType; a quoted "\"4074\"" fails to parse and also gives
        /// false.
        /// </summary>
        static bool IsFullDraftResponseJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return false;
            string trimmed = json.Trim();
            // Короткий ответ update: голый числовой id черновика (например "4074").
            if (trimmed.Length > 0 && trimmed.All(c => char.IsDigit(c) || c == '-'))
                return false;
            try
            {
                var doc = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(json);
                return doc != null && doc.id > 0
                    && (!string.IsNullOrWhiteSpace(doc.documentNumber)
                        || doc.shipTo != null
                        || !string.IsNullOrWhiteSpace(doc.msgType));
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Submits the signature for a response draft or invoice. The signature is read from the
        /// signing response in documentsJson, and the base64 form from SignDoc is preferred. Both a
        /// base64 string and non-empty parsed bytes are required; if either is missing the user is
        /// told and nothing is sent. On 200 the reply replaces documentsJson.
        /// </summary>
        bool SendResponse(int idDoc, string typeDoc)
        {
            var respInfo = JsonConvert.DeserializeObject<SignResponse>(documentsJson);
            List<byte> signature = GetSignatureBytes(respInfo, documentsJson);
            string signatureBase64 = !string.IsNullOrWhiteSpace(cryptoSignatureBase64)
                ? cryptoSignatureBase64.Trim()
                : signature != null && signature.Count > 0
                    ? Convert.ToBase64String(signature.ToArray())
                    : null;
            if (string.IsNullOrWhiteSpace(signatureBase64) || signature == null || signature.Count == 0)
            {
                LogAndShow("[validateAndSaveSigned] пустая подпись от SCCrypto (нет ResultB64/Result).",
                    "Не удалось отправить ответ на документ.");
                return false;
            }
            // The literal taken from the signing response is sent unchanged, escapes included;
            // only without it is the base64 escaped again for JSON.
            string signatureForSigned = !string.IsNullOrWhiteSpace(cryptoSignatureBase64JsonLiteral)
                ? cryptoSignatureBase64JsonLiteral
                : ResponseInfo.EscapeJsonString(signatureBase64);

            string reqhJson = ResponseInfo.BuildValidateAndSaveSignedJson(
                idDoc,
                signatureForSigned,
                draftContentBase64: null);
            string url = urlEdo.urlResponseSaveSigned(typeDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            r.AddParameter("application/json", reqhJson,
                                  ParameterType.RequestBody);
            var response = t.Post(r);
            LogHttp("POST " + url, reqhJson, response);
            if (response.StatusCode == HttpStatusCode.OK)
            {
                documentsJson = response.Content;
                return true;
            }
            FailApi("SendResponse", response, showToUser: true, httpAlreadyLogged: true);
            return false;
        }
        /// <summary>
        /// Creates the receipt acknowledgement for an incoming waybill and loads the XML it returns
        /// into xmlInfo for SignDoc. The body is a serialized j&lt;int&gt; built from idDoc. A
        /// duplicate reply returns true with alreadyExists set and leaves xmlInfo alone, so the
        /// caller skips signing.
        /// </summary>
        bool Create2650OnEwaybill(string typeDoc, int idDoc, out bool alreadyExists)
        {
            alreadyExists = false;
            j<int> jj = new j<int>(idDoc);
            string url = urlEdo.urlCreate2650OnEwaybill(typeDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var reqhJson1 = JsonConvert.SerializeObject(jj, Newtonsoft.Json.Formatting.Indented);
            r.AddParameter("application/json", reqhJson1,
                                  ParameterType.RequestBody);
            var response = t.Post(r);
            var responseContent = response.Content;
            if (response.StatusCode != HttpStatusCode.OK)
            {
                // IsDuplicateAcknowledgement excludes the "not yet transferred" wording, so only a
                // true duplicate is accepted as success here.
                if (IsDuplicateAcknowledgement(response))
                {
                    alreadyExists = true;
                    LogHttp("POST " + url, reqhJson1, response);
                    LogInfo("Create2650OnEwaybill: подтверждение получения уже есть в системе (EX1007).");
                    return true;
                }
                return FailApi("Create2650OnEwaybill", response, showToUser: true);
            }
            AppLogs.MessageLog(responseContent, ELogStatus.Success);
            documentsJson = responseContent;

            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[Create2650OnEwaybill]\n " + responseContent, ELogStatus.Success);
            // Old XML is dropped before parsing so a parse failure cannot leave bytes from another
            // document behind.
            xmlInfo = null;
            findXmlBodyForSubmit = string.Empty;
            if (!TryLoadXmlInfoForSigning(documentsJson, out xmlInfo, out findXmlBodyForSubmit))
            {
                LogAndShow("[Create2650OnEwaybill] не удалось разобрать XML 2650.",
                    "Не удалось разобрать XML подтверждения получения (2650).");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Saves the signed acknowledgement and has the server send it. The id and XML text come
        /// from the xmlInfo loaded by Create2650OnEwaybill, and the signature comes from SignDoc's
        /// response in documentsJson, so it must run right after those two calls.
        /// </summary>
        bool SaveSigned2650OnEwaybillAndSendByActiveMq(string typeDoc, int idDoc)
        {
            var responseForInputSignCtt = JsonConvert.DeserializeObject<SignResponse>(documentsJson);
            List<byte> signatureBytes = GetSignatureBytes(responseForInputSignCtt, documentsJson);
            var respSend = ResponseInfo.CreateForLegacy(xmlInfo.id, xmlInfo.xmlBody, signatureBytes);
            string url = urlEdo.urlSaveSigned2650OnEwaybillAndSendByActiveMq(typeDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var reqhJson = JsonConvert.SerializeObject(respSend, Newtonsoft.Json.Formatting.Indented);
            r.AddParameter("application/json", reqhJson,
                                  ParameterType.RequestBody);
            var response = t.Post(r);
            var responseContent = response.Content;
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return FailApi("SaveSigned2650OnEwaybillAndSendByActiveMq", response, showToUser: true);
            }
            documentsJson = responseContent;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[SaveSigned2650OnEwaybillAndSendByActiveMq]\n " + responseContent, ELogStatus.Success);
            return true;

        }
        /// <summary>
        /// Asks the server to create a response draft from the waybill; the request has no body.
        /// The draft id is read from the response's "id", so {"id":4074} gives 4074 and
        /// {"id":"4074"} also parses, while a missing, non-numeric or zero id fails.
        /// </summary>
        bool SaveBasedOnEwaybill(string typeDoc, int idDoc, out int draftId)
        {
            draftId = 0;
            string url = urlEdo.urlsaveBasedOnEwaybill(typeDoc, idDoc);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var response = t.Post(r);
            var responseContent = response.Content;

            if (response.StatusCode != HttpStatusCode.OK)
            {
                return FailApi("SaveBasedOnEwaybill", response, showToUser: true);
            }
            documentsJson = responseContent;
            AppLogs.MessageLog("[SaveBasedOnEwaybill] Response: " + responseContent, ELogStatus.Success);
            var root = JsonConvert.DeserializeObject<JObject>(responseContent);
            var idToken = root?["id"];
            if (idToken == null || !int.TryParse(idToken.ToString(), out draftId) || draftId == 0)
            {
                LogAndShow("SaveBasedOnEwaybill: некорректный id черновика.\nResponse: " + responseContent,
                    "Не удалось создать черновик ответа на накладную.");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends a draft with a GET whose URL carries the id, type, signature flag and message
        /// type. The status code is always logged, and only 200 counts as sent.
        /// </summary>
        bool SendDraft(int idDoc, string typeDoc, bool isWithSign = false, string msgType = "")
        {
            string url = urlEdo.SendDraft(idDoc, typeDoc, isWithSign, msgType);
            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Authorization", uuid);
            r.AddHeader("Accept", "*/*");
            var response = t.Get(r);
            var responseContent = response.Content;
            AppLogs.MessageLog($"{response.StatusCode}", ELogStatus.Success);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                return FailApi("SendDraft", response, showToUser: true);
            }
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[SendDraft]\n " + responseContent.ToString(), ELogStatus.Success);
            return true;
        }

        /// <summary>
        /// Reachability check on the signing URL with an HTTP OPTIONS request and no Authorization
        /// header; anything but 200 stops signing with a message asking to start the service.
        /// </summary>
        bool CryptoOptions(string url)
        {

            var t = new RestClient(url);
            var r = new RestRequest();
            r.AddHeader("Content-Type", "application/json");
            r.AddHeader("Accept", "*/*");

            var response = t.Options(r);

            var responseContent = response.Content;

            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[CryptoOptions]\n " + responseContent.ToString(), ELogStatus.Success);
            if (response.StatusCode != HttpStatusCode.OK)
            {
                LogAndShow($"CryptoOptions: Status {(int)response.StatusCode} {response.StatusCode}, Error: {response.ErrorMessage}, Response: {responseContent}",
                    "Не удалось подключиться к SC CryptoProxy. Запустите сервис криптографии и повторите подписание.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Uses the static cache only when both certificate and password are non-blank; otherwise
        /// the user picks a certificate and enters a password in a dialog. Dialog values are kept
        /// only in the instance fields until ConfirmSignCredentials runs. Cancelling the dialog
        /// returns false.
        /// </summary>
        bool EnsureSignCredentials(DataTable dtCertificates)
        {
            if (!string.IsNullOrWhiteSpace(CachedCertificate) && !string.IsNullOrWhiteSpace(CachedPassword))
            {
                certificate = CachedCertificate;
                password = CachedPassword;
                return true;
            }
            FSelectUTM window = new FSelectUTM(dtCertificates, ispassword: true);
            if (window.ShowDialog() != DialogResult.OK)
                return false;
            certificate = window.certificate;
            password = window.password;
            return true;
        }

        /// <summary>
        /// Stores the credentials that just produced a valid signature; the certificate is trimmed
        /// and a null password becomes empty.
        /// </summary>
        void ConfirmSignCredentials()
        {
            CachedCertificate = certificate?.Trim();
            CachedPassword = password ?? string.Empty;
        }

        /// <summary>
        /// Forgets both the cached and the current credentials, so the dialog appears on the next
        /// attempt.
        /// </summary>
        void RejectSignCredentials()
        {
            CachedCertificate = null;
            CachedPassword = null;
            certificate = string.Empty;
            password = string.Empty;
        }
        /// <summary>
        /// Blank messages are ignored; others go to both the app log and the application log with a
        /// fixed source name.
        /// </summary>
        void LogInfo(string message)
        {
            if (string.IsNullOrWhiteSpace(message)) return;
            AppLogs.MessageLog(message, ELogStatus.Success);
            ApplicationLog.AddWithSource(message, "LormeVan ЭДО");
        }

        /// <summary>
        /// Writes address, request body and response in one entry. A null response prints "(нет
        /// ответа)", and an empty body is replaced by the transport error or "(пусто)".
        /// </summary>
        void LogHttp(string address, string sent, IRestResponse response)
        {
            string line = response == null
                ? "(нет ответа)"
                : $"{(int)response.StatusCode} {response.StatusCode}";
            string body = response?.Content;
            if (string.IsNullOrWhiteSpace(body)) body = string.IsNullOrWhiteSpace(response?.ErrorMessage)
                ? "(пусто)"
                : response.ErrorMessage;
            AppLogs.MessageLog(
                $"Адрес: {(string.IsNullOrWhiteSpace(address) ? "(пусто)" : address.Trim())}\n" +
                $"Отправили:\n{(string.IsNullOrWhiteSpace(sent) ? "(пусто)" : sent)}\n" +
                $"Ответ:\n{line}\n{body}",
                ELogStatus.Success);
        }

        /// <summary>
        /// Appended to every message shown to the user, pointing to the log for details.
        /// </summary>
        const string LogDetailsHint = " Подробности — в лог-файле.";
        const string IncompleteWorkflowMsg = "Документооборот не завершён. Нажмите «Подписать» ещё раз.";

        /// <summary>
        /// Writes the detailed text to the log and shows only the short user text with the log
        /// hint.
        /// </summary>
        void LogAndShow(string logMessage, string userMessage, ELogStatus status = ELogStatus.Warning)
        {
            AppLogs.MessageLog(logMessage, status);
            AppLogs.MessageLog(userMessage + LogDetailsHint, status, showMessage: true);
        }

        /// <summary>
        /// Exception variant: the detail line is written first, and the exception itself is logged
        /// along with the user message.
        /// </summary>
        void LogAndShow(Exception ex, string logMessage, string userMessage)
        {
            AppLogs.MessageLog(logMessage, ELogStatus.Warning);
            AppLogs.MessageLog(ex, userMessage + LogDetailsHint, ELogStatus.Warning, true, writeLogFile: true);
        }

        /// <summary>
        /// Used when the server has not reached the expected status yet; callers return true after
        /// it, so the flow is not reported as failed.
        /// </summary>
        void NotifyIncompleteWorkflow(string logDetail = null)
        {
            if (!string.IsNullOrWhiteSpace(logDetail))
                AppLogs.MessageLog(logDetail, ELogStatus.Success);
            AppLogs.MessageLog(IncompleteWorkflowMsg,
                ELogStatus.Success, showMessage: true);
        }

        /// <summary>
        /// Lowercase hex SHA-256, always 64 characters for non-empty input; null or empty input
        /// gives an empty string. BitConverter produces "AB-CD…", which becomes "abcd…".
        /// </summary>
        static string Sha256Hex(byte[] data)
        {
            if (data == null || data.Length == 0) return string.Empty;
            using (var sha = System.Security.Cryptography.SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(data);
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }

        /// <summary>
        /// Recognizes a reply saying the acknowledgement already exists, by EX1007 or by the
        /// Russian "a similar message already exists" text. The "not yet transferred" wording is
        /// ruled out first, because that EX1007 case is temporary and not a duplicate.
        /// </summary>
        static bool IsDuplicateAcknowledgement(IRestResponse response)
        {
            string content = response?.Content ?? "";
            if (string.IsNullOrWhiteSpace(content)) return false;
            if (content.IndexOf("еще не было передано", StringComparison.OrdinalIgnoreCase) >= 0
                || content.IndexOf("ещё не было передано", StringComparison.OrdinalIgnoreCase) >= 0)
                return false;
            return content.IndexOf("EX1007", StringComparison.OrdinalIgnoreCase) >= 0
                || content.IndexOf("Аналогичное сообщение уже есть", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// 2650: исходная накладная ещё не доставлена на сервер Logistics (EX1007).
        /// Временная ошибка — ждать и повторить.
        /// </summary>
        static bool IsAcknowledgementNotYetDelivered(IRestResponse response)
        {
            // Matches the "not yet transferred" text in both the е and ё spellings, or EX1007
            // together with "Извещение о получении". An empty body never matches.
            string content = response?.Content ?? "";
            if (string.IsNullOrWhiteSpace(content)) return false;
            return content.IndexOf("еще не было передано", StringComparison.OrdinalIgnoreCase) >= 0
                   || content.IndexOf("ещё не было передано", StringComparison.OrdinalIgnoreCase) >= 0
                   || (content.IndexOf("EX1007", StringComparison.OrdinalIgnoreCase) >= 0
                       && content.IndexOf("Извещение о получении", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        /// <summary>
        /// Recognizes the already-signed reply by EX2002 or the English text, in any letter case.
        /// </summary>
        static bool IsDraftAlreadySigned(IRestResponse response)
        {
            string content = response?.Content ?? "";
            if (string.IsNullOrWhiteSpace(content)) return false;
            return content.IndexOf("EX2002", StringComparison.OrdinalIgnoreCase) >= 0
                   || content.IndexOf("Draft already signed", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>Разбор ответа подписи SC CryptoProxy: подпись или ошибка.</summary>
        static bool TryExtractCryptoSignature(string responseContent, out string signatureBase64, out List<byte> signatureBytes)
        {
            // Looks for ResultB64 under three spellings, since the JObject indexer is
            // case-sensitive, then for Result as a base64 string or a byte array. Invalid JSON,
            // invalid base64 or array values above 255 throw inside the try and give false.
            signatureBase64 = null;
            signatureBytes = null;
            if (string.IsNullOrWhiteSpace(responseContent)) return false;
            try
            {
                JObject root = JObject.Parse(responseContent);
                signatureBase64 = root["ResultB64"]?.ToString()
                    ?? root["Resultb64"]?.ToString()
                    ?? root["resultB64"]?.ToString();
                if (!string.IsNullOrWhiteSpace(signatureBase64))
                {
                    signatureBase64 = signatureBase64.Trim();
                    signatureBytes = Convert.FromBase64String(signatureBase64).ToList();
                    return true;
                }

                JToken resultToken = root["Result"];
                if (resultToken == null || resultToken.Type == JTokenType.Null) return false;
                if (resultToken.Type == JTokenType.String)
                {
                    signatureBase64 = resultToken.ToString().Trim();
                    signatureBytes = Convert.FromBase64String(signatureBase64).ToList();
                    return true;
                }
                if (resultToken.Type == JTokenType.Array)
                {
                    signatureBytes = resultToken.ToObject<List<byte>>();
                    if (signatureBytes != null && signatureBytes.Count > 0)
                    {
                        signatureBase64 = Convert.ToBase64String(signatureBytes.ToArray());
                        return true;
                    }
                }
            }
            catch { }
            return false;
        }

        /// <summary>
        /// Captures the ResultB64 value exactly as written between its quotes, without unescaping,
        /// and matches the key in any letter case. For example {"ResultB64":"MIIa\/b=="} yields
        /// MIIa\/b== with the backslash kept, whereas JSON parsing would give MIIa/b==. An empty
        /// value gives false.
        /// </summary>
        static bool TryExtractResultB64JsonLiteral(string responseContent, out string jsonLiteral)
        {
            jsonLiteral = null;
            if (string.IsNullOrWhiteSpace(responseContent)) return false;
            Match m = Regex.Match(responseContent, "\"ResultB64\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"",
                RegexOptions.IgnoreCase);
            if (!m.Success || m.Groups[1].Length == 0) return false;
            jsonLiteral = m.Groups[1].Value;
            return true;
        }

        /// <summary>
        /// Checks the signing response. Any extractable signature means success, whatever ErrorCode
        /// says. Otherwise it reports a wrong password when the text mentions a password or "парол"
        /// together with a wrong or invalid marker. Failing that, it builds a message from
        /// ErrorMessage or Error and ErrorCode, which is read only when it is an integer and is 0
        /// otherwise.
        /// </summary>
        static bool TryValidateSCCryptoSignResponse(string responseContent, out List<byte> signature, out string userMessage, out bool invalidPassword, out string signatureBase64)
        {
            signature = null;
            userMessage = null;
            invalidPassword = false;
            signatureBase64 = null;
            if (string.IsNullOrWhiteSpace(responseContent))
            {
                userMessage = "SC CryptoProxy вернул пустой ответ.";
                return false;
            }
            try
            {
                JObject root = JObject.Parse(responseContent);
                int errorCode = root["ErrorCode"]?.Type == JTokenType.Integer ? root["ErrorCode"].Value<int>() : 0;
                if (TryExtractCryptoSignature(responseContent, out signatureBase64, out List<byte> result) && result != null && result.Count > 0)
                {
                    signature = result;
                    return true;
                }

                // The searches below are case-insensitive, so the text is used as it is.
                string lower = responseContent;
                invalidPassword = lower.IndexOf("wrong password", StringComparison.OrdinalIgnoreCase) >= 0
                                  || lower.IndexOf("invalid password", StringComparison.OrdinalIgnoreCase) >= 0
                                  || ((lower.IndexOf("парол", StringComparison.OrdinalIgnoreCase) >= 0
                                       || lower.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0)
                                      && (lower.IndexOf("неверн", StringComparison.OrdinalIgnoreCase) >= 0
                                          || lower.IndexOf("неправильн", StringComparison.OrdinalIgnoreCase) >= 0));

                string err = root["ErrorMessage"]?.ToString() ?? root["Error"]?.ToString();
                userMessage = invalidPassword
                    ? "Неверный пароль к сертификату ЭЦП."
                    : string.IsNullOrWhiteSpace(err)
                        ? $"SC CryptoProxy не вернул подпись (ErrorCode={errorCode})."
                        : $"SC CryptoProxy: {err} (ErrorCode={errorCode}).";
                return false;
            }
            catch
            {
                userMessage = "Не удалось разобрать ответ SC CryptoProxy.";
                return false;
            }
        }

        /// <summary>
        /// Short user-facing text for each failing API method name; any name not listed, such as
        /// GetDocuments or SendDraft's callers' other names, gets the generic operator-error
        /// message.
        /// </summary>
        static string GetApiUserMessage(string methodName)
        {
            switch (methodName)
            {
                case "GetJsonDocDraft":
                    return "Не удалось загрузить черновик документа.";
                case "GetJsonDocDraftINWaybill":
                    return "Не удалось загрузить черновик ответа на накладную.";
                case "GetXMLByteOutDoc":
                case "GetXMLByteInDoc":
                    return "Не удалось получить XML документа для подписания.";
                case "SaveSignedDraft":
                    return "Не удалось сохранить подписанный черновик.";
                case "DraftWaybillSaveSignedIsValidate":
                case "DraftWaybillSaveResponse":
                    return "Не удалось сохранить черновик ответа на накладную.";
                case "SendResponse":
                    return "Не удалось отправить ответ на документ.";
                case "Create2650OnEwaybill":
                    return "Не удалось подтвердить получение накладной.";
                case "SaveSigned2650OnEwaybillAndSendByActiveMq":
                    return "Не удалось отправить подтверждение получения накладной.";
                case "SaveBasedOnEwaybill":
                    return "Не удалось создать черновик ответа на накладную.";
                case "SendDraft":
                    return "Не удалось отправить документ.";
                default:
                    return "Ошибка при обращении к оператору ЭДО.";
            }
        }
    }
}
