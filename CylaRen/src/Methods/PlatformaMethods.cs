using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using CylaRen.Models.ModelsPotok;
using CylaRen.Models.OrgRegistration;
using LormeVan.BusinesLogic;
using LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems.RegUser;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace CylaRen.Methods
{
    /// <summary>
    /// Оператор ЭДО «Платформа» (Россия). Вход - по сертификату устройства ЭДО (отпечаток в
    /// CurrentSettings_v2.EDOCertificate) и ящику организации (CurrentSettings_v2.EDOGuid); каждый запрос после
    /// входа несёт полученный токен в заголовке Authorization. Адрес сервиса - urlEdo.PlatformaUrl.
    /// </summary>
    public class PlatformaMethods
    {
        string tocken = string.Empty;
        public string tarif = string.Empty;
        public string selectCert = "Сертификат не выбран";
        public DateTime certDate = DateTime.MinValue;
        public string documentsJson;
        public string documentContent;
        public byte[] documentContentByte;
        public string documentContentType;

        public PlatformaMethods()
        {
            GetCertificate();
            GetTocken();
        }

        /// <summary>Имя и срок сертификата из хранилища пользователя; без него показывается отпечаток.</summary>
        void GetCertificate()
        {
            string thumbprint = CurrentSettings_v2.EDOCertificate;
            if (string.IsNullOrWhiteSpace(thumbprint))
                return;
            selectCert = thumbprint;
            try
            {
                var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.ReadOnly);
                var found = store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false);
                store.Close();
                if (found.Count > 0)
                {
                    selectCert = found[0].GetNameInfo(X509NameType.SimpleName, false);
                    certDate = found[0].NotAfter;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [PlatformaMethods.GetCertificate]", ELogStatus.Warning, false);
            }
        }

        /// <summary>Вход: токен и тариф. Отказ оператора оставляет токен пустым, и следующие запросы он отклонит.</summary>
        public bool GetTocken()
        {
            var request = new RestRequest(Method.POST);
            request.AddParameter("application/json", JsonConvert.SerializeObject(new { certificate = CurrentSettings_v2.EDOCertificate, box = CurrentSettings_v2.EDOGuid }), ParameterType.RequestBody);
            IRestResponse response = new RestClient(urlEdo.urlPlatformaAuth).Execute(request);
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                AppLogs.MessageLog($"Оператор ЭДО отказал во входе: {(int)response.StatusCode} {response.Content}", ELogStatus.Error, true);
                tocken = string.Empty;
                return false;
            }
            var answer = JObject.Parse(response.Content);
            tocken = (string)answer["token"] ?? string.Empty;
            tarif = (string)answer["tarif"] ?? "Нет активного тарифа";
            return !string.IsNullOrWhiteSpace(tocken);
        }

        IRestResponse Execute(string url, Method method, object body = null)
        {
            var request = new RestRequest(method);
            request.AddHeader("Authorization", tocken);
            if (body != null)
                request.AddParameter("application/json", JsonConvert.SerializeObject(body), ParameterType.RequestBody);
            return new RestClient(url).Execute(request);
        }

        /// <summary>Документы ящика указанных типов (через запятую; пусто - все) в documentsJson.</summary>
        public void GetDocuments(string typeDoc)
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaDocuments + "?type=" + Uri.EscapeDataString(typeDoc ?? string.Empty), Method.GET);
            documentsJson = response.StatusCode == System.Net.HttpStatusCode.OK ? response.Content : "[]";
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
                AppLogs.MessageLog($"Список документов не получен: {(int)response.StatusCode} {response.Content}", ELogStatus.Warning, false);
        }

        /// <summary>Один документ (как элемент списка) в documentsJson, списком из одного элемента.</summary>
        public void GetOneDocument(int idDoc)
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaDocuments + "/" + idDoc, Method.GET);
            documentsJson = response.StatusCode == System.Net.HttpStatusCode.OK ? "[" + response.Content + "]" : "[]";
        }

        /// <summary>Содержимое документа: XML (windows-1251) или, с isPDF, его печатная форма.</summary>
        public void GetContentDoc(int idDoc, bool isPDF, bool isUnFormal)
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaDocuments + "/" + idDoc + "/content" + (isPDF ? "?pdf=true" : ""), Method.GET);
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                documentContent = string.Empty;
                documentContentByte = null;
                documentContentType = string.Empty;
                return;
            }
            documentContentByte = response.RawBytes;
            documentContentType = response.ContentType;
            documentContent = Encoding.GetEncoding(1251).GetString(response.RawBytes);
        }

        /// <summary>Участник ЭДО по идентификатору ящика: список RecipientData (Gid, Details.Name).</summary>
        public void GetRecipient(string guid, out object recipient)
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaParticipants + Uri.EscapeDataString(guid ?? string.Empty), Method.GET);
            recipient = response.StatusCode == System.Net.HttpStatusCode.OK
                ? JsonConvert.DeserializeObject<List<RecipientData>>(response.Content)
                : null;
        }

        /// <summary>Подписание входящего документа (принятие).</summary>
        public bool SignDoc(object doc)
        {
            int id = doc is Models.ModelsPlatforma.ItemDocumentsPlatforma item ? item.id : 0;
            if (id == 0)
                return false;
            IRestResponse response = Execute(urlEdo.urlPlatformaDocuments + "/" + id + "/sign", Method.POST, new { certificate = CurrentSettings_v2.EDOCertificate });
            return response.StatusCode == System.Net.HttpStatusCode.OK;
        }

        /// <summary>
        /// Отправка исходящего УПД покупателю (ящик EdoID_Buyer): XML в base64. Ответ оператора и состояние
        /// (Отправлен / Ошибка) записываются в документ (EDOFiles).
        /// </summary>
        public bool SignOutDoc(BaseOutDoc baseOutDoc)
        {
            var body = new
            {
                type = "UTD",
                number = baseOutDoc.DocNumber.ToString(),
                sender = string.IsNullOrWhiteSpace(baseOutDoc.EdoID_Sender) ? CurrentSettings_v2.EDOGuid : baseOutDoc.EdoID_Sender,
                recipient = baseOutDoc.EdoID_Buyer,
                content = Convert.ToBase64String(baseOutDoc.UPDDocByte ?? new byte[0]),
                certificate = CurrentSettings_v2.EDOCertificate,
            };
            IRestResponse response = Execute(urlEdo.urlPlatformaDocuments, Method.POST, body);
            bool ok = response.StatusCode == System.Net.HttpStatusCode.OK;
            baseOutDoc.Status = (int)(ok ? StatusOutDoc.Отправлен : StatusOutDoc.Ошибка);
            baseOutDoc.Response = response.Content ?? response.ErrorMessage ?? string.Empty;
            baseOutDoc.UpdateBase();
            if (!ok)
                AppLogs.MessageLog($"Оператор ЭДО не принял документ: {(int)response.StatusCode} {response.Content}", ELogStatus.Warning, false);
            return ok;
        }

        #region Регистрация
        /// <summary>Данные пользователя для регистрации, которые оператор знает по сертификату.</summary>
        public UserCert GetRegUserData()
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaRegistration + "user?certificate=" + Uri.EscapeDataString(CurrentSettings_v2.EDOCertificate ?? string.Empty), Method.GET);
            return response.StatusCode == System.Net.HttpStatusCode.OK
                ? JsonConvert.DeserializeObject<UserCert>(response.Content)
                : new UserCert { Certificate = CurrentSettings_v2.EDOCertificate, EdmUser = new EdmUser { FullName = new Name() } };
        }

        public OrgCert GetRegOrgData()
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaRegistration + "organization?certificate=" + Uri.EscapeDataString(CurrentSettings_v2.EDOCertificate ?? string.Empty), Method.GET);
            return response.StatusCode == System.Net.HttpStatusCode.OK
                ? JsonConvert.DeserializeObject<OrgCert>(response.Content)
                : new OrgCert { Inn = CurrentSettings_v2.INN_Org, Certificate = CurrentSettings_v2.EDOCertificate };
        }

        /// <summary>Регистрация пользователя; userID - токен пользователя или текст отказа.</summary>
        public bool RegUserEdo(UserCert user, string tockenTeltaRex, out string userID)
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaRegistration + "user", Method.POST, new { user, token = tockenTeltaRex });
            if (response.StatusCode == System.Net.HttpStatusCode.Conflict)
            {
                userID = "Пользователь уже был ранее зарегистрирован.";
                return true;
            }
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                userID = "Проблемы с регистрацией. Обратитесь к специалисту";
                return false;
            }
            userID = (string)JObject.Parse(response.Content)["userId"] ?? string.Empty;
            return true;
        }

        /// <summary>Регистрация организации; result - идентификатор ящика или "Error".</summary>
        public bool RegOrgEdo(OrgCert org, string userID, out string result)
        {
            IRestResponse response = Execute(urlEdo.urlPlatformaRegistration + "organization", Method.POST, new { organization = org, userId = userID });
            if (response.StatusCode != System.Net.HttpStatusCode.OK)
            {
                result = "Error";
                return false;
            }
            result = (string)JObject.Parse(response.Content)["box"] ?? string.Empty;
            if (!string.IsNullOrWhiteSpace(result))
                CurrentSettings_v2.EDOGuid = result;
            return true;
        }
        #endregion
    }
}
