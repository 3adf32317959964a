/*
 * Talks to the Potok document-exchange REST service for one certificate holder. It finds the
 * configured certificate in the user's store and signs in by CMS-signing a string the server
 * issues. It then lists incoming documents, downloads their XML or PDF content and signs buyer
 * titles. The constructor sets up the certificate and the first session token, and the public
 * methods share tocken, stamp and x509Certificate2 while writing their results into public fields
 * rather than returning them. A signing pass runs SignInDoc, then SigningApproved, then one or two
 * create-sign-send rounds. In each round the server builds a document, its base64 text is
 * CMS-signed locally, and the signature is posted back.
 */
using LormeVan.BusinesLogic;
using CylaRen.Models.ModelsPotok;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using RestSharp;
using System.Security.Cryptography.Pkcs;
using CylaRen.Methods;
using System.Net;

namespace CylaRen.Methods
{
    public class PotokMethods
    {
        /// <summary>
        /// Holds the time of the last successful sign-in minus one minute. GetTocken treats the
        /// token as live while this value plus ten minutes is still ahead, so a token counts as
        /// valid for about nine minutes.
        /// </summary>
        private DateTime lifeTocken;
        /// <summary>
        /// Set only while GetTocken runs its single retry, so a second blank session id ends in
        /// false instead of recursing again.
        /// </summary>
        private bool retryingTocken;
        /// <summary>
        /// Certificate passed to CmsSigner in SignString; it stays null when the constructor finds
        /// no matching certificate.
        /// </summary>
        private X509Certificate2 x509Certificate2;
        private X509Certificate x509Certificate;

        /// <summary>
        /// Session id from the second sign-in response; each request sends it as "Token &lt;id&gt;"
        /// in the Authorization header.
        /// </summary>
        public string tocken = string.Empty;
        /// <summary>
        /// Configured thumbprint, read when the object is built; field initializers run before the
        /// constructor body, so GetCertificate already sees it. It is upper-cased for the store
        /// match and lower-cased when sent to the server.
        /// </summary>
        string stamp = CurrentSettings_v2.EDOCertificate;
        /// <summary>
        /// Organization id (edoOrgId) taken from the sign-in response.
        /// </summary>
        public string idUserEdo = string.Empty;
        /// <summary>
        /// Common name cut from the certificate subject by GetOrganization.
        /// </summary>
        public string selectCert = string.Empty;

        /// <summary>
        /// Last JSON body from the document list, type or status request; each of these overwrites
        /// it, so read it before the next call.
        /// </summary>
        public string documentsJson = string.Empty;
        /// <summary>
        /// documentContent, documentContentType and documentContentByte are the outputs of
        /// GetContentDoc: the body decoded as text, the reported content type and the raw bytes,
        /// all cleared when a download fails.
        /// </summary>
        public string documentContent = string.Empty;
        public string documentContentType = string.Empty;
        public string tarif = string.Empty;
        public byte[] documentContentByte = null;

        public PotokMethods()
        {
            //Методы работы с сертификатом
            x509Certificate = GetCertificate();
            // Without the configured certificate there is no sign-in, and the token stays empty.
            if (x509Certificate == null)
                return;
            // The X509Certificate2 form is needed both for the subject name below and as the
            // signer certificate.
            x509Certificate2 = new X509Certificate2(x509Certificate);

            // Format(true) puts each subject attribute on its own line, which is what lets
            // GetOrganization cut the CN value at the next carriage return.
            selectCert = GetOrganization(x509Certificate2.SubjectName.Format(true));
            // Signs in straight away; a failure is already logged inside GetTocken, and later
            // calls that refresh the token try again.
            if (!GetTocken())
            {
            }
        }

