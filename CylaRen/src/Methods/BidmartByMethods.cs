/*
 * Signs and sends electronic documents through an EDO operator's REST API and a local signing
 * service reached at urlEdo.urlSignDoc. The constructor logs in: it obtains a session token (uuid)
 * and then reads the user and organisation profiles. Every later request sends that token as its
 * Authorization header, and most calls renew it and repeat themselves once after a 401. The steps
 * hand data to each other through shared fields: documentsJson holds the last response and is the
 * input of the next step, xmlInfo and findXmlBodyForSubmit hold the XML being signed, and the
 * cryptoSignature fields hold the signature. SignInDoc (invoices and waybills, where the next
 * steps depend on the waybill's status) and SignOutDoc are the entry points. Certificate and
 * password are kept in static fields once a signature has succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using LormeVan.BusinesLogic;
using LormeVan.UI;
using CylaRen.Models;
using CylaRen.Models.ModelsBidmartBy;
using CylaRen.Models.by_SchemsDoc;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using ELogStatus = LormeVan.BusinesLogic.ELogStatus;

namespace CylaRen.Methods
{
    /// <summary>
    /// One instance is one logged-in session. Its methods read and overwrite the same fields, so
    /// each signing flow must run its steps in the order shown, on one instance.
    /// </summary>
    public class BidmartByMethods
    {
        #region ГЛОБАЛЬНЫЕ ПЕРЕМЕННЫЕ

        /// <summary>
        /// XML chosen for signing: the document id, the body text, optional base64 and the byte
        /// list that is signed. It is written by TryLoadXmlInfoForSigning and reset to null at the
        /// start of each signing flow, so XML from an earlier document cannot be reused.
        /// </summary>
        XmlInfo xmlInfo = null;
        /// <summary>
        /// Request body most recently sent to the signing endpoint. TryBuildSignInfoForSignd builds
        /// it inside SignDoc.
        /// </summary>
        SignInfo signInfo = null;
        /// <summary>
        /// Becomes true only when GetJsonDocDraftINWaybill merged a receiver contact typed by the
        /// user into the draft. ProcessDraftWaybillResponse then saves the draft with
        /// isValidate=false before validating it.
        /// </summary>
        bool draftResponseNeedsSave = false;

        /// <summary>
        /// Row of the document being signed. SignInDoc assigns it for EWAYBILL, and GetDocumentList
        /// reads its documentNumber as the list filter.
        /// </summary>
        public ItemDocumentsBidmart doc = null;
        /// <summary>
        /// Object identifier of the signed attribute whose text is the receiver UNP. It is attached
        /// only when signing goes through xmlBase64.
        /// </summary>
        private const string SignUnpAttributeOid = "1.2.112.1.2.1.1.1.1.2";
        /// <summary>
        /// Static, so every instance in the process shares these two values. They hold the last
        /// certificate and password that produced a signature, and EnsureSignCredentials skips the
        /// selection dialog while both are non-blank.
        /// </summary>
        private static string CachedCertificate;
        private static string CachedPassword;
        /// <summary>
        /// Appended to every message shown to the user, pointing to the log file for details.
        /// </summary>
        private const string LogDetailsHint = " Подробности — в лог-файле.";
        /// <summary>
        /// Shown by NotifyIncompleteWorkflow when a status poll runs out. Callers still return true
        /// in that case, so the user can simply press Sign again.
        /// </summary>
        private const string IncompleteWorkflowMsg = "Документооборот не завершён. Нажмите «Подписать» ещё раз.";



        /// <summary>
        /// Common failure path for REST calls. It logs a transport error if there is one, logs the
        /// HTTP exchange unless the caller already did, writes a generic error line and, on
        /// request, shows the user a message from GetApiUserMessage. It always returns false, so
        /// callers can write return FailApi(...).
        /// </summary>
        bool FailApi(string methodName, IRestResponse response, bool showToUser = false, bool httpAlreadyLogged = false)
        {
            // A null response gives an empty message here, and LogHttp then records "(нет ответа)"
            // as its status.
            string err = response?.ErrorMessage ?? "";
            if (!string.IsNullOrWhiteSpace(err))
            {
                LogInfo($"[{methodName}] transport error: {err}");
            }

            // Callers that already logged the exchange with the request body pass true, so it is
            // not logged twice.
            if (!httpAlreadyLogged)
                LogHttp(methodName, null, response);

            AppLogs.MessageLog($"[{methodName}] ошибка API", ELogStatus.Error, false);
            if (showToUser)
            {
                AppLogs.MessageLog(
                    GetApiUserMessage(methodName) + LogDetailsHint,
                    ELogStatus.Error,
                    true);
            }
            return false;
        }

        /// <summary>
        /// userEdo, orgEdo, idOrgEdo and idEdo are filled by the constructor from the profile
        /// responses. They stay empty or zero if login fails.
        /// </summary>
        public string userEdo = string.Empty;
        public string orgEdo = string.Empty;
        public string idOrgEdo = string.Empty;
        public int idEdo = 0;

        /// <summary>
        /// Buffer that each REST step overwrites with its response, for the next step to read.
        /// Because of this, SendResponse, SaveSignedDraft and
        /// SaveSigned2650OnEwaybillAndSendByActiveMq must run right after SignDoc: they parse
        /// documentsJson as the signing service's reply.
        /// </summary>
        public string documentsJson = string.Empty;
        /// <summary>
        /// Written only by GetDocumentList, so the document list can be read by TryGetWaybillItem
        /// without overwriting documentsJson.
        /// </summary>
        public string documentsJsonTmp = string.Empty;
        public string documentContent = string.Empty;
        public string documentContentType = string.Empty;
        public byte[] documentContentByte = null;
        /// <summary>
        /// Controls the extra "Ответ:" log lines that dump raw response bodies.
        /// </summary>
        bool isTestLogs = false;

        /// <summary>
        /// Session token from GetTocken. It is sent as the raw Authorization header value, with no
        /// scheme prefix, and each renewal replaces it.
        /// </summary>
        string uuid = string.Empty;
        // JSON черновика до подписания (из него берётся УНП получателя для атрибута подписи).
        string draftJsonBeforeSign = string.Empty;
        // xmlBody из ответа findXml для подписания.
        string findXmlBodyForSubmit = string.Empty;
        // Значение ResultB64 из ответа /signd.
        string cryptoSignatureBase64 = string.Empty;
        // Значение ResultB64 как вернул SC CryptoProxy (JSON-escape), без маскировки переносов в пробелы.
        string cryptoSignatureBase64JsonLiteral = string.Empty;

        /// <summary>
        /// certificate and password are this instance's copies for the current signing. They become
        /// Auth.KeyID and Auth.Password in the signing request.
        /// </summary>
        string password = string.Empty;
        string certificate = string.Empty;
        #endregion

        #region MAIN

        /// <summary>
        /// Logs in synchronously. If the token cannot be obtained, the profiles are not requested
        /// and no exception is thrown, so the instance is left with an empty uuid.
        /// </summary>
        public BidmartByMethods()
        {
            AppLogs.MessageLog("Вход в систему...", ELogStatus.Information);
            // GetUser and GetOrganization both send uuid, so they can only run after a token was
            // obtained; their return values are not checked.
            if (!GetTocken()) return;
            GetUser();
            GetOrganization();
            // Clears the credentials, so the first signing takes them from the static cache or
            // from the dialog.
            password = string.Empty;
            certificate = string.Empty;
        }
        #endregion

        #region ФУНКЦИЯ АВТОРИЗАЦИИ И ИЗМЕНЕНИЯ ТОКЕНА




        /// <summary>
        /// Posts a default AuthorizationRequest to urlGetUUID and stores the uuid it returns. It
        /// returns false on a non-200 status, an empty body or any exception. The retry paths call
        /// it without checking its result.
        /// </summary>
        private bool GetTocken()
        {
            try
            {
                AppLogs.MessageLog("Получение uuid...", ELogStatus.Information);
                string baseURl = string.Format(urlEdo.urlGetUUID);
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                AuthorizationRequest auth = new AuthorizationRequest();
                string jsonString = JsonConvert.SerializeObject(auth, Newtonsoft.Json.Formatting.Indented);
                request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
                // These ServicePointManager settings are process-wide. Limiting SecurityProtocol
                // to TLS 1.2 before the first Post therefore also governs every later request made
                // by this process, including the signing service.
                ServicePointManager.Expect100Continue = true;
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                var response = client.Post(request);
                var resp = response.Content;
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return FailApi("GetTocken", response);
                }
                // A 200 answer with a blank body also counts as failure, and nothing is logged for
                // it.
                if (string.IsNullOrWhiteSpace(resp)) return false;
                AuthorizationAnswer users = JsonConvert.DeserializeObject<AuthorizationAnswer>(resp);

                // A JSON null body makes users null, and the NullReferenceException that follows
                // is caught below as a failed login.
                uuid = users.uuid;

                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetTocken]\n " + resp, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format("BidmartByMethods.GetTocken \n {0}", ex.Message), ELogStatus.Error);
                return false;
            }
        }
        /// <summary>
        /// Reads the organisation profile with the current token. It keeps name, accountNumber and
        /// id, and has no 401 retry.
        /// </summary>
        private bool GetOrganization()
        {
            try
            {
                AppLogs.MessageLog("Получение OrganizationProfile...", ELogStatus.Information);
                string baseURl = string.Format(urlEdo.OrganizationProfile);
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                var response = client.Get(request);
                var resp = response.Content;
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return FailApi("GetOrganization", response);
                }
                OrganizationProfile users = JsonConvert.DeserializeObject<OrganizationProfile>(resp);

                orgEdo = users.name;
                idOrgEdo = users.accountNumber;
                idEdo = users.id;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetOrganization]\n " + resp, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format("BidmartByMethods.GetOrganization \n {0}", ex.Message), ELogStatus.Error);
                return false;
            }
        }
        /// <summary>
        /// Reads the user profile. Only firstName is kept, in userEdo.
        /// </summary>
        private bool GetUser()
        {
            try
            {
                AppLogs.MessageLog("Получение UserProfile...", ELogStatus.Information);
                string baseURl = string.Format(urlEdo.UserProfile);
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                var response = client.Get(request);
                var resp = response.Content;
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return FailApi("GetUser", response);
                }
                UserProfile users = JsonConvert.DeserializeObject<UserProfile>(resp);

                userEdo = users.firstName;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetUser]\n " + resp, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, string.Format("BidmartByMethods.GetUser \n {0}", ex.Message), ELogStatus.Error);
                return false;
            }
        }
        #endregion

        #region Получение документов
        /// <summary>
        /// Получение документов
        /// </summary>
        public void GetDocuments(string typeDoc = "", int count = 0)
        {
            // Posts an empty DateDocuments filter, together with a date range, to the list
            // endpoint for typeDoc, and stores the raw list JSON in documentsJson. Failures are
            // logged only.
            try
            {
                AppLogs.MessageLog("Получение Документов...", ELogStatus.Information);
                string baseURl = string.Format(urlEdo.GetDocs(typeDoc));
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                request.AddHeader("Accept", "*/*");
                // Both dates are counted in seconds from DateTime.MinValue in local time, as
                // doubles. startdate is one calendar month earlier; AddMonths clamps to the last
                // day of a shorter month.
                request.AddParameter("enddate", TimeSpan.FromTicks(DateTime.Now.Ticks).TotalSeconds);
                request.AddParameter("startdate", TimeSpan.FromTicks(DateTime.Now.AddMonths(-1).Ticks).TotalSeconds);


                DateDocuments users = new DateDocuments() { };
                string jsonString = JsonConvert.SerializeObject(users, Newtonsoft.Json.Formatting.Indented);
                request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
                var response = client.Post(request);
                var resp = response.Content;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                {
                    // On a 401 the token is renewed and the method calls itself once with count 1.
                    // That nested call cannot renew again, so at most two requests go out.
                    GetTocken(); if (count == 0)
                    {
                        count++;
                        GetDocuments(typeDoc, count);
                    }
                    else return;
                }
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    FailApi("GetDocuments", response);
                    return;
                }
                // Overwrites documentsJson only on a 200.
                documentsJson = resp;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "BidmartByMethods.GetDocuments \n " + ex.Message, ELogStatus.Error);
            }
        }


        #endregion

        #region Получение списка документов
        /// <summary>
        /// Получение списка документов
        /// </summary>
        public void GetDocumentList(string typeDoc = "", int count = 0)
        {
            // Same list request as GetDocuments, but filtered by doc.documentNumber. The result
            // goes to documentsJsonTmp, where TryGetWaybillItem reads it.
            try
            {
                AppLogs.MessageLog("Получение Документов...", ELogStatus.Information);
                string baseURl = string.Format(urlEdo.GetDocs_list(typeDoc));
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                request.AddHeader("Accept", "*/*");
                request.AddParameter("enddate", TimeSpan.FromTicks(DateTime.Now.Ticks).TotalSeconds);
                request.AddParameter("startdate", TimeSpan.FromTicks(DateTime.Now.AddMonths(-1).Ticks).TotalSeconds);

                DateDocuments users = new DateDocuments() { };
                // doc must already be set. If it is null, the exception is caught and logged, and
                // documentsJsonTmp keeps whatever it held before.
                users.documentNumber = doc.documentNumber;
                string jsonString = JsonConvert.SerializeObject(users, Newtonsoft.Json.Formatting.Indented);
                request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
                var response = client.Post(request);
                var resp = response.Content;
                // The retry returns straight after the nested call, so the nested call's result is
                // the one kept.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken(); GetDocumentList(typeDoc, 1); return;
                }
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    FailApi("GetDocumentList", response);
                    return;
                }
                documentsJsonTmp = resp;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "BidmartByMethods.GetDocumentList \n " + ex.Message, ELogStatus.Error);
            }
        }
        #endregion

        #region Получение одного документа
        /// <summary>
        /// Gets a single document by id into documentsJson. TryGetWaybillItem uses it when the list
        /// lookup yields nothing usable.
        /// </summary>
        public void GetOneDocument(string typeDoc, int idDoc, int count = 0)
        {
            try
            {
                AppLogs.MessageLog("Получение Документов...", ELogStatus.Information);
                string baseURl = string.Format(urlEdo.GetOneDoc(typeDoc, idDoc));
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                request.AddHeader("Accept", "*/*");

                var response = client.Get(request);
                var resp = response.Content;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0) { GetTocken(); GetOneDocument(typeDoc, idDoc, 1); return; }
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    FailApi("GetOneDocument", response);
                    return;
                }
                documentsJson = resp;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetOneDocument]\n " + resp, ELogStatus.Information);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "BidmartByMethods.GetOneDocument \n " + ex.Message, ELogStatus.Error);
            }
        }
        #endregion

        #region Получение Json документа черновика
        /// <summary>
        /// Loads either the outgoing draft JSON (isDraft true) or the response JSON (isDraft false)
        /// into documentsJson, for the following XML or signing step. It returns true only on a
        /// 200, and the user sees a message on failure.
        /// </summary>
        public bool GetJsonDocDraft(string typeDoc, int idDoc, bool isDraft, int count = 0)
        {
            try
            {
                string baseURl = string.Empty;
                if (isDraft) baseURl = urlEdo.urlGetJsonDocDraft(typeDoc, idDoc);
                else baseURl = urlEdo.urlGetJsonDocResponse(typeDoc, idDoc);


                
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                request.AddHeader("Accept", "*/*");
                var response = client.Get(request);
                var resp = response.Content;
                // After a renewed token, the nested call's result becomes this call's result.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0) { GetTocken(); return GetJsonDocDraft(typeDoc, idDoc, isDraft, 1); }
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return FailApi("GetJsonDocDraft", response, showToUser: true);
                }
                documentsJson = resp;

                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetJsonDocDraft]\n " + resp, ELogStatus.Information);
                return true;
            }
            catch (Exception ex)
            {
                LogAndShow(ex, "BidmartByMethods.GetJsonDocDraft\n" + ex.Message,
                    "Не удалось загрузить черновик документа.");
                return false;
            }
        }

        /// <summary>
        /// Loads the response draft for a waybill and decides whether the user must enter the
        /// receiver's contact. It leaves the JSON to be saved in documentsJson, either unchanged or
        /// with the contact merged in, and sets draftResponseNeedsSave accordingly.
        /// </summary>
        public bool GetJsonDocDraftINWaybill(string typeDoc, int idDoc, int count = 0)
        {
            try
            {
                string baseURl = string.Empty;

                // The same URL is read by FetchDraftWaybillJson. Here the draft is also checked
                // and completed.
                baseURl = urlEdo.urlDraftWaybillSaveSigned(typeDoc, idDoc);
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                request.AddHeader("Accept", "*/*");
                var response = client.Get(request);
                var resp = response.Content;
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0) { GetTocken(); return GetJsonDocDraftINWaybill(typeDoc, idDoc, 1); }
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    return FailApi("GetJsonDocDraftINWaybill", response, showToUser: true);
                }
                documentsJson = resp;

                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetJsonDocDraftINWaybill]\n " + resp, ELogStatus.Information);

                Belarus_Doc_EWAYBILL tmp;
                // Parse errors are caught separately, so the log line carries the response text
                // that could not be read.
                try
                {
                    tmp = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(resp);
                }
                catch (JsonException jex)
                {
                    LogAndShow(
                        jex,
                        "GetJsonDocDraftINWaybill: " + jex.Message + "\nResponse: " + resp,
                        "Не удалось обработать черновик ответа на накладную.");
                    return false;
                }
                if (tmp == null)
                {
                    LogAndShow(
                        "GetJsonDocDraftINWaybill: пустой ответ.\nResponse: " + resp,
                        "Не удалось загрузить черновик ответа на накладную.",
                        ELogStatus.Error);
                    return false;
                }

                // A draft that is already signed skips the dialog. draftResponseNeedsSave is not
                // reset on this path, but ProcessDraftWaybillResponse checks the signed state
                // before it reads the flag.
                if (IsDraftSigned(tmp))
                {
                    LogInfo($"Черновик {idDoc} уже подписан (статус: {tmp.processingStatus?.id}), окно ввода пропущено.");
                    documentsJson = resp;
                    return true;
                }

                // Guarantees shipTo is not null, so the contact check below cannot throw.
                if (tmp.shipTo == null) tmp.shipTo = new ShipTo();
                // Reset here, so a flag from a previous draft cannot trigger a save.
                draftResponseNeedsSave = false;

                // The dialog opens only when the contact is blank. Cancelling it stops the whole
                // signing with false, and only a log line records this.
                if (string.IsNullOrWhiteSpace(tmp.shipTo.contact))
                {
                    fSaveDocData frm = new fSaveDocData();
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        LogInfo("Пользователь отменил ввод получателя. Подписание прервано.");
                        return false;
                    }

                    // The contact is patched into the raw response through JObject rather than by
                    // serializing tmp, so properties that the Belarus_Doc_EWAYBILL model does not
                    // declare are sent back as received.
                    documentsJson = ApplyReceiverContactToDraftJson(resp, frm.shipToContact, frm.receiverSealNumber);
                    draftResponseNeedsSave = true;
                }
                else
                {
                    // The contact is already filled in, so the draft is used as received and no
                    // intermediate save is needed.
                    LogInfo($"В документе указан получатель: {tmp.shipTo.contact}. Окно ввода не будет открыто.");
                    documentsJson = resp;
                }
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[ВОТ ЭТОТ ДОКУМЕНТ Я БУДУ ПРОБОВАТЬ ОТПРАВИТЬ]\n " + documentsJson, ELogStatus.Information);
                return true;

            }
            catch (Exception ex)
            {
                LogAndShow(ex,
                    "BidmartByMethods.GetJsonDocDraftINWaybill\n" + ex.Message,
                    "Не удалось загрузить черновик ответа на накладную.");
                return false;
            }
        }


        #endregion


        #region Получение XMl байт Исходя
        /// <summary>
        /// Posts the draft JSON held in documentsJson to urlGetXMLDraft and replaces it with the
        /// returned XML data, accepting 200 or 201. The method returns nothing: on failure
        /// documentsJson still holds the draft JSON, and SignDoc later tries to read XML from it.
        /// </summary>
        private void GetXMLByteOutDoc(string typeDoc, int idDoc, int count = 0)
        {
            string baseURl = urlEdo.urlGetXMLDraft(typeDoc);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");


            var jsonString = documentsJson;
            request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
            var response = client.Post(request);
            var resp = response.Content;
            // The retry repeats the post with the same documentsJson, because the failed attempt
            // has not replaced it.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0) { GetTocken(); GetXMLByteOutDoc(typeDoc, idDoc, 1); return; }
            if (response.StatusCode != System.Net.HttpStatusCode.OK
                && response.StatusCode != System.Net.HttpStatusCode.Created)
            {
                FailApi("GetXMLByteOutDoc", response, showToUser: true);
            }
            else
            {
                documentsJson = resp;
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetXMLByteOutDoc]\n " + resp, ELogStatus.Information);
            }
        }
        #endregion

        #region Подписание черновика ответа
        /// <summary>
        /// Подготовка XML для signd: findXml?base64=true — приоритетно, с байтами (иначе TGIF dataB64 не совпадает с DeliveryNote).
        /// Фолбэк: /v1/findXml, затем legacy findXml.
        /// </summary>
        private bool DraftWaybillPrepareSigningXml(string typeDoc, int idDoc)
        {
            // Fetches the XML to sign from findXml, trying three request variants in order. The
            // first variant whose response is non-empty, parses, and yields signing bytes wins,
            // and its xmlInfo and findXmlBodyForSubmit stay in the fields for SignDoc. The
            // previous signature is cleared first.
            cryptoSignatureBase64 = string.Empty;
            cryptoSignatureBase64JsonLiteral = string.Empty;
            // At this point documentsJson is the validated draft. Later steps overwrite it, so
            // this copy keeps the receiver UNP available to TryBuildSignInfoForSignd.
            draftJsonBeforeSign = documentsJson ?? string.Empty;

            (bool base64, bool useV1, string source)[] attempts =
            {
                (true, true, "findXml/base64"),
                (false, true, "findXml"),
                (false, false, "findXml/legacy"),
            };

            // Each flag tuple selects base64 output and the v1 route in urlDraftWaybillFindXML.
            // Because out xmlInfo writes the field directly, a failed attempt can leave xmlInfo
            // null or partly filled until a later attempt succeeds.
            foreach (var attempt in attempts)
            {
                if (!TryFetchFindXml(typeDoc, idDoc, attempt.base64, attempt.useV1, out string findContent))
                    continue;
                if (!TryLoadXmlInfoForSigning(findContent, out xmlInfo, out findXmlBodyForSubmit))
                    continue;
                // The loop stops at the first variant whose bytes are non-empty. A variant that
                // fails is skipped without any user message.
                if (FinalizeWaybillSigningXmlFromFindXml(idDoc, attempt.source))
                    return true;
            }

            // Reached only when all three variants fail.
            LogAndShow(
                "[DraftWaybillPrepareSigningXml] не удалось получить XML из findXml.",
                "Не удалось подготовить документ к подписанию.",
                ELogStatus.Error);
            return false;
        }

        /// <summary>
        /// Подписываем xmlBase64 из findXml (совпадает с TGIF dataB64), при его отсутствии — xmlByteDate.
        /// </summary>
        private bool FinalizeWaybillSigningXmlFromFindXml(int idDoc, string source)
        {
            // Settles the bytes that will be signed. Decoded xmlBase64 comes first and existing
            // xmlByteDate second, and the result is written back to xmlByteDate. For example, a
            // 12-character base64 string without padding decodes to 9 bytes, and those 9 bytes are
            // what gets signed.
            xmlInfo.id = idDoc;
            // The trimmed raw xmlBody from the response replaces the parsed one, so the body
            // submitted later is the text the server sent.
            if (!string.IsNullOrWhiteSpace(findXmlBodyForSubmit))
                xmlInfo.xmlBody = findXmlBodyForSubmit.Trim();

            byte[] bytes = null;
            if (!string.IsNullOrWhiteSpace(xmlInfo?.xmlBase64))
            {
                // Malformed base64 is not fatal here: bytes falls back to xmlByteDate.
                try { bytes = Convert.FromBase64String(xmlInfo.xmlBase64.Trim()); }
                catch (FormatException) { bytes = null; }
            }

            if ((bytes == null || bytes.Length == 0) && xmlInfo?.xmlByteDate != null && xmlInfo.xmlByteDate.Count > 0)
                bytes = xmlInfo.xmlByteDate.ToArray();

            // Returning false makes the caller try the next findXml variant.
            if (bytes == null || bytes.Length == 0)
            {
                LogInfo($"[{source}] findXml без xmlBase64/xmlByteDate.");
                return false;
            }

            // After this line xmlByteDate holds exactly the bytes that will be signed. Their
            // SHA-256 is logged, so the hash can be compared with the server's data.
            xmlInfo.xmlByteDate = bytes.ToList();
            LogInfo($"[{source}] подписываем xmlBase64: {bytes.Length} байт, sha256={Sha256Hex(bytes)}.");
            return true;
        }

        /// <summary>
        /// Cuts out everything from the first "&lt;DeliveryNote" up to and including the first
        /// "&lt;/DeliveryNote&gt;", case-insensitively, and returns it as UTF-8. For example, in
        /// "&lt;a&gt;&lt;DeliveryNote&gt;x&lt;/DeliveryNote&gt;&lt;/a&gt;" start is 3, end is 18,
        /// and end becomes 33 after adding the tag's 15 characters, so the substring is 30
        /// characters long.
        /// </summary>
        private static byte[] ExtractDeliveryNoteBytes(string fullBlrwbrXml)
        {
            if (string.IsNullOrWhiteSpace(fullBlrwbrXml)) return null;
            string xml = fullBlrwbrXml;
            int start = xml.IndexOf("<DeliveryNote", StringComparison.OrdinalIgnoreCase);
            int end = xml.IndexOf("</DeliveryNote>", StringComparison.OrdinalIgnoreCase);
            // Returns null when either tag is missing or the closing tag comes first, so callers
            // fall back to the whole body.
            if (start < 0 || end < start) return null;
            end += "</DeliveryNote>".Length;
            string sub = xml.Substring(start, end - start);
            return System.Text.Encoding.UTF8.GetBytes(sub);
        }

        /// <summary>
        /// Если xmlBase64 нет — подписываем байты из ответа findXml.
        /// </summary>
        private static byte[] ResolveSigningBytes(string submitXmlBody, IList<byte> xmlByteDateFromFindXml)
        {
            // Chooses the bytes to sign when there is no xmlBase64. Bytes already taken from
            // findXml come first. Otherwise the body is used: if it is a full BLRWBR message, only
            // its DeliveryNote element is taken; otherwise the whole body is used.
            var fromFields = xmlByteDateFromFindXml?.ToArray();
            if (fromFields != null && fromFields.Length > 0)
                return fromFields;

            byte[] fromBody = SubmitBodyToBytes(submitXmlBody);
            if (fromBody != null && fromBody.Length > 0)
            {
                string asText = System.Text.Encoding.UTF8.GetString(fromBody);
                // The conversion to text is only used to detect the full message. The bytes
                // returned are still the original ones or the extracted element.
                if (IsFullBlrwbrXml(asText))
                {
                    byte[] inner = ExtractDeliveryNoteBytes(asText);
                    if (inner != null && inner.Length > 0) return inner;
                }
                return fromBody;
            }

            return null;
        }

        /// <summary>
        /// Text starting with "&lt;" is treated as XML and encoded as UTF-8. Any other text is
        /// accepted only if it is base64 that decodes to a full BLRWBR message, so arbitrary base64
        /// gives null.
        /// </summary>
        private static byte[] SubmitBodyToBytes(string submitXmlBody)
        {
            if (string.IsNullOrWhiteSpace(submitXmlBody)) return null;
            string t = submitXmlBody.Trim();
            if (t.StartsWith("<", StringComparison.Ordinal))
                return System.Text.Encoding.UTF8.GetBytes(t);
            try
            {
                byte[] bytes = Convert.FromBase64String(t);
                string decodedXml = System.Text.Encoding.UTF8.GetString(bytes);
                if (IsFullBlrwbrXml(decodedXml))
                    return bytes;
            }
            catch (FormatException) { }
            return null;
        }

        /// <summary>
        /// Builds the signing request in one of two shapes. When xmlBase64 is present, the string
        /// is sent unchanged as DataB64, the receiver UNP attribute is added when it can be found,
        /// and only the signer's certificate is attached. Otherwise the bytes from
        /// ResolveSigningBytes are sent as Data, with no attributes and OptAddAllCert set. In both
        /// shapes xmlInfo.xmlByteDate is set to the bytes being signed.
        /// </summary>
        private bool TryBuildSignInfoForSignd(string certificate, string password, string submitBodyForSign, out SignInfo signInfoOut, out string logDetail)
        {
            signInfoOut = null;
            logDetail = null;

            var auth = new Auth
            {
                KeyID = certificate,
                Password = password,
                CryptoType = 1
            };

            // The xmlBase64 path takes priority: once it is chosen, invalid base64 fails the whole
            // build instead of falling back to the byte path.
            if (!string.IsNullOrWhiteSpace(xmlInfo?.xmlBase64))
            {
                string b64 = xmlInfo.xmlBase64.Trim();
                byte[] signingBytes;
                try
                {
                    signingBytes = Convert.FromBase64String(b64);
                }
                catch (FormatException)
                {
                    return false;
                }

                xmlInfo.xmlByteDate = signingBytes.ToList();

                // Looks for the receiver UNP in the pre-sign draft snapshot first, then in the
                // current documentsJson. If neither has one, Attributes stays null and no signed
                // attribute is added.
                string receiverUnp = TryGetReceiverUnpFromDraft(draftJsonBeforeSign)
                    ?? TryGetReceiverUnpFromDraft(documentsJson);
                List<SignCryptoAttribute> attributes = null;
                if (!string.IsNullOrWhiteSpace(receiverUnp))
                {
                    attributes = new List<SignCryptoAttribute>
                    {
                        new SignCryptoAttribute
                        {
                            OID = SignUnpAttributeOid,
                            Text = receiverUnp.Trim()
                        }
                    };
                }

                // DataB64 is the trimmed string exactly as findXml returned it, not a re-encoding
                // of the decoded bytes.
                signInfoOut = new SignInfo
                {
                    Auth = auth,
                    DataB64 = b64,
                    OptAddAllCert = false,
                    OptAddCert = true,
                    Attributes = attributes
                };
                // The log line records the base64 length, the decoded size and the hash, so what
                // was signed can be checked later.
                logDetail = $"DataB64=findXml.xmlBase64 ({b64.Length} симв.), " +
                            $"decode={signingBytes.Length} байт, sha256={Sha256Hex(signingBytes)}";
                return true;
            }

            // Byte path: used when findXml returned no xmlBase64.
            byte[] bytes = ResolveSigningBytes(submitBodyForSign, xmlInfo?.xmlByteDate);
            if (bytes == null || bytes.Length == 0)
                return false;

            if (xmlInfo != null) xmlInfo.xmlByteDate = bytes.ToList();

            signInfoOut = new SignInfo
            {
                Auth = auth,
                Data = bytes.ToList(),
                OptAddAllCert = true,
                OptAddCert = true
            };
            logDetail = $"Data={bytes.Length} байт, sha256={Sha256Hex(bytes)}";
            return true;
        }

        /// <summary>
        /// Returns null for blank input, invalid JSON or a missing receiverUnp, so callers can
        /// chain sources with ??.
        /// </summary>
        private static string TryGetReceiverUnpFromDraft(string draftJson)
        {
            if (string.IsNullOrWhiteSpace(draftJson)) return null;
            try
            {
                var tmp = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(draftJson);
                return string.IsNullOrWhiteSpace(tmp?.receiverUnp) ? null : tmp.receiverUnp.Trim();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Performs one findXml GET. It returns true only for a 200 or 201 with a non-blank body,
        /// and puts the raw body in responseContent. After a first 401 it renews the token and
        /// passes on the result of a single retry.
        /// </summary>
        private bool TryFetchFindXml(string typeDoc, int idDoc, bool base64, bool useV1, out string responseContent, int count = 0)
        {
            responseContent = null;
            string baseURl = urlEdo.urlDraftWaybillFindXML(typeDoc, idDoc, base64, useV1);
            string httpLine = $"GET {baseURl}";

            var client = new RestClient(baseURl);
            // No Content-Type is set because this GET carries no body.
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            var response = client.Execute(request);

            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0)
            {
                GetTocken();
                return TryFetchFindXml(typeDoc, idDoc, base64, useV1, out responseContent, 1);
            }

            // Only the exchange that decides the result is logged; the first 401 before a retry is
            // not.
            LogHttp(httpLine, null, response);
            if (response.StatusCode != System.Net.HttpStatusCode.OK
                && response.StatusCode != System.Net.HttpStatusCode.Created)
                return false;

            responseContent = response.Content;
            return !string.IsNullOrWhiteSpace(responseContent);
        }

        /// <summary>
        /// Counts as a full message when both tags appear anywhere in the text, case-insensitively.
        /// This is a substring test, not an XML parse.
        /// </summary>
        private static bool IsFullBlrwbrXml(string xml)
        {
            if (string.IsNullOrWhiteSpace(xml)) return false;
            return xml.IndexOf("<BLRWBR", StringComparison.OrdinalIgnoreCase) >= 0
                   && xml.IndexOf("<MessageHeader", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// JSON с xmlBody / xmlBase64, голая строка base64 или XML (не путать с подписью /signd).
        /// </summary>
        private bool TryLoadXmlInfoForSigning(string responseContent, out XmlInfo xmlInfo, out string xmlBodyForSubmit)
        {
            // Accepts three response shapes: a JSON string literal holding base64, a JSON object
            // with fields, or raw text. It returns true only when xmlInfo is set and xmlByteDate
            // is non-empty. The trimmed submit body is then copied into xmlInfo.xmlBody whenever
            // it is known.
            xmlInfo = null;
            xmlBodyForSubmit = null;
            if (string.IsNullOrWhiteSpace(responseContent)) return false;

            string trimmed = responseContent.Trim();

            // A quoted value must decode to base64. If it does not, the error is logged and
            // execution falls through to the raw-text branch with the quoted text. That text then
            // fails the base64 step below, so the method returns false.
            if (trimmed.StartsWith("\"", StringComparison.Ordinal))
            {
                try
                {
                    string decoded = JsonConvert.DeserializeObject<string>(trimmed);
                    if (!string.IsNullOrWhiteSpace(decoded))
                    {
                        xmlBodyForSubmit = decoded.Trim();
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

            if (trimmed.StartsWith("{", StringComparison.Ordinal))
            {
                // The typed model supplies defaults. The JObject pass below reads the raw xmlBody,
                // a missing id, and byte arrays under alternative property names.
                xmlInfo = JsonConvert.DeserializeObject<XmlInfo>(responseContent);
                if (xmlInfo == null) return false;
                try
                {
                    JObject obj = JObject.Parse(responseContent);
                    xmlBodyForSubmit = obj["xmlBody"]?.ToString();
                    // The id from the JSON is used only when the typed model left it at 0.
                    if (xmlInfo.id == 0 && obj["id"] != null)
                        xmlInfo.id = obj["id"].Value<int>();

                    string respB64 = obj["xmlBase64"]?.ToString()?.Trim();
                    // A missing or blank value, or the literal text null, counts as no base64.
                    if (!string.IsNullOrWhiteSpace(respB64)
                        && !string.Equals(respB64, "null", StringComparison.OrdinalIgnoreCase))
                    {
                        xmlInfo.xmlBase64 = respB64;
                        xmlInfo.xmlByteDate = Convert.FromBase64String(respB64).ToList();
                    }
                    else
                    {
                        // Clearing xmlBase64 makes TryBuildSignInfoForSignd take the byte-array
                        // path.
                        xmlInfo.xmlBase64 = null;

                        if (xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
                        {
                            // Property names are tried in this order. Only a JSON array is taken
                            // as bytes.
                            JToken dataToken = obj["xmlByteDate"] ?? obj["xmlByteData"] ?? obj["data"];
                            if (dataToken != null && dataToken.Type == JTokenType.Array)
                                xmlInfo.xmlByteDate = dataToken.ToObject<List<byte>>();
                        }
                    }
                }
                catch { }
            }
            else
            {
                // Text that is neither a JSON string nor a JSON object is kept as the body itself.
                xmlBodyForSubmit = trimmed;
                xmlInfo = new XmlInfo { xmlBody = trimmed };
            }

            if (xmlInfo == null) return false;

            // When no bytes came with the response, they are derived from the body. XML gives its
            // DeliveryNote element, or all of it as UTF-8 when that element is absent; anything
            // else must be base64.
            if (xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
            {
                string fromBody = !string.IsNullOrWhiteSpace(xmlBodyForSubmit)
                    ? xmlBodyForSubmit.Trim()
                    : xmlInfo.xmlBody?.Trim();
                if (string.IsNullOrWhiteSpace(fromBody)) return false;
                if (fromBody.StartsWith("<", StringComparison.Ordinal))
                {
                    byte[] fromWayBody = ExtractDeliveryNoteBytes(fromBody);
                    xmlInfo.xmlByteDate = (fromWayBody ?? System.Text.Encoding.UTF8.GetBytes(fromBody)).ToList();
                }
                else
                {
                    try { xmlInfo.xmlByteDate = Convert.FromBase64String(fromBody).ToList(); }
                    catch (FormatException) { return false; }
                }
            }

            if (xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0) return false;

            // The submit body is always returned trimmed, and it falls back to xmlInfo.xmlBody
            // when the response had no separate body.
            if (string.IsNullOrWhiteSpace(xmlBodyForSubmit))
                xmlBodyForSubmit = xmlInfo.xmlBody?.Trim();
            else
                xmlBodyForSubmit = xmlBodyForSubmit.Trim();
            if (!string.IsNullOrWhiteSpace(xmlBodyForSubmit)) xmlInfo.xmlBody = xmlBodyForSubmit;

            return true;
        }

        /// <summary>
        /// Gets signature bytes from three places in order: the signing reply's JSON, the ResultB64
        /// field of the typed model, and the typed Result byte list. ResultB64 is wrapped back into
        /// a small JSON object so the same parser can read it. Returns null when none of them
        /// yields bytes.
        /// </summary>
        private static List<byte> GetSignatureBytes(SignResponse respInfo, string signResponseJson)
        {
            List<byte> signature;
            string b64;
            if (!string.IsNullOrWhiteSpace(signResponseJson)
                && TryExtractCryptoSignature(signResponseJson, out b64, out signature)
                && signature != null && signature.Count > 0)
            {
                return signature;
            }

            if (!string.IsNullOrWhiteSpace(respInfo?.ResultB64)
                && TryExtractCryptoSignature(
                    "{\"ResultB64\":" + JsonConvert.SerializeObject(respInfo.ResultB64) + "}",
                    out b64,
                    out signature)
                && signature != null && signature.Count > 0)
            {
                return signature;
            }

            if (respInfo?.Result != null && respInfo.Result.Count > 0)
                return respInfo.Result;

            return null;
        }

        /// <summary>
        /// Reads the signing reply from documentsJson, so it must come right after SignDoc. It
        /// posts the signature for draft idDoc to the validate-and-save endpoint and, on a 200,
        /// stores the reply in documentsJson.
        /// </summary>
        private bool SendResponse(int idDoc, string typeDoc)
        {
            var respInfo = JsonConvert.DeserializeObject<SignResponse>(documentsJson);
            List<byte> signature = GetSignatureBytes(respInfo, documentsJson);
            // The base64 that SignDoc captured is preferred. Otherwise it is rebuilt from the
            // parsed bytes.
            string b64 = !string.IsNullOrWhiteSpace(cryptoSignatureBase64)
                ? cryptoSignatureBase64.Trim()
                : (signature != null && signature.Count > 0
                    ? Convert.ToBase64String(signature.ToArray())
                    : null);
            // Both the text and the bytes are required, so a reply with base64 that would not
            // decode still stops here.
            if (string.IsNullOrWhiteSpace(b64) || signature == null || signature.Count == 0)
            {
                LogAndShow(
                    "[validateAndSaveSigned] пустая подпись от SCCrypto (нет ResultB64/Result).",
                    "Не удалось отправить ответ на документ.",
                    ELogStatus.Error);
                return false;
            }

            // The literal taken from the reply is preferred because it keeps the escaping the
            // signing service used. Otherwise the base64 is escaped here.
            string signatureLiteral = !string.IsNullOrWhiteSpace(cryptoSignatureBase64JsonLiteral)
                ? cryptoSignatureBase64JsonLiteral
                : ResponseInfo.EscapeJsonString(b64);
            var validateBody = ResponseInfo.BuildValidateAndSaveSignedJson(idDoc, signatureLiteral);

            string baseURl = urlEdo.urlResponseSaveSigned(typeDoc, true);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            request.AddParameter("application/json", validateBody, ParameterType.RequestBody);
            var response = client.Post(request);
            LogHttp($"POST {baseURl}", validateBody, response);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                documentsJson = response.Content;
                return true;
            }

            // The exchange was logged with the body just above, so FailApi is told not to log it
            // again.
            return FailApi("SendResponse", response, true, httpAlreadyLogged: true);
        }

        #endregion


        #region Получение XMl байт входящей
        private void GetXMLByteInDoc(string typeDoc, int idDoc, int count = 0)
        {
            // Reloads the response JSON first, so the XML request below posts the current server
            // copy. The retry after a 401 repeats this reload as well.
            if (!GetJsonDocDraft(typeDoc, idDoc, false)) return;

            string baseURl = urlEdo.urlGetXMLResponse(typeDoc);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");



            // The body is the response JSON just loaded by GetJsonDocDraft.
            var jsonString = documentsJson;
            request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
            var response = client.Post(request);
            var resp = response.Content;
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0) { GetTocken(); GetXMLByteInDoc(typeDoc, idDoc, 1); return; }
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                FailApi("GetXMLByteInDoc", response, showToUser: true);
            }
            else
            {
                if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[GetXMLByteInDoc]\n " + resp, ELogStatus.Information);
                documentsJson = resp;
            }
        }
        #endregion


        #region Подписание отравляемого документа
        public bool SignOutDoc(string typeDoc, int idDoc)
        {
            try
            {
                // Outgoing flow, each step reading documentsJson from the one before: draft JSON,
                // then XML, sign, save the signed draft, send it.
                AppLogs.MessageLog("Получение JSON\n\n\n\n", ELogStatus.Information);
                // The state is cleared so that this draft's XML cannot be mixed with XML from an
                // earlier document.
                xmlInfo = null;
                findXmlBodyForSubmit = string.Empty;
                if (!GetJsonDocDraft(typeDoc, idDoc, true)) return false;
                AppLogs.MessageLog("Получение XML\n\n\n\n", ELogStatus.Information);
                // Its outcome is not checked. SignDoc reads whatever documentsJson holds
                // afterwards.
                GetXMLByteOutDoc(typeDoc, idDoc);

                AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Information);
                if (!SignDoc(idDoc)) return false;

                AppLogs.MessageLog("Сохранение черновика\n\n\n\n", ELogStatus.Information);
                // SaveSignedDraft needs the signing reply in documentsJson and xmlInfo.xmlBody,
                // both left by SignDoc.
                if (!SaveSignedDraft(idDoc, typeDoc)) return false;

                AppLogs.MessageLog("Отправка черновика \n\n\n\n", ELogStatus.Information);
                return SendDraft(idDoc, typeDoc);
            }
            catch (Exception ex)
            {
                LogAndShow(ex, "BidmartByMethods.SignOutDoc\n" + ex.Message,
                    "Не удалось подписать исходящий документ.");
                return false;
            }
        }
        #endregion

        #region Подписание счёта-фактуры (EINVOICE)
        private bool SignInvoice(string typeDoc, int idDoc)
        {
            // Invoice flow: the response JSON is loaded, SignDoc derives the XML from it directly,
            // and SendResponse sends the signature. This method has no catch of its own, so
            // exceptions reach SignInDoc's handler.
            AppLogs.MessageLog("Получение XML\n\n\n\n", ELogStatus.Information);
            // The state is cleared so that this invoice's XML cannot be mixed with XML from an
            // earlier document.
            xmlInfo = null;
            findXmlBodyForSubmit = string.Empty;
            if (!GetJsonDocDraft(typeDoc, idDoc, false)) return false;

            AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Information);
            if (!SignDoc(idDoc)) return false;

            AppLogs.MessageLog("Отправка черновика \n\n\n\n", ELogStatus.Information);
            return SendResponse(idDoc, typeDoc);
        }
        #endregion

        #region Подписание накладной (EWAYBILL)
        private bool SignWaybill(string typeDoc, int idDoc)
        {
            try
            {
                // Waybill flow, steered by the document's current status. TRANSFERRED leads to a
                // receipt acknowledgement and then continues as RECEIVED. RECEIVED creates a
                // response draft. DRAFT processes the given id. FINALLY_SIGNED_DRAFT is only sent.
                // Any other status only informs the user.
                if (!TryGetWaybillItem(typeDoc, idDoc, out ItemDocumentsBidmart docTmp)) return false;

                if (docTmp.StatusidEdo == "TRANSFERRED")
                {
                    AppLogs.MessageLog("Подтверждение получения\n\n\n\n", ELogStatus.Information);
                    // ackAlreadyDelivered is set when the server reports the acknowledgement as a
                    // duplicate. Signing is then skipped and only the status is re-read.
                    if (!Create2650OnEwaybill(typeDoc, idDoc, out bool ackAlreadyDelivered)) return false;
                    if (!ackAlreadyDelivered)
                    {
                        AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Information);
                        if (!SignDoc(idDoc)) return false;

                        AppLogs.MessageLog("Сохранение подписанного подтверждения\n\n\n\n", ELogStatus.Information);
                        // SaveSigned2650OnEwaybillAndSendByActiveMq takes the signature from the
                        // reply that SignDoc left in documentsJson.
                        if (!SaveSigned2650OnEwaybillAndSendByActiveMq(typeDoc, idDoc)) return false;
                    }
                    else
                    {
                        LogInfo("Подтверждение получения уже было отправлено ранее (EX1007). Обновляем статус документа.");
                    }

                    // Up to four list reads, 800 ms apart. When successful, docTmp is replaced by
                    // the fresh item so that the RECEIVED branch below runs in this same call.
                    if (!WaitForWaybillStatus(typeDoc, idDoc, "RECEIVED", out docTmp))
                    {
                        NotifyIncompleteWorkflow(
                            "После подтверждения получения статус «Получен» пока не появился.");
                        // Returns true because the acknowledgement was already handled. The user
                        // is told to press Sign again to continue.
                        return true;
                    }

                    // Fixed two-second pause on the calling thread before the response draft is
                    // created.
                    System.Threading.Thread.Sleep(2000);
                }

                if (docTmp.StatusidEdo == "RECEIVED")
                {
                    AppLogs.MessageLog("Обработка документа\n\n\n\n", ELogStatus.Information);
                    // Creating the response draft yields a new draft id, which replaces idDoc in
                    // every later step.
                    if (!SaveBasedOnEwaybill(typeDoc, idDoc, out int draftId)) return false;
                    return ProcessDraftWaybillResponse(typeDoc, draftId, docTmp.messageType);
                }

                if (docTmp.StatusidEdo == "DRAFT")
                    return ProcessDraftWaybillResponse(typeDoc, idDoc, docTmp.messageType);

                if (docTmp.StatusidEdo == "FINALLY_SIGNED_DRAFT")
                {
                    AppLogs.MessageLog("Отправка подписанного черновика\n\n\n\n", ELogStatus.Information);
                    if (!GetJsonDocDraftINWaybill(typeDoc, idDoc)) return false;
                    // The draft is loaded into documentsJson before SendDraft. The message type
                    // comes from the list row, falling back to BLRWBR.
                    return SendDraft(idDoc, typeDoc, true, ResolveResponseMsgType(docTmp.messageType));
                }

                // Statuses with no branch end here. The method returns true, so the caller does
                // not treat them as a failure.
                string statusName = string.IsNullOrWhiteSpace(docTmp.StatusEdo) ? "неизвестен" : docTmp.StatusEdo;
                AppLogs.MessageLog(
                    "SignWaybill: подписание не продолжено, статус [" + docTmp.StatusidEdo + " / " + statusName + "].",
                    ELogStatus.Information);
                AppLogs.MessageLog(
                    "Подписание недоступно для текущего статуса документа: «" + statusName + "».",
                    ELogStatus.Information, true);
                return true;
            }
            catch (Exception ex)
            {
                LogAndShow(ex, "BidmartByMethods.SignWaybill\n" + ex.Message,
                    "Не удалось подписать накладную.");
                return false;
            }
        }

        private bool TryGetWaybillItem(string typeDoc, int idDoc, out ItemDocumentsBidmart docTmp)
        {
            // Finds the list row for idDoc. If no row has that id, a single-row list gives its
            // only row. Otherwise the first row not in RECEIVED is taken, or the first row if all
            // are RECEIVED. For example, with no id match and statuses RECEIVED, DRAFT, DRAFT, the
            // second row is chosen.
            docTmp = null;
            // The list is filtered by doc.documentNumber, so doc must be set by SignInDoc before
            // this runs.
            GetDocumentList(typeDoc);
            AppLogs.MessageLog(documentsJsonTmp, ELogStatus.Information);

            // A list body that is not valid JSON throws here, and the exception reaches the
            // caller's catch.
            var xrm = JsonConvert.DeserializeObject<DocumentsBidmart>(documentsJsonTmp);
            if (xrm?.content != null && xrm.content.Count > 0)
            {
                docTmp = xrm.content.FirstOrDefault(x => x.id == idDoc);
                if (docTmp == null && xrm.content.Count == 1)
                    docTmp = xrm.content[0];
                // иначе берём первую запись не в статусе RECEIVED, а если таких нет — первую
                if (docTmp == null)
                {
                    foreach (var item in xrm.content)
                    {
                        if (item.StatusidEdo == "RECEIVED")
                            continue;

                        docTmp = item;
                        break;
                    }
                    if (docTmp == null)
                        docTmp = xrm.content[0];
                }
            }

            // A row with id 0 counts as not found, so the single-document GET is tried next.
            if (docTmp == null || docTmp.id == 0)
            {
                GetOneDocument(typeDoc, idDoc);
                try
                {
                    // documentsJson is overwritten by GetOneDocument here; later steps reload what
                    // they need.
                    docTmp = JsonConvert.DeserializeObject<ItemDocumentsBidmart>(documentsJson);
                }
                catch (Exception getEx)
                {
                    AppLogs.MessageLog(getEx, "TryGetWaybillItem GetOneDocument parse: " + getEx.Message, ELogStatus.Error);
                }
            }

            if (docTmp == null || docTmp.id == 0)
            {
                LogAndShow(
                    $"SignWaybill: документ не найден (id={idDoc}). Response: {documentsJsonTmp}",
                    "Не удалось найти документ для подписания.",
                    ELogStatus.Error);
                return false;
            }

            return true;
        }

        private bool WaitForWaybillStatus(string typeDoc, int idDoc, string expectedStatus, out ItemDocumentsBidmart docTmp, int attempts = 4, int delayMs = 800)
        {
            docTmp = null;
            for (int attempt = 0; attempt < attempts; attempt++)
            {
                if (attempt > 0)
                    System.Threading.Thread.Sleep(delayMs);

                if (!TryGetWaybillItem(typeDoc, idDoc, out docTmp))
                    return false;

                if (string.Equals(docTmp.StatusidEdo, expectedStatus, StringComparison.OrdinalIgnoreCase))
                    return true;

                AppLogs.MessageLog(
                    $"Ожидание статуса [{expectedStatus}], сейчас [{docTmp.StatusidEdo} / {docTmp.StatusEdo}] (попытка {attempt + 1}/{attempts}).",
                    ELogStatus.Information);
            }

            return false;
        }

        private bool ProcessDraftWaybillResponse(string typeDoc, int draftId, string messageType = null)
        {
            // Carries a waybill response draft through optional save, validation, signing,
            // validate-and-save and a final-status poll. A draft that turns out to be signed
            // already goes straight to sending.
            AppLogs.MessageLog("GetJsonDocDraftINWaybill\n\n\n\n", ELogStatus.Information);
            if (!GetJsonDocDraftINWaybill(typeDoc, draftId)) return false;

            if (IsDraftSignedInDocumentsJson())
            {
                LogInfo($"Черновик {draftId} уже подписан, переход к отправке.");
                return TrySendFinallySignedDraftResponse(typeDoc, draftId, messageType);
            }

            bool draftAlreadySigned;
            // A contact typed by the user is saved first with isValidate=false. The draft is then
            // re-read, so the validating call sends the server's current copy.
            if (draftResponseNeedsSave)
            {
                AppLogs.MessageLog("DraftWaybillSaveResponse (isValidate=false)\n\n\n\n", ELogStatus.Information);
                if (!DraftWaybillPostResponseUpdate(typeDoc, draftId, false, out bool alreadySignedNoValidate))
                    return false;
                if (alreadySignedNoValidate)
                    return TrySendFinallySignedDraftResponse(typeDoc, draftId, messageType);

                AppLogs.MessageLog("FetchDraftWaybillJson (перед isValidate=true)\n\n\n\n", ELogStatus.Information);
                if (!FetchDraftWaybillJson(typeDoc, draftId)) return false;
            }

            // A blank receiverSealNumber is removed from the JSON before validation.
            documentsJson = StripEmptyReceiverSealNumber(documentsJson);

            AppLogs.MessageLog("DraftWaybillSaveSignedIsValidate (isValidate=true)\n\n\n\n", ELogStatus.Information);
            draftAlreadySigned = false;
            // Up to six validation attempts. Only the "acknowledgement not yet delivered" case
            // waits 2000 ms and retries, so at most five waits, 10 s in total. Any other failure
            // returns false at once.
            const int validateTries = 6;
            for (int validateTry = 1; validateTry <= validateTries; validateTry++)
            {
                if (!DraftWaybillPostResponseUpdate(
                        typeDoc,
                        draftId,
                        true,
                        out bool alreadySigned,
                        out bool ackNotDelivered))
                {
                    if (ackNotDelivered && validateTry < validateTries)
                    {
                        LogInfo(
                            $"isValidate=true: извещение 2650 ещё не у грузоотправителя, ожидание {2000} мс " +
                            $"(попытка {validateTry}/{validateTries}).");
                        System.Threading.Thread.Sleep(2000);
                        continue;
                    }

                    return false;
                }

                draftAlreadySigned = alreadySigned;
                break;
            }
            if (draftAlreadySigned)
                return TrySendFinallySignedDraftResponse(typeDoc, draftId, messageType);

            // Credentials are asked for before findXml, so cancelling the dialog stops the flow
            // before any XML is fetched.
            AppLogs.MessageLog("EnsureCredentials (до findXml)\n\n\n\n", ELogStatus.Information);
            if (!GetSertificate(out DataTable dtSert)) return false;
            if (!EnsureSignCredentials(dtSert)) return false;

            AppLogs.MessageLog("DraftWaybillPrepareSigningXml\n\n\n\n", ELogStatus.Information);
            if (!DraftWaybillPrepareSigningXml(typeDoc, draftId)) return false;

            AppLogs.MessageLog("Попытка подписания\n\n\n\n", ELogStatus.Information);
            // Passing typeDoc makes SignDoc fetch findXml again immediately before signing,
            // replacing the XML prepared just above.
            if (!SignDoc(draftId, typeDoc)) return false;

            AppLogs.MessageLog("validateAndSaveSigned\n\n\n\n", ELogStatus.Information);
            if (!SendResponse(draftId, typeDoc)) return false;

            // After saving the signature the draft is polled up to four times, 800 ms apart. A
            // failed read leaves the loop early and the user gets the "not finished" notice.
            const int pollAttempts = 4;
            for (int pollAttempt = 0; pollAttempt < pollAttempts; pollAttempt++)
            {
                if (pollAttempt > 0)
                    System.Threading.Thread.Sleep(800);

                if (!FetchDraftWaybillJson(typeDoc, draftId))
                    break;

                string statusId = TryGetDraftProcessingStatusId();
                // The message type passed by the caller wins over the draft's msgType, unless it
                // is blank or BLRWBL.
                string draftMsgType = ResolveResponseMsgType(messageType, TryGetDraftMsgType());

                if (IsFinallySignedDraftStatus(statusId, TryGetDraftProcessingStatusName()))
                {
                    AppLogs.MessageLog("Отправка черновика (FINALLY_SIGNED_DRAFT)\n\n\n\n", ELogStatus.Information);
                    return SendDraft(draftId, typeDoc, true, draftMsgType);
                }

                AppLogs.MessageLog(
                    $"Ожидание FINALLY_SIGNED_DRAFT для черновика {draftId}, сейчас [{statusId}] (попытка {pollAttempt + 1}/{pollAttempts}).",
                    ELogStatus.Information);
            }

            // Returns true because the signature was already saved. The user is told to press Sign
            // again.
            NotifyIncompleteWorkflow(
                $"Черновик ответа {draftId} отправлен, финальный статус пока не получен.");
            return true;
        }

        private bool FetchDraftWaybillJson(string typeDoc, int idDoc, int count = 0)
        {
            try
            {
                string baseURl = urlEdo.urlDraftWaybillSaveSigned(typeDoc, idDoc);
                var client = new RestClient(baseURl);
                var request = new RestRequest();
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", uuid);
                request.AddHeader("Accept", "*/*");
                var response = client.Get(request);

                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0)
                {
                    GetTocken();
                    return FetchDraftWaybillJson(typeDoc, idDoc, 1);
                }

                // Only the final exchange is logged, not a first 401.
                LogHttp($"GET {baseURl}", null, response);
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                    return false;

                documentsJson = response.Content;
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "FetchDraftWaybillJson: " + ex.Message, ELogStatus.Error);
                return false;
            }
        }

        private static string ResolveResponseMsgType(string fromList = null, string fromDraft = null)
        {
            if (!string.IsNullOrWhiteSpace(fromDraft) && !string.Equals(fromDraft, "BLRWBL", StringComparison.OrdinalIgnoreCase))
                return fromDraft;
            if (!string.IsNullOrWhiteSpace(fromList) && !string.Equals(fromList, "BLRWBL", StringComparison.OrdinalIgnoreCase))
                return fromList;
            return "BLRWBR";
        }

        private string TryGetDraftProcessingStatusId()
        {
            // Each of these helpers parses documentsJson anew and returns null on any error, so
            // callers can treat unreadable JSON as an unknown status.
            try
            {
                var draft = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return draft?.processingStatus?.id;
            }
            catch
            {
                return null;
            }
        }

        private string TryGetDraftProcessingStatusName()
        {
            try
            {
                var draft = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return draft?.processingStatus?.name;
            }
            catch
            {
                return null;
            }
        }

        private static bool IsFinallySignedDraftStatus(string statusId, string statusName)
        {
            // Counts as finally signed when the status id is FINALLY_SIGNED_DRAFT (any case) or
            // the text "99". It also counts when the name contains "подписан" but not "отправ":
            // for example "Подписан" passes, while "Подписан и отправлен" does not.
            if (!string.IsNullOrWhiteSpace(statusId))
            {
                if (string.Equals(statusId, "FINALLY_SIGNED_DRAFT", StringComparison.OrdinalIgnoreCase)) return true;
                if (statusId == "99") return true;
            }

            if (!string.IsNullOrWhiteSpace(statusName) &&
                statusName.IndexOf("подписан", StringComparison.OrdinalIgnoreCase) >= 0 &&
                statusName.IndexOf("отправ", StringComparison.OrdinalIgnoreCase) < 0)
                return true;

            return false;
        }

        private bool IsDraftSigned(Belarus_Doc_EWAYBILL draft)
        {
            if (draft == null) return false;
            if (IsFinallySignedDraftStatus(draft.processingStatus?.id, draft.processingStatus?.name)) return true;
            return draft.signature != null && draft.signature.Count > 0;
        }

        private bool IsDraftSignedInDocumentsJson()
        {
            try
            {
                var draft = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return IsDraftSigned(draft);
            }
            catch
            {
                return false;
            }
        }

        private bool TrySendFinallySignedDraftResponse(string typeDoc, int draftId, string messageType)
        {
            if (!FetchDraftWaybillJson(typeDoc, draftId)) return false;

            string statusId = TryGetDraftProcessingStatusId();
            string statusName = TryGetDraftProcessingStatusName();
            string draftMsgType = ResolveResponseMsgType(messageType, TryGetDraftMsgType());
            LogInfo($"Черновик {draftId} подписан ранее, статус [{statusId} / {statusName}], отправка.");
            AppLogs.MessageLog("Отправка подписанного черновика (activemq/send)\n\n\n\n", ELogStatus.Information);
            return SendDraft(draftId, typeDoc, true, draftMsgType);
        }

        private string TryGetDraftMsgType()
        {
            try
            {
                var draft = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(documentsJson);
                return draft?.msgType;
            }
            catch
            {
                return null;
            }
        }
        #endregion


        public bool SignInDoc(string typeDoc, int idDoc, CylaRen.Models.ModelsBidmartBy.ItemDocumentsBidmart row = null)
        {
            // Dispatches by document type. Unknown types return false without any message. doc is
            // assigned only for waybills, because only the waybill path reads it.
            try
            {
                if (isTestLogs)
                    AppLogs.MessageLog($"SignInDoc {typeDoc} {idDoc}", ELogStatus.Information);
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
                LogAndShow(ex, "BidmartByMethods.SignInDoc\n" + ex.Message, "Не удалось подписать документ.");
                return false;
            }
        }
        #region Получение сертификатов
        private bool GetSertificate(out DataTable dt)
        {
            // Builds the PubKeyID and SubjectName table shown in the certificate dialog, one row
            // for each certificate the endpoint returns. A non-200 answer or a missing
            // Certificates list returns false with a user message.
            dt = new DataTable();
            dt.Columns.Add("PubKeyID");
            dt.Columns.Add("SubjectName");
            string baseURl = urlEdo.urlGetSertificate;
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            var response = client.Get(request);
            var resp = response.Content;
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                LogAndShow(
                    $"GetSertificate: Status {(int)response.StatusCode} {response.StatusCode}, Error: {response.ErrorMessage}, Response: {resp}",
                    "Не удалось получить список сертификатов. Убедитесь, что SC CryptoProxy запущен.",
                    ELogStatus.Error);
                return false;
            }

            AllCerificates users = JsonConvert.DeserializeObject<AllCerificates>(resp);
            if (users?.Certificates == null)
            {
                LogAndShow("GetSertificate: пустой ответ.\nResponse: " + resp,
                    "Список сертификатов пуст. Проверьте установку ЭЦП и SC CryptoProxy.",
                    ELogStatus.Error);
                return false;
            }

            foreach (var Certificat in users.Certificates)
            {
                dt.Rows.Add(
                    Certificat.PubKeyID,
                    Certificat.SubjectName);

            }
            return true;
        }

        /// <summary>
        /// Подписание через SC CryptoProxy; при указанном типе документа findXml обновляется непосредственно перед signd.
        /// </summary>
        private bool SignDoc(int idDoc, string typeDocForFindXmlRefresh = null, int count = 0)
        {
            // Signing sequence: reach the signing service, clear the previous signature, make sure
            // xmlInfo has bytes, get credentials, optionally refresh findXml, build and post the
            // request, then check the reply. After a successful signature the reply goes into
            // documentsJson for the saving step.
            string url = urlEdo.urlSignDoc;
            if (!CryptoOptions(url)) return false;

            cryptoSignatureBase64 = string.Empty;
            cryptoSignatureBase64JsonLiteral = string.Empty;

            // XML already prepared by an earlier step is reused. Otherwise documentsJson, holding
            // the previous step's response, is parsed as the XML source.
            if (xmlInfo == null || xmlInfo.xmlByteDate == null || xmlInfo.xmlByteDate.Count == 0)
            {
                if (!TryLoadXmlInfoForSigning(documentsJson, out xmlInfo, out findXmlBodyForSubmit))
                {
                    AppLogs.MessageLog("SignDoc: пустой или некорректный XML документа.", ELogStatus.Error);
                    AppLogs.MessageLog(
                        "Не удалось подготовить документ к подписанию. Подробности — в лог-файле.",
                        ELogStatus.Error, true);
                    return false;
                }
            }
            else if (string.IsNullOrWhiteSpace(findXmlBodyForSubmit) &&
                     !string.IsNullOrWhiteSpace(xmlInfo.xmlBody))
            {
                findXmlBodyForSubmit = xmlInfo.xmlBody.Trim();
            }

            // A response without an id takes the document id the caller passed.
            if (xmlInfo.id == 0) xmlInfo.id = idDoc;

            // The certificate list and the credential check run on every call, including the rerun
            // after a 401.
            if (!GetSertificate(out DataTable dtSert)) return false;
            if (!EnsureSignCredentials(dtSert)) return false;

            if (!string.IsNullOrWhiteSpace(typeDocForFindXmlRefresh))
            {
                LogInfo("[SignDoc] refresh findXml сразу перед signd");
                // The refresh asks for the base64 v1 variant only. If any of the three steps
                // fails, signing stops, even if XML was prepared earlier.
                if (!TryFetchFindXml(typeDocForFindXmlRefresh, idDoc, base64: true, useV1: true, out string fresh)
                    || !TryLoadXmlInfoForSigning(fresh, out xmlInfo, out findXmlBodyForSubmit)
                    || !FinalizeWaybillSigningXmlFromFindXml(idDoc, "findXml/refresh-before-signd"))
                {
                    LogAndShow("[SignDoc] не удалось обновить findXml перед signd.",
                        "Не удалось подготовить документ к подписанию.", ELogStatus.Error);
                    return false;
                }
            }

            // The trimmed findXml body is preferred, falling back to xmlInfo.xmlBody.
            string submitXmlBody = !string.IsNullOrWhiteSpace(findXmlBodyForSubmit)
                ? findXmlBodyForSubmit.Trim()
                : xmlInfo.xmlBody?.Trim();
            if (!TryBuildSignInfoForSignd(certificate, password, submitXmlBody, out signInfo, out string payloadLog))
            {
                AppLogs.MessageLog("SignDoc: не удалось подготовить данные для signd.", ELogStatus.Error);
                AppLogs.MessageLog(
                    "Не удалось подготовить документ к подписанию. Подробности — в лог-файле.",
                    ELogStatus.Error, true);
                return false;
            }
            LogInfo("[SignDoc/SCCrypto] " + payloadLog);
            var client = new RestClient(url);

            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");

            // Serialized without indentation. The copy that goes to the log has its Password value
            // masked.
            string jsonString = JsonConvert.SerializeObject(signInfo, Newtonsoft.Json.Formatting.None);
            request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
            var response = client.Post(request);
            var resp = response.Content;
            LogHttp($"POST {url}", MaskPasswordForLog(jsonString), response);

            // After a first 401 the token is renewed and the whole method runs again once, including
            // the OPTIONS check and the credential lookup.
            if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized && count == 0)
            {
                GetTocken();
                return SignDoc(idDoc, typeDocForFindXmlRefresh, 1);
            }
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                LogAndShow(
                    "[SignDoc/SCCrypto] ошибка HTTP",
                    "Не удалось подписать документ. Проверьте SC CryptoProxy и выбранный сертификат.",
                    ELogStatus.Error);
                return false;
            }

            List<byte> signature;
            string scMessage;
            bool invalidPassword;
            // cryptoSignatureBase64 is filled directly through the out parameter, and cleared
            // again below if validation fails.
            if (!TryValidateSCCryptoSignResponse(resp, out signature, out scMessage, out invalidPassword, out cryptoSignatureBase64))
            {
                cryptoSignatureBase64 = string.Empty;
                cryptoSignatureBase64JsonLiteral = string.Empty;
                // A wrong password clears both the cache and the instance copies, so the next
                // attempt opens the dialog again.
                if (invalidPassword) RejectSignCredentials();
                LogAndShow(
                    "[SignDoc/SCCrypto] " + scMessage,
                    invalidPassword
                        ? "Неверный пароль к сертификату ЭЦП. Введите пароль заново."
                        : "Не удалось подписать документ. Проверьте SC CryptoProxy и выбранный сертификат.",
                    ELogStatus.Error);
                return false;
            }

            // Credentials are cached only after the signing service returned a signature.
            ConfirmSignCredentials();
            documentsJson = resp;
            // The raw escaped text of ResultB64 is kept for SendResponse. Without a match it stays
            // empty, and SendResponse escapes the base64 itself.
            if (!TryExtractResultB64JsonLiteral(resp, out cryptoSignatureBase64JsonLiteral))
                cryptoSignatureBase64JsonLiteral = string.Empty;
            return true;
        }

        private bool SaveSignedDraft(int idDoc, string typeDoc)
        {
            // Builds the save body from the signing reply in documentsJson and from
            // xmlInfo.xmlBody, so it depends on SignDoc having just run.
            var respInfo = JsonConvert.DeserializeObject<SignResponse>(documentsJson);
            List<byte> signature = GetSignatureBytes(respInfo, documentsJson);

            var signInfo = ResponseInfo.CreateForLegacy(idDoc, xmlInfo.xmlBody, signature);
            string baseURl = urlEdo.urlDraftSaveSigned(typeDoc);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");

            string jsonString = JsonConvert.SerializeObject(signInfo, Newtonsoft.Json.Formatting.Indented);
            request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
            var response = client.Post(request);
            var resp = response.Content;
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return FailApi("SaveSignedDraft", response, showToUser: true);
            }
            documentsJson = resp;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[SaveSignedDraft]\n " + resp, ELogStatus.Information);
            return true;
        }

        private bool DraftWaybillPostResponseUpdate(string typeDoc, int draftId, bool isValidate, out bool draftAlreadySigned)
        {
            // Overload for callers that ignore the "acknowledgement not delivered" flag.
            return DraftWaybillPostResponseUpdate(typeDoc, draftId, isValidate, out draftAlreadySigned, out _);
        }

        private bool DraftWaybillPostResponseUpdate(
            string typeDoc,
            int draftId,
            bool isValidate,
            out bool draftAlreadySigned,
            out bool ackNotDelivered)
        {
            // Posts the draft held in documentsJson to the update endpoint, with or without
            // validation. A 200 always ends with a full draft in documentsJson. An already-signed
            // draft counts as success. "Acknowledgement not delivered" during validation returns
            // false with a flag; every other answer goes to FailApi.
            draftAlreadySigned = false;
            ackNotDelivered = false;
            string baseURl = urlEdo.urlDraftWaybillResponseUpdate(typeDoc, isValidate);
            string httpLine = $"POST {baseURl}";

            var client = new RestClient(baseURl);
            var request = new RestRequest(Method.POST);
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            request.AddParameter("application/json", documentsJson, ParameterType.RequestBody);
            var response = client.Execute(request);
            var resp = response.Content;

            LogHttp(httpLine, documentsJson, response);

            if (response.StatusCode == System.Net.HttpStatusCode.OK)
            {
                // Short answers, such as a bare id, are not taken as the draft. The draft is
                // re-read, so documentsJson stays a full draft.
                if (IsFullDraftResponseJson(resp))
                    documentsJson = resp;
                else
                {
                    LogInfo($"[{(isValidate ? "isValidate=true" : "isValidate=false")}] короткий ответ ({resp}), перечитываем черновик {draftId}.");
                    if (!FetchDraftWaybillJson(typeDoc, draftId)) return false;
                }
                return true;
            }

            // Checked before the isValidate case, so an "already signed" answer wins over every
            // other error text.
            if (IsDraftAlreadySigned(response))
            {
                draftAlreadySigned = true;
                LogInfo("Черновик уже подписан (EX2002), update пропущен.");
                return true;
            }

            // Reported only when validating. Without validation the same text leads to FailApi.
            if (isValidate && IsAcknowledgementNotYetDelivered(response))
            {
                ackNotDelivered = true;
                LogInfo("[DraftWaybillSaveSignedIsValidate] 2650 ещё не передано грузоотправителю (EX1007).");
                return false;
            }

            string apiMethod = isValidate ? "DraftWaybillSaveSignedIsValidate" : "DraftWaybillSaveResponse";
            return FailApi(apiMethod, response, showToUser: true, httpAlreadyLogged: true);
        }

        private static string ApplyReceiverContactToDraftJson(string draftJson, string contact, string sealNumber)
        {
            // Sets shipTo.contact, creating shipTo if it is missing, and writes receiverSealNumber
            // only when it is non-blank, removing it otherwise. For example, contact " Ivanov "
            // with a blank seal gives "Ivanov" and no seal property. Invalid JSON throws into the
            // caller's catch.
            var root = Newtonsoft.Json.Linq.JObject.Parse(draftJson);
            var shipTo = root["shipTo"] as Newtonsoft.Json.Linq.JObject;
            if (shipTo == null)
            {
                shipTo = new Newtonsoft.Json.Linq.JObject();
                root["shipTo"] = shipTo;
            }

            shipTo["contact"] = contact?.Trim() ?? string.Empty;

            // receiverSealNumber передаётся только непустым
            if (!string.IsNullOrWhiteSpace(sealNumber))
                root["receiverSealNumber"] = sealNumber.Trim();
            else
                root.Remove("receiverSealNumber");

            return root.ToString(Newtonsoft.Json.Formatting.None);
        }

        private static string StripEmptyReceiverSealNumber(string draftJson)
        {
            // Removes the property when it is blank or null and re-emits the JSON compact. On a
            // parse error the input is returned unchanged.
            if (string.IsNullOrWhiteSpace(draftJson)) return draftJson;
            try
            {
                var root = Newtonsoft.Json.Linq.JObject.Parse(draftJson);
                var seal = root["receiverSealNumber"]?.ToString();
                if (string.IsNullOrWhiteSpace(seal))
                    root.Remove("receiverSealNumber");
                return root.ToString(Newtonsoft.Json.Formatting.None);
            }
            catch
            {
                return draftJson;
            }
        }

        private static bool IsFullDraftResponseJson(string json)
        {
            // Rejects answers made only of digits and minus signs, such as "42" or "-1". It
            // accepts a draft with id above 0 that also has a documentNumber, a shipTo or a
            // msgType.
            if (string.IsNullOrWhiteSpace(json)) return false;
            string trimmed = json.Trim();
            if (trimmed.Length > 0 && trimmed.All(c => char.IsDigit(c) || c == '-'))
                return false;
            try
            {
                var draft = JsonConvert.DeserializeObject<Belarus_Doc_EWAYBILL>(json);
                return draft != null
                    && draft.id > 0
                    && (!string.IsNullOrWhiteSpace(draft.documentNumber) || draft.shipTo != null || !string.IsNullOrWhiteSpace(draft.msgType));
            }
            catch
            {
                return false;
            }
        }

        private bool Create2650OnEwaybill(string typeDoc, int idDoc, out bool alreadyExists)
        {
            // Asks the server to create the receipt acknowledgement for waybill idDoc and loads
            // its XML into xmlInfo for SignDoc. When the server reports it as a duplicate,
            // alreadyExists is set, no XML is loaded, and the call still succeeds.
            alreadyExists = false;
            j<int> id = new j<int>(idDoc);
            string baseURl = urlEdo.urlCreate2650OnEwaybill(typeDoc);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            string jsonString = JsonConvert.SerializeObject(id, Newtonsoft.Json.Formatting.Indented);
            request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
            var response = client.Post(request);
            var resp = response.Content;

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                if (IsDuplicateAcknowledgement(response))
                {
                    alreadyExists = true;
                    LogHttp($"POST {baseURl}", jsonString, response);
                    LogInfo("Create2650OnEwaybill: подтверждение получения уже есть в системе (EX1007).");
                    return true;
                }

                return FailApi("Create2650OnEwaybill", response, showToUser: true);
            }

            AppLogs.MessageLog(resp, ELogStatus.Information);
            documentsJson = resp;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[Create2650OnEwaybill]\n " + resp, ELogStatus.Information);

            // Cleared before parsing, so XML from an earlier document cannot survive a failed
            // parse.
            xmlInfo = null;
            findXmlBodyForSubmit = string.Empty;
            if (!TryLoadXmlInfoForSigning(documentsJson, out xmlInfo, out findXmlBodyForSubmit))
            {
                LogAndShow(
                    "[Create2650OnEwaybill] не удалось разобрать XML 2650.",
                    "Не удалось разобрать XML подтверждения получения (2650).",
                    ELogStatus.Error);
                return false;
            }

            return true;
        }

        private bool SaveSigned2650OnEwaybillAndSendByActiveMq(string typeDoc, int idDoc)
        {
            // The signature comes from the signing reply in documentsJson. The id comes from
            // xmlInfo, taken from the acknowledgement response or set by SignDoc to the waybill
            // id.
            var respInfo = JsonConvert.DeserializeObject<SignResponse>(documentsJson);
            List<byte> signature = GetSignatureBytes(respInfo, documentsJson);

            var signInfo = ResponseInfo.CreateForLegacy(xmlInfo.id, xmlInfo.xmlBody, signature);
            string baseURl = urlEdo.urlSaveSigned2650OnEwaybillAndSendByActiveMq(typeDoc);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            string jsonString = JsonConvert.SerializeObject(signInfo, Newtonsoft.Json.Formatting.Indented);
            request.AddParameter("application/json", jsonString, ParameterType.RequestBody);
            var response = client.Post(request);
            var resp = response.Content;
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return FailApi("SaveSigned2650OnEwaybillAndSendByActiveMq", response, showToUser: true);
            }
            documentsJson = resp;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[SaveSigned2650OnEwaybillAndSendByActiveMq]\n " + resp, ELogStatus.Information);
            return true;
        }

        private bool SaveBasedOnEwaybill(string typeDoc, int idDoc, out int draftId)
        {
            // Posts with no body and reads the new draft's id from the response. The id's text
            // form is parsed, so both 17 and "17" work; a missing value, text that is not a
            // number, or 0 counts as failure.
            draftId = 0;
            string baseURl = urlEdo.urlsaveBasedOnEwaybill(typeDoc, idDoc);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            var response = client.Post(request);
            var resp = response.Content;
            LogHttp($"POST {baseURl}", null, response);

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return FailApi("SaveBasedOnEwaybill", response, showToUser: true, httpAlreadyLogged: true);
            }
            documentsJson = resp;

            JObject draft = JsonConvert.DeserializeObject<JObject>(resp);
            JToken idToken = draft?["id"];
            if (idToken == null || !int.TryParse(idToken.ToString(), out draftId) || draftId == 0)
            {
                LogAndShow(
                    "SaveBasedOnEwaybill: некорректный id черновика.\nResponse: " + resp,
                    "Не удалось создать черновик ответа на накладную.",
                    ELogStatus.Error);
                return false;
            }

            return true;
        }
        /// <summary>
        /// После подписания
        /// </summary>
        private bool SendDraft(int idDoc, string typeDoc, bool isWaybillDraft = false, string msgType = "")
        {
            // The send is a GET whose URL carries the id, type, waybill flag and message type. The
            // response body is not used.
            string baseURl = urlEdo.SendDraft(idDoc, typeDoc, isWaybillDraft, msgType);
            var client = new RestClient(baseURl);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Authorization", uuid);
            request.AddHeader("Accept", "*/*");
            var response = client.Get(request);
            LogHttp($"GET {baseURl}", null, response);

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return FailApi("SendDraft", response, showToUser: true, httpAlreadyLogged: true);
            }
            return true;
        }
        #endregion

        #region 
        private bool CryptoOptions(string url)
        {
            // Checks with an OPTIONS request, sent without the Authorization header, that the
            // signing service answers before anything is signed.
            var client = new RestClient(url);
            var request = new RestRequest();
            request.AddHeader("Content-Type", "application/json");
            request.AddHeader("Accept", "*/*");
            var response = client.Options(request);
            var resp = response.Content;
            if (isTestLogs) AppLogs.MessageLog("Ответ:\n\n\n[CryptoOptions]\n " + resp, ELogStatus.Information);
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                LogAndShow(
                    $"CryptoOptions: Status {(int)response.StatusCode} {response.StatusCode}, Error: {response.ErrorMessage}, Response: {resp}",
                    "Не удалось подключиться к SC CryptoProxy. Запустите сервис криптографии и повторите подписание.",
                    ELogStatus.Error);
                return false;
            }
            return true;
        }
        private bool EnsureSignCredentials(DataTable dtCertificates)
        {
            // Cached credentials are used only when both are non-blank. ConfirmSignCredentials
            // stores an empty string for a missing password, so a certificate without a password
            // opens the dialog every time.
            if (!string.IsNullOrWhiteSpace(CachedCertificate) && !string.IsNullOrWhiteSpace(CachedPassword))
            {
                certificate = CachedCertificate;
                password = CachedPassword;
                return true;
            }

            // A dialog result other than OK stops signing with false.
            var frmUtm = new LormeVan.UI.FSelectUTM(dtCertificates, true);
            if (frmUtm.ShowDialog() != DialogResult.OK)
                return false;

            certificate = frmUtm.certificate;
            password = frmUtm.password;
            return true;
        }

        private void ConfirmSignCredentials()
        {
            // The certificate is stored trimmed and a null password as an empty string. These
            // values are static, so every instance in the process uses them.
            CachedCertificate = certificate?.Trim();
            CachedPassword = password ?? string.Empty;
        }

        private void RejectSignCredentials()
        {
            // Clears both the shared cache and this instance's copies.
            CachedCertificate = null;
            CachedPassword = null;
            certificate = string.Empty;
            password = string.Empty;
        }

        private void LogInfo(string message)
        {
            // Blank messages are dropped. Others go both to AppLogs and to ApplicationLog under a
            // fixed source name.
            if (string.IsNullOrWhiteSpace(message)) return;
            AppLogs.MessageLog(message, ELogStatus.Information);
            ApplicationLog.AddWithSource(message, "LormeVan ЭДО");
        }

        private void LogHttp(string address, string sent, IRestResponse response)
        {
            // Writes address, request body and response as one log entry. Blank parts become
            // "(пусто)", and a missing response becomes "(нет ответа)". An empty response body is
            // replaced by the transport error text when there is one.
            string status = response == null
                ? "(нет ответа)"
                : $"{(int)response.StatusCode} {response.StatusCode}";
            string body = response?.Content;
            if (string.IsNullOrWhiteSpace(body))
                body = string.IsNullOrWhiteSpace(response?.ErrorMessage) ? "(пусто)" : response.ErrorMessage;
            AppLogs.MessageLog(
                "Адрес: " + (string.IsNullOrWhiteSpace(address) ? "(пусто)" : address.Trim()) + "\n" +
                "Отправили:\n" + (string.IsNullOrWhiteSpace(sent) ? "(пусто)" : sent) + "\n" +
                "Ответ:\n" + status + "\n" + body,
                ELogStatus.Information);
        }

        /// <summary>Пароль в JSON запроса заменяется звёздочками перед записью в лог.</summary>
        private static string MaskPasswordForLog(string json)
        {
            // Replaces every Password property at any depth, with any letter case, by "***". If
            // the text cannot be parsed, only "(скрыто)" is returned, so the raw request never
            // reaches the log.
            if (string.IsNullOrWhiteSpace(json)) return json;
            try
            {
                JObject root = JObject.Parse(json);
                // The matches are copied with ToList first, because changing values while
                // enumerating Descendants would break the enumeration.
                foreach (JProperty prop in root.Descendants().OfType<JProperty>()
                             .Where(p => string.Equals(p.Name, "Password", StringComparison.OrdinalIgnoreCase)).ToList())
                    prop.Value = "***";
                return root.ToString(Newtonsoft.Json.Formatting.None);
            }
            catch
            {
                return "(скрыто)";
            }
        }

        /// <summary>Техническая деталь — в лог, краткое сообщение — пользователю.</summary>
        private void LogAndShow(string logMessage, string userMessage, ELogStatus status = ELogStatus.Error)
        {
            // The technical text goes only to the log. The user message, with the log hint added,
            // is shown with the last argument set to true.
            AppLogs.MessageLog(logMessage, status);
            AppLogs.MessageLog(userMessage + LogDetailsHint, status, true);
        }

        private void LogAndShow(System.Exception ex, string logMessage, string userMessage)
        {
            AppLogs.MessageLog(logMessage, ELogStatus.Error);
            AppLogs.MessageLog(ex, userMessage + LogDetailsHint, ELogStatus.Error, true);
        }

        private void NotifyIncompleteWorkflow(string logDetail = null)
        {
            // The detail goes to the log, and the fixed "not finished" text is always shown to the
            // user.
            if (!string.IsNullOrWhiteSpace(logDetail))
                AppLogs.MessageLog(logDetail, ELogStatus.Information);
            AppLogs.MessageLog(IncompleteWorkflowMsg, ELogStatus.Information, true);
        }

        private static string Sha256Hex(byte[] data)
        {
            // Returns the hash as 64 lowercase hex characters, or an empty string for null or
            // empty data.
            if (data == null || data.Length == 0) return string.Empty;
            using (var sha = System.Security.Cryptography.SHA256.Create())
                return BitConverter.ToString(sha.ComputeHash(data)).Replace("-", "").ToLowerInvariant();
        }

        private static bool IsDuplicateAcknowledgement(IRestResponse response)
        {
            // Counts as a duplicate when EX1007 or the "similar message exists" text appears,
            // unless the "not yet transferred" text is also present. A body with EX1007 and
            // "Извещение о получении" but without that text is a duplicate here, yet counts as not
            // delivered in IsAcknowledgementNotYetDelivered.
            string body = response?.Content ?? "";
            if (string.IsNullOrWhiteSpace(body)) return false;
            if (body.IndexOf("еще не было передано", StringComparison.OrdinalIgnoreCase) >= 0 ||
                body.IndexOf("ещё не было передано", StringComparison.OrdinalIgnoreCase) >= 0)
                return false;
            return body.IndexOf("EX1007", StringComparison.OrdinalIgnoreCase) >= 0
                || body.IndexOf("Аналогичное сообщение уже есть", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private static bool IsAcknowledgementNotYetDelivered(IRestResponse response)
        {
            // True for either spelling of "not yet transferred", or for EX1007 together with
            // "Извещение о получении". Matching is case-insensitive.
            string body = response?.Content ?? "";
            if (string.IsNullOrWhiteSpace(body)) return false;
            return body.IndexOf("еще не было передано", StringComparison.OrdinalIgnoreCase) >= 0
                   || body.IndexOf("ещё не было передано", StringComparison.OrdinalIgnoreCase) >= 0
                   || (body.IndexOf("EX1007", StringComparison.OrdinalIgnoreCase) >= 0
                       && body.IndexOf("Извещение о получении", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static bool IsDraftAlreadySigned(IRestResponse response)
        {
            // True when the body contains EX2002 or "Draft already signed", case-insensitively.
            string body = response?.Content ?? "";
            return !string.IsNullOrWhiteSpace(body)
                && (body.IndexOf("EX2002", StringComparison.OrdinalIgnoreCase) >= 0
                    || body.IndexOf("Draft already signed", StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static bool TryExtractCryptoSignature(string responseContent, out string signatureBase64, out List<byte> signatureBytes)
        {
            // Tries ResultB64 under three spellings, then Result as a base64 string or as a byte
            // array. Invalid base64 is caught and returns false, but signatureBase64 may still
            // hold the rejected text.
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

        /// <summary>Литерал строки ResultB64 из тела ответа без нормализации whitespace.</summary>
        private static bool TryExtractResultB64JsonLiteral(string responseContent, out string jsonLiteral)
        {
            // Captures the characters between the quotes of the first ResultB64 value, keeping
            // escape sequences. For example, {"ResultB64":"AB\/CD"} gives AB\/CD with the
            // backslash kept. The match ignores case, and an empty value returns false.
            jsonLiteral = null;
            if (string.IsNullOrWhiteSpace(responseContent)) return false;
            var m = System.Text.RegularExpressions.Regex.Match(
                responseContent,
                "\"ResultB64\"\\s*:\\s*\"((?:[^\"\\\\]|\\\\.)*)\"",
                System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            if (!m.Success || m.Groups[1].Length == 0) return false;
            jsonLiteral = m.Groups[1].Value;
            return true;
        }

        private static bool TryValidateSCCryptoSignResponse(string responseContent, out List<byte> signature, out string userMessage, out bool invalidPassword, out string signatureBase64)
        {
            // Success means only that a signature could be extracted; a non-zero ErrorCode does
            // not prevent it. Otherwise the reply is scanned for password error wording and a
            // message with the ErrorCode is built.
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
                // An ErrorCode that is missing or not an integer is reported as 0.
                int errorCode = root["ErrorCode"]?.Type == JTokenType.Integer
                    ? root["ErrorCode"].Value<int>()
                    : 0;

                if (TryExtractCryptoSignature(responseContent, out signatureBase64, out List<byte> extracted)
                    && extracted != null && extracted.Count > 0)
                {
                    signature = extracted;
                    return true;
                }

                string respLower = responseContent;
                // A password error is either the phrase "wrong password" or "invalid password", or
                // a mention of "парол" or "password" together with "неверн" or "неправильн", all
                // case-insensitive.
                invalidPassword = respLower.IndexOf("wrong password", StringComparison.OrdinalIgnoreCase) >= 0
                    || respLower.IndexOf("invalid password", StringComparison.OrdinalIgnoreCase) >= 0
                    || (respLower.IndexOf("парол", StringComparison.OrdinalIgnoreCase) >= 0
                        || respLower.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0)
                       && (respLower.IndexOf("неверн", StringComparison.OrdinalIgnoreCase) >= 0
                           || respLower.IndexOf("неправильн", StringComparison.OrdinalIgnoreCase) >= 0);

                string msg = root["ErrorMessage"]?.ToString() ?? root["Error"]?.ToString();
                userMessage = invalidPassword
                    ? "Неверный пароль к сертификату ЭЦП."
                    : (string.IsNullOrWhiteSpace(msg)
                        ? $"SC CryptoProxy не вернул подпись (ErrorCode={errorCode})."
                        : $"SC CryptoProxy: {msg} (ErrorCode={errorCode}).");
                return false;
            }
            catch
            {
                userMessage = "Не удалось разобрать ответ SC CryptoProxy.";
                return false;
            }
        }
        #endregion

        /// <summary>Краткое сообщение для пользователя при ошибке HTTP (без URL и JSON).</summary>
        private static string GetApiUserMessage(string methodName)
        {
            // Maps the method name passed to FailApi to a short user message. Names must match
            // exactly; any other name gets the generic operator error text.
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
