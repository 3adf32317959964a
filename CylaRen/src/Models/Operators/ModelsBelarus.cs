// Models shared by the Belarus operators (CTT.by, Bidmart.by), written from what their methods read.
using System;
using System.Collections.Generic;

namespace CylaRen.Models.by_SchemsDoc
{
    public class SignCryptoAttribute
    {
        public string OID { get; set; }
        public string Text { get; set; }
    }
    public class Auth
    {
        public int CryptoType { get; set; }
        public string KeyID { get; set; }
        public string Password { get; set; }
    }
    public class ShipTo
    {
        public string contact { get; set; }
    }
    public class ProcessingStatus
    {
        public string id { get; set; }
        public string name { get; set; }
    }
    public class Certificate
    {
        public string PubKeyID { get; set; }
        public string SubjectName { get; set; }
    }
    public class DateDocuments
    {
        public string documentNumber { get; set; }
    }
    public class UserProfile
    {
        public string firstName { get; set; }
    }
    public class OrganizationProfile
    {
        public string accountNumber { get; set; }
        public int id { get; set; }
        public string name { get; set; }
    }
    public class AllCerificates
    {
        public List<Certificate> Certificates { get; set; }
    }
    public class AuthorizationAnswer
    {
        public string uuid { get; set; }
    }
    /// <summary>Вход в систему оператора: логин и пароль устройства ЭДО.</summary>
    public class AuthorizationRequest
    {
        public string username { get; set; } = LormeVan.BusinesLogic.CurrentSettings_v2.EDOLogin;
        public string password { get; set; } = LormeVan.BusinesLogic.CurrentSettings_v2.EDOPassword;
    }
    public class SignInfo
    {
        public List<SignCryptoAttribute> Attributes { get; set; }
        public Auth Auth { get; set; }
        public List<byte> Data { get; set; }
        public string DataB64 { get; set; }
        public bool OptAddAllCert { get; set; }
        public bool OptAddCert { get; set; }
    }
    public class SignResponse
    {
        public List<byte> Result { get; set; }
        public string ResultB64 { get; set; }
    }
    public class XmlInfo
    {
        public int id { get; set; }
        public string xmlBase64 { get; set; }
        public string xmlBody { get; set; }
        public List<byte> xmlByteDate { get; set; }
    }
    public class Belarus_Doc_EWAYBILL
    {
        public string documentNumber { get; set; }
        public int id { get; set; }
        public string msgType { get; set; }
        public ProcessingStatus processingStatus { get; set; }
        public string receiverUnp { get; set; }
        public ShipTo shipTo { get; set; }
        public List<string> signature { get; set; }
    }
}

namespace CylaRen.Models.by_SchemsDoc
{
    /// <summary>Запрос с одним идентификатором документа ({"id": ...}).</summary>
    public class j<T>
    {
        public j(T id)
        {
            this.id = id;
        }

        public T id { get; set; }
    }

    /// <summary>
    /// Подписанный документ для оператора (CTT.by, Bidmart.by): id, XML документа и подпись (base64).
    /// </summary>
    public class ResponseInfo
    {
        public int id { get; set; }
        public string xml { get; set; }
        public string signature { get; set; }

        /// <summary>Тело «сохранить подписанное»: XML - base64 текста в UTF-8, подпись - base64 байтов.</summary>
        public static ResponseInfo CreateForLegacy(int id, string xmlBody, List<byte> signature) => new ResponseInfo
        {
            id = id,
            xml = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(xmlBody ?? string.Empty)),
            signature = signature == null ? null : Convert.ToBase64String(signature.ToArray()),
        };

        /// <summary>Строка, экранированная для JSON, без кавычек вокруг.</summary>
        public static string EscapeJsonString(string value)
        {
            string quoted = Newtonsoft.Json.JsonConvert.ToString(value ?? string.Empty);
            return quoted.Substring(1, quoted.Length - 2);
        }

        /// <summary>
        /// Тело validateAndSaveSigned: подпись вставляется готовым JSON-литералом (как её отдал криптопровайдер),
        /// содержимое черновика (base64) - если задано.
        /// </summary>
        public static string BuildValidateAndSaveSignedJson(int id, string signatureLiteral, string draftContentBase64 = null)
        {
            string json = "{\"id\":" + id + ",\"signature\":\"" + signatureLiteral + "\"";
            if (!string.IsNullOrEmpty(draftContentBase64))
                json += ",\"content\":\"" + EscapeJsonString(draftContentBase64) + "\"";
            return json + "}";
        }
    }
}