        /// <summary>
        /// Looks in the CurrentUser "My" store for the certificate whose thumbprint matches the
        /// configured one. If none matches, or on any exception, it returns null.
        /// </summary>
        private X509Certificate GetCertificate()
        {
            try
            {
                X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                // Read-only access is enough because the store is only enumerated.
                store.Open(OpenFlags.ReadOnly);
                var certEnumererator = store.Certificates.GetEnumerator();
                while (certEnumererator.MoveNext())
                {
                    var current = certEnumererator.Current;
                    // Entries with no subject name, or whose subject has no "CN=", are skipped
                    // before the thumbprint is compared.
                    if (current.SubjectName.Name == null)
                    {
                        continue;
                    }
                    var cert = current.SubjectName.Format(true);
                    //Разбираем Cert
                    int indexOf = (current.SubjectName.Name).IndexOf("CN=", 0, StringComparison.InvariantCulture);
                    if (indexOf == -1)
                    {
                        continue;
                    }
                    indexOf += 3;
                    int indexPos = (current.SubjectName.Name).IndexOf(",", indexOf, StringComparison.InvariantCulture);
                    if (indexPos == -1)
                        indexPos = current.SubjectName.Name.Length;

                    // Store thumbprints are upper-case hex, so the configured value is upper-cased
                    // to match regardless of how it was typed; a null configured value throws here
                    // and the catch returns null.
                    if (current.Thumbprint == stamp.ToUpper())
                    {
                        return current;
                    }
                }
                store.Close();
                return null;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Potok.GetCertificate \n {ex.Message}", ELogStatus.Error, false);
                return null;
            }
        }

