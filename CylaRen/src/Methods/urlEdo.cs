using System.Configuration;
using LormeVan.BusinesLogic;

namespace CylaRen.Methods
{
    /// <summary>
    /// Адреса веб-сервисов операторов ЭДО. Адрес каждого оператора - параметр файла конфигурации программы
    /// (EdoPlatformaUrl, EdoPotokUrl, EdoCttByUrl, EdoBidmartByUrl); пути одни, оператор (CTT.by или Bidmart.by)
    /// выбирается по CurrentSettings_v2.EDOProvider. Локальный криптопровайдер, которым они подписывают, - EdoCryptoUrl.
    /// </summary>
    public static class urlEdo
    {
        public static string PlatformaUrl = ConfigurationManager.AppSettings["EdoPlatformaUrl"] ?? "http://127.0.0.1:5170/platforma/";
        public static string PotokUrl = ConfigurationManager.AppSettings["EdoPotokUrl"] ?? "http://127.0.0.1:5170/potok/";
        public static string CttByUrl = ConfigurationManager.AppSettings["EdoCttByUrl"] ?? "http://127.0.0.1:5170/cttby/";
        public static string BidmartByUrl = ConfigurationManager.AppSettings["EdoBidmartByUrl"] ?? "http://127.0.0.1:5170/bidmartby/";
        public static string CryptoUrl = ConfigurationManager.AppSettings["EdoCryptoUrl"] ?? "http://127.0.0.1:5170/crypto/";

        static string By => CurrentSettings_v2.EDOProvider == (int)EDOProvider.Bidmart ? BidmartByUrl : CttByUrl;

        #region Платформа
        public static string urlPlatformaAuth => PlatformaUrl + "auth";
        public static string urlPlatformaDocuments => PlatformaUrl + "documents";
        public static string urlPlatformaParticipants => PlatformaUrl + "participants/";
        public static string urlPlatformaRegistration => PlatformaUrl + "registration/";
        #endregion

        #region Поток
        public static string urlGetTocken_stamp => PotokUrl + "auth/stamp";
        public static string urlGetDocFlows => PotokUrl + "docflows";
        public static string urlGetDocTypes => PotokUrl + "doctypes";
        public static string urlGetDocStatus => PotokUrl + "docstatuses";
        public static string urlGetOneDoc => PotokUrl + "docflows/";
        public static string urlCreateIOP => PotokUrl + "iop/create";
        public static string urlSendIOP => PotokUrl + "iop/send";
        public static string urlCreateTitul => PotokUrl + "titul/create";
        public static string urlSendTitul => PotokUrl + "titul/send";
        public static string urlGetDoc => PotokUrl + "documents/";
        public static string urlGetDocPDF => PotokUrl + "documents/pdf/";
        #endregion

        #region CTT.by, Bidmart.by
        public static string urlGetUUID => By + "auth";
        public static string OrganizationProfile => By + "profile/organization";
        public static string UserProfile => By + "profile/user";
        public static string urlGetSertificate => CryptoUrl + "certificates";
        public static string urlSignDoc => CryptoUrl + "sign";
        public static string GetDocs(string typeDoc) => By + typeDoc + "/documents";
        public static string GetDocs_list(string typeDoc) => By + typeDoc + "/documents/list";
        public static string GetOneDoc(string typeDoc, int idDoc) => By + typeDoc + "/documents/" + idDoc;
        public static string urlGetJsonDocDraft(string typeDoc, int idDoc) => By + typeDoc + "/drafts/" + idDoc;
        public static string urlGetJsonDocResponse(string typeDoc, int idDoc) => By + typeDoc + "/responses/" + idDoc;
        public static string urlGetXMLDraft(string typeDoc) => By + typeDoc + "/drafts/xml";
        public static string urlGetXMLResponse(string typeDoc) => By + typeDoc + "/responses/xml";
        public static string urlDraftWaybillFindXML(string typeDoc, int idDoc, bool base64, bool useV1 = false) => By + (useV1 ? "v1/" : "") + typeDoc + "/drafts/" + idDoc + "/xml?base64=" + base64.ToString().ToLower();
        public static string urlDraftWaybillSaveSigned(string typeDoc, int idDoc) => By + typeDoc + "/drafts/" + idDoc + "/signed";
        public static string urlDraftSaveSigned(string typeDoc) => By + typeDoc + "/drafts/signed";
        public static string urlDraftWaybillResponseUpdate(string typeDoc, bool isValidate) => By + typeDoc + "/responses/update?validate=" + isValidate.ToString().ToLower();
        public static string urlResponseSaveSigned(string typeDoc, bool isValidate = false) => By + typeDoc + "/responses/signed?validate=" + isValidate.ToString().ToLower();
        public static string urlCreate2650OnEwaybill(string typeDoc) => By + typeDoc + "/2650/create";
        public static string urlSaveSigned2650OnEwaybillAndSendByActiveMq(string typeDoc) => By + typeDoc + "/2650/signed";
        public static string urlsaveBasedOnEwaybill(string typeDoc, int idDoc) => By + typeDoc + "/documents/" + idDoc + "/based";
        public static string SendDraft(int idDoc, string typeDoc, bool isWithSign, string msgType) => By + typeDoc + "/drafts/" + idDoc + "/send?sign=" + isWithSign.ToString().ToLower() + "&msgType=" + msgType;
        #endregion
    }
}
