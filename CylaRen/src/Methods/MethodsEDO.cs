/*
 * Picks one operator-specific worker object from the current EDO provider setting and forwards
 * every document, signing and registration call to it through dynamic dispatch. GetMethods must
 * run first: it creates the worker in the Methods field, and every other method switches on the
 * same setting and casts Methods to the type chosen there, so the setting has to stay unchanged
 * between calls. Results come back mostly through the public fields below, which callers read
 * after a call, rather than through return values. Every method returns true when its provider has
 * no branch.
 */
using CylaRen.Methods;
using CylaRen.Models;
using CylaRen.Models.ModelsPotok;
using CylaRen.Models.OrgRegistration;
using LormeVan.TeltaRex.Modules.EDO_Platforma.EDO_Shems.RegUser;
using ZalvaLio;
using LormeVan;
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace CylaRen.Methods
{
    /// <summary>
    /// Holds the chosen worker plus the fields it copies out, so one instance carries state from
    /// call to call.
    /// </summary>
    public class MethodsEDO
    {
        /// <summary>
        /// Filled by GetDocuments and GetOneDocument from the worker's own documentsJson after each
        /// call.
        /// </summary>
        public string documentsJson;
        public string documentContent;
        public string documentContentType;
        public Byte[] documentContentByte;
        /// <summary>
        /// Input for SignInDoc. For Potok it is also the in/out value of GetOneDocument, where it
        /// must convert to Datum.
        /// </summary>
        public object doc;
        /// <summary>
        /// Only the Potok branch of GetDocumentsType fills this list.
        /// </summary>
        public List<ResultDocType> listDocType;
        public ResultDocStatus DocStatus;
        /// <summary>
        /// Only the Platform branch of GetMethods sets this.
        /// </summary>
        public DateTime certDate;
        /// <summary>
        /// Read only by the Platform branch of SignOutDoc.
        /// </summary>
        public BaseOutDoc BaseOutDoc;
        public Datum docPotoc;
        
        /// <summary>
        /// Stays null until GetMethods assigns it. Calls through dynamic are bound at run time, so
        /// a worker lacking a called member fails only when that call runs.
        /// </summary>
        private object Methods = null;
        public string idUserEdo = "Получение ИД пользователя не требуется";
        public string tarif = string.Empty;
        public int idEdo = 0;
        public string selectCert = "Сертификат не выбран";
        #region Работа с Методами

        /// <summary>
        /// Получение провайдера для работы с методами
        /// </summary>
        /// <returns>Результат выполниния</returns>
        public bool GetMethods()
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    Methods = new PlatformaMethods();
                    idUserEdo = CurrentSettings_v2.EDOGuid;
                    // These values are copied once, right after construction. Later changes inside
                    // the worker are not seen here unless GetMethods runs again.
                    tarif = ((PlatformaMethods)Methods).tarif;
                    selectCert = ((PlatformaMethods)Methods).selectCert;
                    certDate = ((PlatformaMethods)Methods).certDate;
                    break;
                case ((int)EDOProvider.Contour):
                    Methods = new CttByMethods();
                    idUserEdo = ((CttByMethods)Methods).idOrgEdo;
                    idEdo = ((CttByMethods)Methods).idEdo;
                    // Combines organisation and user into one label; for example, organisation "A"
                    // and user "B" give "A (B)".
                    selectCert = ((CttByMethods)Methods).orgEdo + " (" + ((CttByMethods)Methods).userEdo + ")";
                    break;
                case ((int)EDOProvider.Bidmart):
                    Methods = new BidmartByMethods();
                    idUserEdo = ((BidmartByMethods)Methods).idOrgEdo;
                    idEdo = ((BidmartByMethods)Methods).idEdo;
                    selectCert = ((BidmartByMethods)Methods).orgEdo + " (" + ((BidmartByMethods)Methods).userEdo + ")";
                    break;
                case ((int)EDOProvider.Potok):
                    Methods = new PotokMethods();
                    // A Potok worker with an empty token logs an error and returns false. Methods
                    // already points to the new worker, while idUserEdo, tarif and selectCert keep
                    // their earlier values.
                    if (string.IsNullOrWhiteSpace(((PotokMethods)Methods).tocken))
                    {
                        AppLogs.MessageLog("Произошла ошибка при соединении с оператором. Обратитесь к автоматизатору.", ELogStatus.Error, true);
                        return false;
                    }
                    // Both lists load straight away and their results are ignored. Each call
                    // reuses the worker's documentsJson, so the status call overwrites what the
                    // type call read.
                    GetDocumentsType();
                    GetDocumentsStatus();
                    idUserEdo = ((PotokMethods)Methods).idUserEdo;
                    tarif = ((PotokMethods)Methods).tarif;
                    selectCert = ((PotokMethods)Methods).selectCert;
                    break;
                default:
                    // Country 0 chooses the Russian class and 1 the Belarusian one. Any other
                    // value leaves Methods as it was, which is null on a first call.
                    if (CurrentSettings_v2.Country == 0)
                        Methods = new RuNoProviderMethods();
                    else if (CurrentSettings_v2.Country == 1)
                        Methods = new ByNoProviderMethods();
                    // Resets the labels to their defaults in case an earlier provider had changed
                    // them.
                    idUserEdo = "Получение ИД пользователя не требуется";
                    selectCert = "Сертификат не выбран";
                    break;
            }
            return true;
        }

        /// <summary>
        /// Only Potok loads document types. It returns false when the worker's JSON is blank and
        /// true otherwise, even before any provider check.
        /// </summary>
        public bool GetDocumentsType()
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Potok):
                    ((dynamic)Methods).GetDocumentsType();
                    if (string.IsNullOrWhiteSpace(((PotokMethods)Methods).documentsJson))
                        return false;
                    // Newtonsoft throws on malformed JSON, so a bad response surfaces as an
                    // exception here rather than as false.
                    DocumentsType documentsTypes = JsonConvert.DeserializeObject<DocumentsType>(((PotokMethods)Methods).documentsJson);
                    listDocType = documentsTypes.result;
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Same pattern as GetDocumentsType, but the parsed result goes to DocStatus instead of a
        /// list.
        /// </summary>
        public bool GetDocumentsStatus()
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Potok):
                    ((dynamic)Methods).GetDocumentsStatus();
                    if (string.IsNullOrWhiteSpace(((PotokMethods)Methods).documentsJson))
                        return false;
                    DocumentsStatus documentsStatuses = JsonConvert.DeserializeObject<DocumentsStatus>(((PotokMethods)Methods).documentsJson);
                    DocStatus = documentsStatuses.result;
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Only Platform and Potok look up the recipient. Every other provider returns true with
        /// recipient left null, so callers must check for null.
        /// </summary>
        public bool GetRecipient(string guid, out object recipient)
        {
            recipient = null;
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    ((dynamic)Methods).GetRecipient(guid, out recipient);
                    return true;
                case ((int)EDOProvider.Potok):
                    ((dynamic)Methods).GetRecipient(guid, out recipient);
                    return true;
                case ((int)EDOProvider.Contour):
                    
                    return true;
                case ((int)EDOProvider.Bidmart):
                    
                    return true;
            }
            return true;
        }


        #endregion

        #region Работа с документами
        /// <summary>
        /// Подписание документа
        /// </summary>
        public bool SignInDoc(int docID = 0, string typeDoc = "")
        {
            // Each operator takes different arguments. Platform gets only doc; Contour and Bidmart
            // get typeDoc, docID and doc; Potok gets only doc. The worker's bool is returned as
            // is.
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    return ((dynamic)Methods).SignDoc(doc);
                case ((int)EDOProvider.Contour):
                case ((int)EDOProvider.Bidmart):
                    // Casting doc to dynamic makes overload choice depend on doc's run-time type.
                    return ((dynamic)Methods).SignInDoc(typeDoc, docID, (dynamic)doc);
                case ((int)EDOProvider.Potok):
                    return ((dynamic)Methods).SignInDoc((dynamic)doc);
            }
            return true;
        }
        /// <summary>
        /// Подписание документа
        /// </summary>
        public bool SignOutDoc(int docID = 0, string typeDoc = "")
        {
            // Only Contour, Bidmart and Platform sign outgoing documents. Platform uses the
            // BaseOutDoc field instead of the arguments, and Potok falls through to true.
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Contour):
                case ((int)EDOProvider.Bidmart):
                    return ((dynamic)Methods).SignOutDoc(typeDoc, docID);
                case ((int)EDOProvider.Platform):
                    return ((dynamic)Methods).SignOutDoc(BaseOutDoc);
            }
            return true;
        }

        /// <summary>
        /// Получение документов по статусу
        /// </summary>
        public bool GetDocuments(string typeDoc = "")
        {
            // The result is always read back from the worker's documentsJson. Potok ignores
            // typeDoc.
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    ((dynamic)Methods).GetDocuments(typeDoc);
                    documentsJson = ((PlatformaMethods)Methods).documentsJson;
                    return true;
                case ((int)EDOProvider.Potok):
                    ((dynamic)Methods).GetDocuments();
                    documentsJson = ((PotokMethods)Methods).documentsJson;
                    return true;
                case ((int)EDOProvider.Contour):
                    ((dynamic)Methods).GetDocuments(typeDoc);
                    documentsJson = ((CttByMethods)Methods).documentsJson;
                    return true;
                case ((int)EDOProvider.Bidmart):
                    ((dynamic)Methods).GetDocuments(typeDoc);
                    documentsJson = ((BidmartByMethods)Methods).documentsJson;
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Platform ignores typeDoc. For Potok the document comes back in doc, not in
        /// documentsJson.
        /// </summary>
        public bool GetOneDocument(int idDoc, string typeDoc = "")
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    ((dynamic)Methods).GetOneDocument(idDoc);
                    documentsJson = ((PlatformaMethods)Methods).documentsJson;
                    return true;
                case ((int)EDOProvider.Contour):
                    ((dynamic)Methods).GetOneDocument(typeDoc, idDoc);
                    documentsJson = ((CttByMethods)Methods).documentsJson;
                    return true;
                case ((int)EDOProvider.Bidmart):
                    ((dynamic)Methods).GetOneDocument(typeDoc, idDoc);
                    documentsJson = ((BidmartByMethods)Methods).documentsJson;
                    return true;
                case ((int)EDOProvider.Potok):
                    // doc must convert to Datum here, or the conversion throws. The out argument
                    // then replaces the value and is stored back into doc.
                    Datum Output = (Datum)((dynamic)doc);
                    ((dynamic)Methods).GetOneDocument(idDoc, out Output);
                    doc = Output;
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Platform and Potok copy the text, bytes and content type from the worker. Contour and
        /// Bidmart return true and leave the three fields as they were.
        /// </summary>
        public bool GetContentDoc(int idDoc, bool isPDF = false, bool isUnFormal = false)
        {
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    ((dynamic)Methods).GetContentDoc(idDoc, isPDF, isUnFormal);
                    documentContent = ((PlatformaMethods)Methods).documentContent;
                    documentContentByte = ((PlatformaMethods)Methods).documentContentByte;
                    documentContentType = ((PlatformaMethods)Methods).documentContentType;
                    return true;
                case ((int)EDOProvider.Potok):
                    ((dynamic)Methods).GetContentDoc(idDoc, isPDF, isUnFormal);
                    documentContent = ((PotokMethods)Methods).documentContent;
                    documentContentByte = ((PotokMethods)Methods).documentContentByte;
                    documentContentType = ((PotokMethods)Methods).documentContentType;
                    return true;
                case ((int)EDOProvider.Contour):
                    return true;
                case ((int)EDOProvider.Bidmart):
                    return true;
                default:
                    // Only the Russian no-operator class reads a file; with the other one the
                    // content stays null.
                    var ruMethods = Methods as RuNoProviderMethods;
                    // In this branch documentContentByte and documentContentType are not touched.
                    ruMethods?.GetFormalDoc();
                    documentContent = ruMethods?.documentContent;
                    return true;
            }
        }
        #endregion

        #region Регистрация юзеров

        /// <summary>
        /// Регистрация юзера
        /// </summary>
        public bool UserRegistration(object regUser , string tockenTeltaRex, out string userID)
        {
            // Only Platform registers a user. regUser must be a UserCert or the cast throws; other
            // providers return true with userID empty.
            userID = string.Empty;
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    if (((dynamic)Methods).RegUserEdo((UserCert)regUser, tockenTeltaRex, out userID))
                        return true;
                    return false;
                case ((int)EDOProvider.Contour):
                    return true;
                case ((int)EDOProvider.Bidmart):
                    return true;
            }
            return true;
        }
        /// <summary>
        /// Регистрация организации
        /// </summary>
        public bool OrgRegistration(object regOrg, string userID, out string result)
        {
            // Only Platform registers an organisation. regOrg must be an OrgCert, and other
            // providers return true with result empty.
            result = string.Empty;
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    // userID is passed through as given, typically the value that UserRegistration
                    // returned.
                    if (((dynamic)Methods).RegOrgEdo((OrgCert)regOrg, userID, out result))
                        return true;
                    return false;
                case ((int)EDOProvider.Contour):
                    return true;
                case ((int)EDOProvider.Bidmart):
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Only Platform supplies registration data. Other providers return true with regUser null,
        /// so the return value alone does not show that data exists.
        /// </summary>
        public bool GetJSONRegUser(out object regUser)
        {
            regUser = null;
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    regUser = ((dynamic)Methods).GetRegUserData();
                    return true;
                case ((int)EDOProvider.Contour):
                    return true;
                case ((int)EDOProvider.Bidmart):
                    return true;
            }
            return true;
        }

        /// <summary>
        /// Mirrors GetJSONRegUser for organisation data: it is null for every provider except
        /// Platform.
        /// </summary>
        public bool GetJSONRegOrg(out object regOrg)
        {
            regOrg = null;
            switch (CurrentSettings_v2.EDOProvider)
            {
                case ((int)EDOProvider.Platform):
                    regOrg = ((dynamic)Methods).GetRegOrgData();
                    return true;
                case ((int)EDOProvider.Contour):
                    return true;
                case ((int)EDOProvider.Bidmart):
                    return true;
            }
            return true;
        }

        #endregion
    }
}