        /// <summary>
        /// Returns the text after the first "CN=" up to the next carriage return or the end of the
        /// subject, an empty string when no CN is present, and null if parsing throws.
        /// </summary>
        private string GetOrganization(string Subject)
        {
            try
            {
                var certificateAttributeList = new List<string>();
                certificateAttributeList.Add("CN=");
                var result = string.Empty;

                foreach (var certificateAttribute in certificateAttributeList)
                {
                    if (Subject.IndexOf(certificateAttribute) == -1)
                    {
                        continue;
                    }

                    int indexOf = Subject.IndexOf(certificateAttribute) + certificateAttribute.Length;
                    // The end is searched only in the tail after "CN=", so indexPos is already a
                    // length ready for Substring.
                    int indexPos = Subject.Substring(indexOf).IndexOf('\r');
                    if (indexPos == -1)
                        indexPos = Subject.Length - indexOf;

                    switch (certificateAttribute)
                    {
                        case "CN=":
                            result = Subject.Substring(indexOf, indexPos);
                            break;
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Potok.GetOrganization() \n {ex.Message}", ELogStatus.Warning, false);
                return null;
            }
        }

        /// <summary>
        /// Returns true with a usable session token, reusing the current one while it is fresh.
        /// Otherwise it runs a two-step sign-in: a GET with the lower-case thumbprint returns an
        /// operation string, and that string is CMS-signed and posted back together with the
        /// original to receive the session id.
        /// </summary>
        private bool GetTocken()
        {
            //Если есть действующий токен - возвращаемя
            if (!string.IsNullOrWhiteSpace(tocken) && lifeTocken.AddMinutes(10) > DateTime.Now)
            {
                return true;
            }
            AppLogs.MessageLog($@"Получение токена...", ELogStatus.Warning, false);
            //Если нет - нужно получить
            string url = string.Format(urlEdo.urlGetTocken_stamp);
            try
            {
                var client = new RestClient(url);
                var request = new RestRequest();
                //Заставим использовать в запросе TLS 1.2
                ServicePointManager.Expect100Continue = true;
                // This sets the process-wide ServicePointManager value, so it applies to all later
                // connections in the process, not only this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                request.AddParameter("fingerprint", stamp.ToLower());
                request.AddHeader("Content-Type", "application/json");

                //Первый запрос, получаем стринг для подписи

                var response = client.Get(request);

                var responseJson = response.Content;
                var result = JsonConvert.DeserializeObject<AuthorizationAnswerStamp>(responseJson);

                // Any non-zero code ends the sign-in; a missing body or status throws instead and
                // the catch below returns false.
                if (result.status.code != 0)
                {
                    //Видимо проблемы или не включен компонент подписи
                    AppLogs.MessageLog($"Запрос токена невозможен \n {result.status.message}", ELogStatus.Error, false);
                    return false;
                }
                // SignString replaces temp with the base64 CMS message while result.result keeps
                // the original string, so the POST carries both.
                var temp = result.result;
                //Подписываем полученную строку
                SignString(ref temp);

                // The second request goes to the same URL, now as a POST with a JSON body.
                client = new RestClient(url);
                request = new RestRequest();

                var parameters = new
                {
                    certBase64 = temp,
                    operationCode = result.result,
                };
                var uploadData = JsonConvert.SerializeObject(parameters, Formatting.None);

                request.AddHeader("Content-Type", "application/json");
                request.AddParameter("application/json", uploadData, ParameterType.RequestBody);
                response = client.Post(request);

                responseJson = response.Content;

                AppLogs.MessageLog($"Ответ на запрос токена: {response.StatusCode}", ELogStatus.Warning, false);

                var result2 = JsonConvert.DeserializeObject<AuthorizationAnswer>(responseJson);
                if (result2.status.code != 0)
                {
                    //Видимо проблемы или не включен компонент подписи
                    AppLogs.MessageLog($"Запрос токена невозможен \n {result2.status.message}", ELogStatus.Error, false);
                    return false;
                }
                tocken = result2.result.sessionId;
                idUserEdo = result2.result.edoOrgId;
                // The fetch time is stored one minute early, so with the ten-minute check above a
                // token fetched at time T is reused until about T plus nine minutes.
                lifeTocken = DateTime.Now.AddMinutes(-1);
                AppLogs.MessageLog($@"Получен токен", ELogStatus.Error, false);
                // A success code with a blank session id is the only case that triggers the retry.
                if (string.IsNullOrWhiteSpace(tocken))
                {
                    // A blank id during the retry itself ends here, so at most two sign-in rounds
                    // run per call.
                    if (retryingTocken)
                        return false;
                    AppLogs.MessageLog($@"Предпринята повторная попытка получения токена.", ELogStatus.Error, false);
                    // One recursive retry is made, and its result is returned.
                    retryingTocken = true;
                    try
                    {
                        return GetTocken();
                    }
                    finally
                    {
                        // The flag is cleared whatever the retry returns, so a later call may
                        // retry once again.
                        retryingTocken = false;
                    }
                }
                //Строка получена верная, получаем токен
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"PotokMethods.GetTocken \n {ex.Message}", ELogStatus.Error, false);
                return false;
            }
        }

        /// <summary>
        /// Refreshes the token if needed and stores the incoming document list in documentsJson;
        /// when no token can be had, documentsJson keeps its previous value.
        /// </summary>
        public void GetDocuments()
        {
            if (!GetTocken())
                return;

            documentsJson = GetDocsFlowRecipID();
        }

        /// <summary>
        /// Requests incoming documents from twelve months ago up to today, dates formatted as
        /// dd.MM.yyyy, with a page size of 50, and asks for that one page only. Exceptions from the
        /// call are not caught here.
        /// </summary>
        string GetDocsFlowRecipID()
        {
            var client = new RestClient(urlEdo.urlGetDocFlows);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Token " + tocken);
            request.AddParameter("direction", "in");
            request.AddParameter("from", DateTime.Now.AddMonths(-12).ToString("dd.MM.yyyy"));
            request.AddParameter("to", DateTime.Now.ToString("dd.MM.yyyy"));
            request.AddParameter("pageRecords", 50);
            IRestResponse response = client.Execute(request);

            // Any status other than 200 yields the literal text "Error" instead of JSON, so
            // callers must check for it before parsing.
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return "Error";
            }

            documentsJson = response.Content;
            return documentsJson;
        }

        /// <summary>
        /// Lists document types for the incoming direction using the current token without
        /// refreshing it first; the body also overwrites documentsJson.
        /// </summary>
        public string GetDocumentsType()
        {
            var client = new RestClient(urlEdo.urlGetDocTypes);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Token " + tocken);
            request.AddParameter("direction", "in");
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return "Error";
            }

            documentsJson = response.Content;
            return documentsJson;
        }

        /// <summary>
        /// Lists document statuses for the incoming direction with the current token, not refreshed
        /// first; the body overwrites documentsJson as well.
        /// </summary>
        public string GetDocumentsStatus()
        {
            var client = new RestClient(urlEdo.urlGetDocStatus);
            client.Timeout = -1;
            var request = new RestRequest(Method.GET);
            request.AddHeader("Authorization", "Token " + tocken);
            request.AddParameter("direction", "in");
            IRestResponse response = client.Execute(request);

            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                return "Error";
            }

            documentsJson = response.Content;
            return documentsJson;
        }

        /// <summary>
        /// Chooses the action by StatusBaseInt: 3 leads to approval, 5 to rejection, and any other
        /// value returns true without a request.
        /// </summary>
        public bool SignInDoc(Datum row)
        {
            switch (row.StatusBaseInt)
            {
                    //Согласие с формализованными атрибутами
                case 3:
                    return SigningApproved(row);
                    //Несогласие
                case 5:
                    return SigningReject(row);
            }

            return true;
        }

        /// <summary>
        /// Picks the signing path from the actions the server offers for the document. If the IOP
        /// action is offered, it signs the IOP and the buyer title, reloads the document and checks
        /// again with isFirstStep false, and it stops with false if the reloaded document still
        /// offers that action. If only the title action is offered, it signs the title alone.
        /// </summary>
        public bool SigningApproved(Datum row, bool isFirstStep = true)
        {
            //За 2 подпержский счет
            if (row.actions.Contains("W_BuyerTitle_Accept_Sign_Title_Iop"))
            {
                if (!isFirstStep)
                {
                    AppLogs.MessageLog($@"Второй раз перешло в это подписание. Такого быть не должно. Нужен доступ", ELogStatus.Warning, false);
                    return false;
                }
                else
                {
                    // The reload replaces row with the server's current state, so the second pass
                    // sees only the actions left after the IOP and the title were sent.
                    if (Accept_Sign_Title_Iop(row))
                    {
                        if (GetOneDocument(row.id, out row))
                            return SigningApproved(row, false);
                        else
                            return false;
                    }
                    else
                        return false;
                }
            }
            //Если документ корректен - подписываем
            else if (row.actions.Contains("W_BuyerTitle_Accept_Sign_Title"))
                return Accept_Sign_Title(row);
            //Дошли до тупика - получается не подходит ни одно из действий
            else
            {
                AppLogs.MessageLog($@"Нет подходящих действий для документа", ELogStatus.Warning, false);
                // No matching action is logged but counted as success, so callers do not treat it
                // as a failed signing.
                return true;
            }
        }

        /// <summary>
        /// Fetches one document by id and maps the result part of the response to Datum. It returns
        /// true whenever it finishes; a missing body makes the conversion throw, and this method
        /// does not catch that, so callers get the exception.
        /// </summary>
        public bool GetOneDocument(int docID, out Datum row)
        {
            //docId
            string url = $@"{urlEdo.urlGetOneDoc}" ?? "";
            var request = new RestRequest();
            var client = new RestClient(url);
            client.Timeout = -1;
            request.AddHeader("Authorization", "Token " + tocken);
            request.AddParameter("docId", docID);
            request.Method = Method.GET;
            IRestResponse response = client.Get(request);

            var responseJson = response.Content;

            var result = JsonConvert.DeserializeObject<ItemDocumentsPotok>(responseJson);
            // result.result is read as a JSON object and mapped onto Datum through the dynamic
            // ToObject call.
            row = (Datum)((dynamic)result.result).ToObject(typeof(Datum));

            return true;
        }

        /// <summary>
        /// Runs two create-sign-send rounds in order, IOP first and then the buyer title, stopping
        /// at the first false. An IOP already sent stays on the server if the title round then
        /// fails.
        /// </summary>
        public bool Accept_Sign_Title_Iop(Datum row)
        {
            //Подпись ИОП
            if (!CreateIOP(row, out var iop))
                return false;

            if (!Sign(iop, out var signatureIOP_Base64))
                return false;

            if (!SendIOP(signatureIOP_Base64, iop))
                return false;

            //Подпись Титула подписи
            if (!CreateTitul(row, out var titul))
                return false;

            if (!Sign(titul, out var signatureTitul_Base64))
                return false;

            if (!SendTitul(signatureTitul_Base64, titul))
                return false;

            return true;
        }

        /// <summary>
        /// Posts the signature with the IOP uuid as Id; success needs both HTTP 200 and status code
        /// 0 in the body.
        /// </summary>
        bool SendIOP(string signatureBase64, IOP_Titul iop)
        {
            try
            {
                string url = string.Format(urlEdo.urlSendIOP);
                var client = new RestClient(url);
                var request = new RestRequest();

                var parameters = new
                {
                    Id = iop.uuid,
                    content = signatureBase64,
                };

                var uploadData = JsonConvert.SerializeObject(parameters, Formatting.Indented);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Token " + tocken);
                request.AddParameter("application/json", uploadData, ParameterType.RequestBody);

                IRestResponse response = client.Post(request);

                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    AppLogs.MessageLog($"Полученный ответ {response.StatusCode}, {response.Content}", ELogStatus.Warning, false);
                    return false;
                }

                var responseJson = response.Content;
                var result1 = JsonConvert.DeserializeObject<ItemDocumentsPotok>(responseJson);
                if (result1.status.code != 0)
                {
                    AppLogs.MessageLog($"Ошибка отправки ИОП \n {result1.status.message}", ELogStatus.Error, false);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"PotokMethods.SendIOP \n {ex.Message}", ELogStatus.Error, false);
                return false;
            }
        }

        /// <summary>
        /// Same exchange as SendIOP, but sent to the title endpoint with the title's uuid.
        /// </summary>
        bool SendTitul(string signatureBase64, IOP_Titul titul)
        {
            try
            {
                string url = string.Format(urlEdo.urlSendTitul);
                var client = new RestClient(url);
                var request = new RestRequest();

                var parameters = new
                {
                    Id = titul.uuid,
                    content = signatureBase64,
                };

                var uploadData = JsonConvert.SerializeObject(parameters, Formatting.Indented);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Token " + tocken);
                request.AddParameter("application/json", uploadData, ParameterType.RequestBody);

                IRestResponse response = client.Post(request);

                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    AppLogs.MessageLog($"Полученный ответ {response.StatusCode}, {response.Content}", ELogStatus.Warning, false);
                    return false;
                }

                var responseJson = response.Content;
                var result1 = JsonConvert.DeserializeObject<ItemDocumentsPotok>(responseJson);
                if (result1.status.code != 0)
                {
                    AppLogs.MessageLog($"Ошибка отправки Титула покупателя \n {result1.status.message}", ELogStatus.Error, false); 
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"PotokMethods.SendTitul \n {ex.Message}", ELogStatus.Error, false);
                return false;
            }
        }

        /// <summary>
        /// Signs the contentBase64 text the server built: the base64 string itself is UTF-8 encoded
        /// and signed, not the bytes it decodes to. Any exception is logged and returns false with
        /// an empty signature.
        /// </summary>
        bool Sign(IOP_Titul iop, out string signatureBase64)
        {
            signatureBase64 = string.Empty;
            try
            {
                signatureBase64 = iop.contentBase64;
                return SignString(ref signatureBase64);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog($"PotokMethods.Sign \n {ex.Message}", ELogStatus.Error, false);
                return false;
            }
        }

        /// <summary>
        /// Replaces str with the base64 of a CMS signature over its UTF-8 bytes, naming the signer
        /// by issuer and serial number. It either returns true or throws, so callers rely on their
        /// own catch blocks.
        /// </summary>
        bool SignString(ref string str)
        {
            byte[] content = Encoding.UTF8.GetBytes(str);

            ContentInfo info = new ContentInfo(content);
            // Passing false makes the signature attached, so the encoded message carries the
            // signed content itself.
            SignedCms document = new SignedCms(info, false);
            CmsSigner signer = new CmsSigner(SubjectIdentifierType.IssuerAndSerialNumber, x509Certificate2);
            document.ComputeSignature(signer);

            str = Convert.ToBase64String(document.Encode());
            return true;
        }

        /// <summary>
        /// Asks the server to build the IOP for the document from docId and the lower-case
        /// thumbprint, and maps the result to IOP_Titul. Only the status code in the body is
        /// checked, not the HTTP status; on a non-zero code the raw response is logged too.
        /// </summary>
        bool CreateIOP(Datum row, out IOP_Titul iop)
        {
            iop = null;
            try
            {
                string url = string.Format(urlEdo.urlCreateIOP);
                var client = new RestClient(url);
                var request = new RestRequest();

                var parameters = new
                {
                    docId = row.id,
                    thumbprint = stamp.ToLower(),
                };

                var uploadData = JsonConvert.SerializeObject(parameters, Formatting.Indented);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Token " + tocken);
                request.AddParameter("application/json", uploadData, ParameterType.RequestBody);

                IRestResponse response = client.Post(request);

                var responseJson = response.Content;
                var result1 = JsonConvert.DeserializeObject<ItemDocumentsPotok>(responseJson);
                if (result1.status.code != 0)
                {
                    AppLogs.MessageLog($"Ошибка в создании ИОП \n {result1.status.message}", ELogStatus.Error, false);
                    AppLogs.MessageLog($@"{responseJson}", ELogStatus.Warning, false);
                    return false;
                }

                // A missing result throws here and lands in the catch, while a result that maps to
                // null is turned into false just below.
                iop = (IOP_Titul)((dynamic)result1.result).ToObject(typeof(IOP_Titul));

                if (iop == null) return false ;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"PotokMethods.CreateIOP \n {ex.Message}", ELogStatus.Error, false);
                return false;
            }
        }
        /// <summary>
        /// Asks the server to build the buyer title. The body repeats docId and the lower-case
        /// thumbprint in a document part and a Value part, adds today's date as dd.MM.yyyy and a
        /// fixed comment meaning "accepted without remarks", and sets SigningOption from the
        /// document type.
        /// </summary>
        bool CreateTitul(Datum row, out IOP_Titul titul)
        {
            titul = null;
            try
            {
                string url = string.Format(urlEdo.urlCreateTitul);
                var client = new RestClient(url);
                var request = new RestRequest();

                // SigningOption defaults to 11: docTypeId 8 keeps 11, 12 and 31 give 13, and any
                // other type also sends 11. For example, a document of type 31 is posted with
                // SigningOption 13.
                int SigningOption = 11;
                switch (row.docTypeId)
                {
                    case 8:
                        SigningOption = 11;
                        break;
                    case 12:
                    case 31:
                        SigningOption = 13;
                        break;
                }

                var parameters = new
                {
                    document = new
                    {
                        docId = row.id,
                        Thumbprint = stamp.ToLower(),
                    },
                    Value = new
                    {
                        SigningOption = SigningOption,
                        Thumbprint = stamp.ToLower(),
                        DocId = row.id,
                        ControlComment = "Принято без замечаний",
                        SigningDate = DateTime.Now.ToString("dd.MM.yyyy"),
                    },
                };
                var uploadData = JsonConvert.SerializeObject(parameters, Formatting.Indented);
                request.AddHeader("Content-Type", "application/json");
                request.AddHeader("Authorization", "Token " + tocken);
                request.AddParameter("application/json", uploadData, ParameterType.RequestBody);

                IRestResponse response = client.Post(request);

                var responseJson = response.Content;
                var result1 = JsonConvert.DeserializeObject<ItemDocumentsPotok>(responseJson);
                if (result1.status.code != 0)
                {
                    AppLogs.MessageLog($"Ошибка в создании Титула покупателя \n {result1.status.message}", ELogStatus.Error, false);
                    return false;
                }
                // As in CreateIOP, a result that maps to null becomes false, and a missing one
                // throws into the catch.
                titul = (IOP_Titul)((dynamic)result1.result).ToObject(typeof(IOP_Titul));

                if (titul == null) return false;

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"PotokMethods.CreateTitul \n {ex.Message}", ELogStatus.Error, false);
                return false;
            }
        }

        /// <summary>
        /// Title-only path: one create, sign and send round for the buyer title, stopping at the
        /// first false.
        /// </summary>
        public bool Accept_Sign_Title(Datum row)
        {
            //Если это счет месяц - подписываем как титул
            if (!CreateTitul(row, out var titul))
                return false;

            if (!Sign(titul, out var signatureTitul_Base64))
                return false;

            if (!SendTitul(signatureTitul_Base64, titul))
                return false;

            return true;
        }

        /// <summary>
        /// Rejection sends nothing to the server and reports success.
        /// </summary>
        public bool SigningReject(Datum row)
        {
            return true;
        }

        /// <summary>
        /// Запрашивает xml-документ или pdf-представление по id документа
        /// </summary>
        /// <param name="idDoc">ID документа в ЭДО Поток</param>
        /// <param name="isPDF">true = PDF-представление документа, false = xml</param>
        /// <param name="isUnFormal">Запрос pdf-представления неформализованных документов</param>
        public void GetContentDoc(int idDoc, bool isPDF, bool isUnFormal)
        {
            // Refreshes the token first; when none can be had, the output fields keep whatever an
            // earlier call left in them.
            if (!GetTocken())
                return;

            // Id 0 is ignored and likewise leaves the previous outputs untouched.
            if (idDoc == 0 || string.IsNullOrWhiteSpace(idDoc.ToString()))
                return;

            var url = string.Empty;
            try
            {
                var request = new RestRequest();
                // XML requests ask for application/xml with the CURRENT download type; PDF
                // requests send the PDF accept header only for formal documents and leave unformal
                // ones without an accept header.
                if (!isPDF)
                {
                    url = $@"{urlEdo.urlGetDoc}" ?? "";
                    request.AddHeader("accept", "application/xml");
                    request.AddParameter("downloadType", "CURRENT");
                }
                else
                {
                    url = $@"{urlEdo.urlGetDocPDF}" ?? "";
                    if (!isUnFormal)
                        request.AddHeader("accept", "application/pdf");
                }
                var client = new RestClient(url);
                client.Timeout = -1;

                request.AddHeader("Authorization", "Token " + tocken);
                request.AddParameter("docId", idDoc);
                request.Method = Method.GET;
                IRestResponse response = client.Get(request);

                var typeRawBytesstr = response.ContentType?.GetType();

                // Code page 1251 (Windows Cyrillic) turns the raw bytes into text whatever content
                // type the server reports; for PDF the exact content is kept in
                // documentContentByte.
                Encoding rightCoding = Encoding.GetEncoding(1251);

                // A non-200 answer clears all three outputs, so content from an earlier download
                // is not left behind.
                if (response.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    AppLogs.MessageLog($"Полученный ответ {response.StatusCode}, {response.Content}", ELogStatus.Warning, false);
                    documentContent = string.Empty;
                    documentContentByte = null;
                    documentContentType = string.Empty;
                    return;
                }

                var decodedContent = rightCoding.GetString(response.RawBytes);
                documentContent = decodedContent;
                // The raw bytes are kept next to the decoded text, so binary content survives
                // unchanged.
                documentContentByte = response.RawBytes;
                documentContentType = response.ContentType;
            }
            catch (Exception ex)
            {
                // Exceptions get logged here, and the output fields are cleared.
                AppLogs.MessageLog($"GetFormalDoc() \n {ex.Message}", ELogStatus.Error, false);
                documentContent = string.Empty;
                documentContentByte = null;
                documentContentType = string.Empty;
            }
        }
    }
}
