/*
 * Exchanges data between the local database and the Evotor cloud REST API, using RestSharp for
 * requests and Json.NET for the bodies. Each public entry point asks the user to confirm through
 * the exchange options and then fetches the store list. GetBasicData creates objects, employees
 * and goods from the cloud. ExportData posts the local goods to each store. ImportData pulls
 * closed sale and return documents for the chosen period into operation and payment tables.
 * GetDocuments loads shared binding sources and a running document number that RegisterDoc reads
 * and advances, so RegisterDoc depends on GetDocuments having run first for the same store.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using RestSharp;
using Newtonsoft.Json;
using System.Transactions;
using System.Net;
using LormeVan.DeviceManager.Exchanges.EvotorCloud;
using LormeVan.BusinesLogic;
using System.Linq;
using System.Security.Cryptography;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Keeps no connection between calls: each request builds its own RestClient and sends the API
    /// key from the exchange options as the Authorization header.
    /// </summary>
    public class ExchangeEvotorCloud : IDisposable
    {
        #region Private Properties
        /// <summary>
        /// The products and documents endpoints contain a {0} slot that string.Format fills with a
        /// store UUID; the stores and employees search endpoints take no argument.
        /// </summary>
        private const string ApiURLStores = "https://api.evotor.ru/api/v1/inventories/stores/search";
        private const string ApiUrlGoods = "https://api.evotor.ru/api/v1/inventories/stores/{0}/products";
        private const string ApiUrlDocuments = "https://api.evotor.ru/api/v1/inventories/stores/{0}/documents";
        private const string ApiUrlUsers = "https://api.evotor.ru/api/v1/inventories/employees/search";

        /// <summary>
        /// Supplies the API key, the import period, the configured object ID and the SetResponse
        /// channel used for both yes/no prompts and progress text.
        /// </summary>
        private readonly ExchangeOptions exchange;
        /// <summary>
        /// Only the second constructor sets this; GetDocuments and ExportGoods read its Goods,
        /// Partners, Objects and Users tables, so those paths need an instance built with a data
        /// set.
        /// </summary>
        private DataSet dsGlobalData;
        /// <summary>
        /// Property table, plus goods, partners and objects binding sources, filled by GetDocuments
        /// and read by RegisterDoc when it resolves goods.
        /// </summary>
        private DataTable dtProperties;
        private BindingSource bsGoods;
        private BindingSource bsPartners;
        private BindingSource bsObjects;
        /// <summary>
        /// Partner ID given to every imported document; GetDocuments overwrites it from the
        /// DefaultClient configuration record before use.
        /// </summary>
        private int defaultClient = 1;
        /// <summary>
        /// Document number for the next registered document; GetDocuments loads it per store and
        /// RegisterDoc raises it by one after each document it registers.
        /// </summary>
        private int MaxDocNumber = 0;
        private MethodsOperations methodsOperations = new MethodsOperations();

        private bool disposed = false;

        #endregion
        /// <summary>
        /// Enough for GetBasicData, since GetStores, GetUsers and GetGoods never touch the global
        /// data set.
        /// </summary>
        public ExchangeEvotorCloud(ExchangeOptions exchange)
        {
            this.exchange = exchange;
        }

        public ExchangeEvotorCloud(ExchangeOptions exchange, DataSet dsGlobalData)
        {
            this.exchange = exchange;
            this.dsGlobalData = dsGlobalData;
        }

        #region Public Methods
        /// <summary>
        /// Создание объектов и пользователей
        /// </summary>
        /// <returns></returns>
        public bool GetBasicData()
        {
            // Declining the prompt returns true, so the caller sees a no-op rather than an error.
            if (!exchange.SetResponse("Будет выполнено создание данных в базе на основании данных Эвотор Облако. Желаете продолжить?",
                EResultMessBox.YesNo))
                return true;

            // With isCreate set, GetStores adds one local object per store before the employees
            // are read.
            if (!GetStores(out List<Exchanges.EvotorCloud.EvotorCloudStores> stores, isCreate: true))
                return false;

            if (!GetUsers(out List<EvotorCloudUsers> users))
                return false;

            // Declining here still returns true and keeps the objects and users already created.
            if (!exchange.SetResponse("Желаете создать товары в баре из Эвотор Облако?",
                EResultMessBox.YesNo))
                return true;

            // GetGoods results are ignored, so a store whose products fail to load does not stop
            // the stores after it.
            foreach (var store in stores)
                GetGoods(store.UUID);

            ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнена первичная загрузка данных из Эвотор Облако.", ELogStatus.Success, true),
                ELogStatus.Success, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Экспорт товаров
        /// </summary>
        /// <returns></returns>
        public bool ExportData()
        {
            if (!exchange.SetResponse("Будет выполнен экспорт товаров в Эвотор Облако. Желаете продолжить?",
                EResultMessBox.YesNo))
                return true;

            // Without isCreate, GetStores only reads the list and creates nothing locally.
            if (!GetStores(out List<EvotorCloudStores> stores))
                return false;

            // An empty store list is reported as failure even though the request itself succeeded.
            if (stores == null || stores.Count == 0)
                return false;

            // Every store receives the full local goods list; ExportGoods logs its own failures
            // and the loop moves on to the next store.
            foreach (var store in stores)
            {
                if (!ExportGoods(store.UUID))
                {
                }              
            }

            ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнен экспорт данных в Эвотор Облако.", ELogStatus.Success, true),
                ELogStatus.Success, "TeltaRex Commerce");
            return true;
        }

        /// <summary>
        /// Импорт документов
        /// </summary>
        /// <returns></returns>
        public bool ImportData()
        {
            if (!exchange.SetResponse("Будет выполнен импорт документов из Эвотор Облако. Желаете продолжить?",
                EResultMessBox.YesNo))
                return true;

            // The store list is read without creating objects; documents are matched to existing
            // objects by store UUID.
            if (!GetStores(out List<EvotorCloudStores> stores))
                return false;

            if (stores == null || stores.Count == 0)
                return false;

            // All stores are imported inside one transaction scope, and Complete runs after the
            // loop whatever each store returned.
            using (TransactionScope scope = TransactionBuilder.CreateReadUncommitted())
            {
                foreach (var store in stores)
                {
                    if (!GetDocuments(store.UUID))
                    {
                    }
                }

                scope.Complete();
            }
            ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнен импорт документов от Эвотор Облако.", ELogStatus.Success, true),
                ELogStatus.Success, "TeltaRex Commerce");
            return true;
        }
        #endregion

        /// <summary>
        /// Fetches one store's closed documents for the period, turns SELL and RETURN documents
        /// into operation and payment rows, then bulk-inserts both tables; returns false on any
        /// request, parse or insert failure and also when nothing is left to import.
        /// </summary>
        private bool GetDocuments(string GUID)
        {
            try
            {
                var client = new RestClient(string.Format(ApiUrlDocuments, GUID));
                var request = new RestRequest();
                request.Method = Method.GET;
                request.AddHeader("Authorization", exchange.ApiKey);
                // The period is sent as whole days with a literal +0000 offset: PeriodStart
                // becomes its day at T00:00:00.000 and PeriodEnd its day at T23:59:59.999.
                request.AddParameter("gtCloseDate", exchange.PeriodStart.ToString("yyyy-MM-ddT00:00:00.000+0000"), ParameterType.QueryString);
                request.AddParameter("ltCloseDate", exchange.PeriodEnd.ToString("yyyy-MM-ddT23:59:59.999+0000"), ParameterType.QueryString);

                exchange.SetResponse("Состояние: Отправка запроса к сервису");
                IRestResponse response = client.Get(request);
                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    // HTTP 402 is logged as a store on an unconnected terminal and is not shown to
                    // the user, unlike other failing statuses.
                    if (response.StatusCode == HttpStatusCode.PaymentRequired)
                    {
                        AppLogs.MessageLog($"Возможно, объект с UUID: [{GUID}] на неподключенном терминале. Загрузка документов невозможна", ELogStatus.Error, false);
                        return false;
                    }
                    AppLogs.MessageLog("Не удалось получить информацию от https://api.evotor.ru/api/v1/inventories/stores/{0}/documents", ELogStatus.Error, true);
                    return false;
                }
                var documentsEvotor = JsonConvert.DeserializeObject<List<EvotorCloudDocuments>>(response.Content);
                if(documentsEvotor == null)
                {
                    AppLogs.MessageLog("Не удалось разобрать информацию от https://api.evotor.ru/api/v1/inventories/stores/{0}/documents", ELogStatus.Error, true);
                    return false;
                }
                // A store with no documents returns false, which ImportData treats the same as its
                // other results.
                if (documentsEvotor.Count == 0)
                {
                    AppLogs.MessageLog($"Для Объекта с UUID: [{GUID}] нет документов для импорта", ELogStatus.Success, true);
                    return false;
                }

                // The dictionaries are loaded only after documents arrive, and again for each
                // store because GetDocuments runs once per store.
                defaultClient = Convert.ToInt32(Configuration.GetRecord("DefaultClient"));
                dtProperties = Good_v2.GetAllProperties();
                Partner_v2.GetPartners(dsGlobalData);
                bsGoods = new BindingSource(dsGlobalData, "Goods");
                bsPartners = new BindingSource(dsGlobalData, "Partners");
                bsObjects = new BindingSource(dsGlobalData, "Objects");
                var bsUsers = new BindingSource(dsGlobalData, "Users");

                // Every document of this store is attributed to the default client partner.
                var partner = new Partner_v2() { ID = defaultClient };
                partner.Find(bsPartners, "");
                var obj = new Object_v2() { ID = exchange.ObjectID, bsDictionary = bsObjects };
                // Locating the object by the store UUID gives the object ID from which this
                // store's starting document number is read.
                obj.Find(GUID);
                MaxDocNumber = Operations.MaxDocNumber(obj.ID, 2);
                var user = new User_v2 { bsDictionary = bsUsers };
                DataTable dtOperations = null; //список операций для внесения в базу
                // Both tables start empty here, are filled row by row by RegisterDoc and are
                // written only after every document has been processed.
                methodsOperations.GetDataTableOperations(ref dtOperations);
                DataTable dtPayments = null; //список оплат для внесения в базу
                Payment_v2.PreparingTablePayments(out dtPayments);

                int i = 1;
                foreach (var document in documentsEvotor)
                {
                    // The same object and user instances are re-pointed for each document and
                    // shared through opData; RegisterDoc copies their IDs into rows before the
                    // next Find, so each row keeps its own document's values.
                    obj.Find(document.StoreUuid);
                    user.Find(document.CloseUserUuid, 0);
                    var opData = new OperationData()
                    {
                        MachineName = $"Терминал:{document.DeviceId}",
                        GUID = document.Uuid,
                        Partner = partner,
                        Object = obj,
                        Employee = user
                    };
                    // A false result, an unresolved good, abandons the whole store before anything
                    // has been written.
                    if (!RegisterDoc(document, opData, dtOperations, dtPayments))
                        return false;
                    exchange.SetResponse(string.Format("Состояние: получение документов {0} из {1}", i, documentsEvotor.Count));
                    i++;
                }

                // Zero rows means every document was skipped: another type, already imported, or a
                // position without a commodity UUID.
                if (dtOperations.Rows.Count == 0)
                {
                    AppLogs.MessageLog("Нет документов для импорта. Полученные документы ранее уже были импортированы.", ELogStatus.Success, true);
                    return false;
                }
                exchange.SetResponse("Состояние: импортирование операций в базу");
                // Operations are written before payments, and a failed operations insert leaves
                // the payments unwritten.
                if (!Operations.NewOperation(dtOperations))
                    return false;
                exchange.SetResponse("Состояние: импортирование оплат в базу");
                if (!Payment_v2.BulkPayments(dtPayments))
                    return false;

                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and ends this store's import with false.
                AppLogs.MessageLog(ex, nameof(GetDocuments), ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Получить транзакции из документа
        /// </summary>
        /// <param name="document">документ Эвотор Облако</param>
        /// <param name="opData"></param>
        /// <param name="dtOperations"></param>
        /// <param name="dtPayments"></param>
        /// <returns></returns>
        private bool RegisterDoc(EvotorCloudDocuments document, OperationData opData, DataTable dtOperations, DataTable dtPayments)
        {
            // Only SELL and RETURN documents are imported; any other type returns true, so it is
            // skipped without using up a document number.
            switch (document.Type)
            {
                case "SELL": // Нормальная продажа
                    opData.TypeOperation = (int)ECodeOperationType.Sale; //2; 
                    break;
                case "RETURN": //"Возврат продажи",
                    opData.TypeOperation = (int)ECodeOperationType.RefundClient; //34;
                    break;
                default:
                    return true;
            }

            // A document whose UUID already exists is skipped as success, which makes repeated
            // imports of the same period add nothing twice.
            if (Operations.GetExistDoc(document.Uuid))
                return true;

            // A position without a commodity UUID is looked for before any row is built, so none of
            // the document's payment rows is left behind without its operations.
            var missingId = document.Transactions.FirstOrDefault(t => t.Type == "REGISTER_POSITION" && string.IsNullOrWhiteSpace(t.CommodityUuid));
            if (missingId != null)
            {
                // The document is logged and skipped as success, and MaxDocNumber is not advanced
                // for it.
                AppLogs.MessageLog($"Документ №{document.Number} не был импортирован. Отсутствует идентификатор для товара [{missingId.CommodityName}] в Эвотор Облако.", ELogStatus.Error, false);
                return true;
            }

            // Running total passed by reference into AddRowTableOperations for every position row
            // of this document.
            decimal summ = 0;
            foreach (var transaction in document.Transactions)
            {
                // If CloseDate does not parse, closeDate stays DateTime.MinValue and is still
                // written into the rows.
                DateTime.TryParse(document.CloseDate, out DateTime closeDate);
                // Payment values must follow the column order of the table from
                // PreparingTablePayments; card and certificate sums are sent as empty strings.
                if (transaction.Type == "PAYMENT")
                {
                    dtPayments.Rows.Add(new object[]
                    {
                        opData.TypeOperation, //TypeOperation
                        opData.Object.DocPrefix,//DocPrefix
                        MaxDocNumber, //DocNumber
                        opData.Partner.ID, //Partner_ID
                        opData.Object.ID, //Object_ID
                        transaction.Sum,  //PayCashSumm
                        GetPayType(transaction.PaymentType), //PayTypeID
                        GetSign.SignPay(opData.TypeOperation), //Sign
                        closeDate, //valid_date
                        CurrentSettings_v2.ActiveUserID, //Create_user
                        System.DateTime.Now, //create_date
                        CurrentSettings_v2.ActiveUserID, //Update_user
                        string.Empty,//PayCardSumm
                        string.Empty,//PayCertSumm
                        opData.MachineName //MachineName
                    });
                }
                else if (transaction.Type == "REGISTER_POSITION")
                {
                    // The good is located by the cloud commodity UUID through the property table;
                    // failure returns false, which aborts the whole store in GetDocuments.
                    var good = new Good_v2 { bsDictionary = bsGoods };
                    if (!good.GetGoodByProperty(dtProperties, transaction.CommodityUuid))
                        return false;

                    // Loads the rest of the good's fields, such as GroupID and ID, before they are
                    // copied into the operation.
                    good.GetGood(dtProperties, false, false);
                    var operation = new Operation
                    {
                        Good = good,
                        GroupID = good.GroupID,
                        GoodID = good.ID,
                        PriceOut = transaction.Price,
                        Quantity = transaction.Quantity
                    };

                    // A position carries at most one mark, so the list gets a single entry.
                    if (!string.IsNullOrWhiteSpace(transaction.Mark))
                    {
                        operation.Marks = new List<ItemMark>();
                        operation.Marks.Add(new ItemMark() { Value = transaction.Mark });
                    }

                    // Adds the position row under the current document number; the sign comes from
                    // SignDoc for the operation type and the good's TypeID.
                    methodsOperations.AddRowTableOperations(dtOperations, ref summ, operation, MaxDocNumber, opData.TypeOperation, opData.Object.ID,
                        operation.Quantity, opData.Object.DocPrefix, opData.Partner.ID, closeDate, operation.Good.ID,
                        GetSign.SignDoc(opData.TypeOperation, 0, operation.TypeID), 0, opData.Employee.ID, "Импортировано из Эвотор Облако",
                        opData, true, 1);
                }
            }
            // Runs only once the whole document is registered, so imported documents get
            // consecutive numbers. With a start of 100, the first imported document takes 100; a
            // skipped one takes none, so the next takes 101.
            MaxDocNumber++;
            return true;
        }

        /// <summary>
        /// Получить товары
        /// </summary>
        /// <param name="GUID">идентификатор магазина</param>
        /// <returns></returns>
        private bool GetGoods(string GUID)
        {
            try
            {
                string uri = string.Format(ApiUrlGoods, GUID);
                var client = new RestClient(uri);
                var request = new RestRequest
                {
                    Method = Method.GET
                };
                request.AddHeader("Authorization", exchange.ApiKey);

                exchange.SetResponse("Состояние: Отправка запроса к сервису");
                IRestResponse response = client.Get(request);
                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    // HTTP 402 is treated as in GetDocuments: logged as an unconnected terminal
                    // and not shown to the user.
                    if (response.StatusCode == HttpStatusCode.PaymentRequired)
                    {
                        AppLogs.MessageLog("Возможно, объект с UUID: [" + GUID + "] на неподключенном терминале. Загрузка товаров невозможна", ELogStatus.Error, false);
                        return false;
                    }
                    AppLogs.MessageLog("Не удалось получить информацию от " + uri, ELogStatus.Error, true);
                    return false;
                }

                var cloudGoods = JsonConvert.DeserializeObject<List<EvotorCloudGoods>>(response.Content);
                // An empty product list counts as an error, unlike an empty store list in
                // GetStores.
                if (cloudGoods == null || cloudGoods.Count == 0)
                {
                    AppLogs.MessageLog("Получен пустой список товаров для объекта с UUID: [" + GUID + "]", ELogStatus.Error, true);
                    return false;
                }
                int i = 0;
                foreach (var item in cloudGoods)
                {
                    // Names are trimmed, a missing unit falls back to a default unit name, missing
                    // prices become 0, and only the first barcode is kept.
                    var good = new Good_v2()
                    {
                        Code = item.Code,
                        DisplayName = item.Name.Trim(),
                        PrintName = item.Name.Trim(),
                        MeasureMain = item.MeasureName ?? "шт",
                        MeasureAdv = item.MeasureName ?? "шт",
                        Description = item.Description,
                        GroupID = 1,
                        PriceIn = item.CostPrice.GetValueOrDefault(),
                        PriceOut = item.Price.GetValueOrDefault(),
                        Barcode = item.Barcodes != null && item.Barcodes.Count > 0 ? item.Barcodes[0].ToString() : string.Empty,
                        VatGroupID = GetVatGroup(item.Tax),
                        GoodProperty = new GoodProperty() { GoodType = GetGoodType(item.Type), GUID = item.UUID }
                    };

                    // Goods that AddGood rejects are skipped, so the progress counter counts only
                    // added goods and can end below the total.
                    if (good.AddGood(true) == null)
                        continue;
                    i++;
                    exchange.SetResponse(string.Format("Состояние: импотирование товара {0} из {1} в базу", i, cloudGoods.Count));
                }
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and end the load for this store with false.
                AppLogs.MessageLog(ex, "Метод [GetGoods]", ELogStatus.Success, false, true);
                return false;
            }
        }

        /// <summary>
        /// Получить пользователей
        /// </summary>
        /// <param name="users"></param>
        /// <returns></returns>
        private bool GetUsers(out List<EvotorCloudUsers> users)
        {
            users = null;
            try
            {
                var client = new RestClient(ApiUrlUsers);
                var request = new RestRequest();
                request.Method = Method.GET;
                request.AddHeader("Authorization", exchange.ApiKey);

                exchange.SetResponse("Состояние: Отправка данных к сервису");
                IRestResponse response = client.Get(request);
                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog("Не удалось получить информацию от https://api.evotor.ru/api/v1/inventories/employees/search", ELogStatus.Error, true);
                    return false;
                }

                users = JsonConvert.DeserializeObject<List<EvotorCloudUsers>>(response.Content);
                if (users == null)
                {
                    AppLogs.MessageLog("Не удалось получить информацию от https://api.evotor.ru/api/v1/inventories/employees/search", ELogStatus.Error, true);
                    return false;
                }

                foreach (var user in users)
                {
                    var user1 = new User_v2()
                    {
                        DisplayName = $"{user.Name} {user.PatronymicName} {user.LastName}".Trim(),
                        PrintName = $"{user.Name} {user.PatronymicName} {user.LastName}".Trim(),
                        Code = user.Uuid,
                        Phone = user.Phone.HasValue ? user.Phone.Value.ToString() : null,
                        RoleID = 4,
                        Password = CreatePassword(),
                    };
                    if (user1.AddUser() == null)
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetUsers]", ELogStatus.Success, false, true);
                return false;
            }
        }

        /// <summary>
        /// Twelve random bytes give sixteen Base64 characters with no padding, because 12 is a
        /// multiple of 3.
        /// </summary>
        private static string CreatePassword()
        {
            var bytes = new byte[12];
            using (var rng = new RNGCryptoServiceProvider())
                rng.GetBytes(bytes);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Получить все магазины
        /// </summary>
        /// <param name="stores">список магазинов</param>
        /// <returns></returns>
        private bool GetStores(out List<EvotorCloudStores> stores, bool isCreate = false)
        {
            stores = null;
            try
            {
                var client = new RestClient(ApiURLStores);
                var request = new RestRequest();
                request.Method = Method.GET;
                request.AddHeader("Authorization", exchange.ApiKey);

                exchange.SetResponse("Состояние: Отправка данных к сервису");
                IRestResponse response = client.Get(request);
                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    AppLogs.MessageLog("Не удалось получить информацию от https://api.evotor.ru/api/v1/inventories/stores/search", ELogStatus.Error, true);
                    return false;
                }

                stores = JsonConvert.DeserializeObject<List<EvotorCloudStores>>(response.Content);
                if (stores == null)
                {
                    AppLogs.MessageLog("Не удалось получить информацию от https://api.evotor.ru/api/v1/inventories/stores/search", ELogStatus.Error, true);
                    return false;
                }

                // A read-only call returns the list as is, including an empty one.
                if (!isCreate)
                    return true;
                foreach (var store in stores)
                {
                    var obj = new Object_v2
                    {
                        DisplayName = store.Name,
                        PrintName = store.Name,
                        Code = store.UUID,
                        Address = store.Address,
                        Note = store.Code,
                    };
                    // The first object AddObject rejects stops the loop with false; objects added
                    // before it remain.
                    if (obj.AddObject() == null)
                        return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetStores]", ELogStatus.Success, false, true);
                return false;
            }
        }

        /// <summary>
        /// Экспорт товаров
        /// </summary>
        /// <returns></returns>
        private bool ExportGoods(string GUID)
        {
            try
            {
                // A local binding source over the Goods table, separate from the bsGoods field
                // that GetDocuments fills.
                var bsGoods = new BindingSource();
                bsGoods.DataSource = dsGlobalData.Tables["Goods"];
                if (bsGoods.Count == 0)
                    return true;
                int i = 0;
                var goodsToSend = new List<EvotorCloudGoods>();
                foreach (DataRowView row in bsGoods)
                {
                    // Each row is reloaded as a full Good_v2 so its property, VAT group and prices
                    // are available for mapping.
                    var good = new Good_v2 { bsDictionary = bsGoods, ID = (int)row["ID"] };
                    good.FindDictionary(false);
                    good.GetGood(null, false, false);
                    var goods = new EvotorCloudGoods
                    {
                        Code = good.Code,
                        Name = good.DisplayName,
                        MeasureName = good.MeasureMain,
                        Description = good.Description,
                        CostPrice = good.PriceIn,
                        Price = good.PriceOut,
                        Barcodes = new string[] { good.Barcode },
                        Tax = GetVatGroup(good.VatGroupID),
                        Type = GetGoodTypeEvotor(good.GoodProperty.GoodType),

                    };

                    //Если пустой, то это товар добавляется, если передано имеющее свойство, то это товар обновляется
                    if(string.IsNullOrWhiteSpace(good.GoodProperty.GUID))
                    {
                        good.GoodProperty.GUID = goods.UUID;
                        good.UpdateGood(false);
                    }
                    else
                    {
                        // A good that already has a cloud UUID is sent with it.
                        goods.UUID = good.GoodProperty.GUID; 
                    }

                    goodsToSend.Add(goods);
                    i++;
                    exchange.SetResponse(String.Format("Состояние: подготовка товаров {0} из {1} для экспорта", i, bsGoods.Count));
                }

                string json = JsonConvert.SerializeObject(goodsToSend);
                var client = new RestClient(string.Format(ApiUrlGoods, GUID));
                var request = new RestRequest();
                request.Method = Method.POST;
                request.AddHeader("Authorization", exchange.ApiKey);
                request.AddHeader("Content-Type", "application/json");
                // The serialized list goes as the raw JSON request body.
                request.AddParameter("application/json", json, ParameterType.RequestBody);

                exchange.SetResponse("Состояние: Отправка данных к сервису");
                IRestResponse response = client.Post(request);
                if (response == null || response.StatusCode != HttpStatusCode.OK)
                {
                    // HTTP 402 is handled as on import: logged as an unconnected terminal and not
                    // shown to the user.
                    if (response.StatusCode == HttpStatusCode.PaymentRequired)
                    {
                        AppLogs.MessageLog("Возможно, объект с UUID: [" + GUID + "] на неподключенном терминале. Выгрузка товаров на терминал невозможна", ELogStatus.Error, false);
                        return false;
                    }
                    AppLogs.MessageLog("Не удалось получить информацию от https://api.evotor.ru/api/v1/inventories/stores/{0}/products", ELogStatus.Error, true);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Возникла проблема при экспорте товаров. Обратитесь к специалисту.", ELogStatus.Success, false, true);
                return false;
            }
        }
        /// <summary>
        /// Преобразует тип оплаты
        /// </summary>
        /// <param name="payType"></param>
        /// <returns></returns>
        private int GetPayType(string payType)
        {
            switch (payType)
            {
                case "CASH": // Наличные
                    return (int)ECodeTypePay.Cash;
                default:
                    return (int)ECodeTypePay.Cash;
            }
        }

        /// <summary>
        /// Преобразует категорию товара Эвотор Облако в категорию товара TeltaRex
        /// </summary>
        /// <param name="goodType"></param>
        /// <returns></returns>
        private string GetGoodType(string goodType)
        {
            // Maps the cloud product type to the numeric text of an EGoodSubType value; NORMAL and
            // unknown types map to an empty string.
            return goodType switch
            {
                "NORMAL" => string.Empty,
                "ALCOHOL_MARKED" => EGoodSubType.ALK_PIECED.ToString("d"),
                "TOBACCO_MARKED" => EGoodSubType.TOBACCO.ToString("d"),
                "SHOES_MARKED" => EGoodSubType.FOOTWEAR.ToString("d"),
                _ => string.Empty,
            };
        }
        /// <summary>
        /// Maps a stored good-type code back to a cloud product type name; an empty string and any
        /// unlisted code map to NORMAL.
        /// </summary>
        private string GetGoodTypeEvotor(string goodType)
        {
            return goodType switch
            {
                "" => "NORMAL",
                "1" => "ALCOHOL_MARKED",
                "5" => "TOBACCO_MARKED",
                "1520" => "SHOES_MARKED",
                _ => "NORMAL",
            };
        }

        /// <summary>
        /// Преобразует код группы товара Эвотор Облако в код группы TeltaRex
        /// </summary>
        /// <param name="vatGroupCode"></param>
        /// <returns></returns>
        private int GetVatGroup(string vatGroupCode)
        {
            // Both the 20 percent rate and its VAT_20_120 form map to Vat18, both 10 percent forms
            // map to Vat10, and unknown codes fall back to VatNo.
            switch (vatGroupCode)
            {
                case "VAT_20":
                case "VAT_20_120":
                    return (int)EVatGroupCode.Vat18; //ставка НДС 20 %
                case "VAT_10":
                case "VAT_10_110":
                    return (int)EVatGroupCode.Vat10; //ставка НДС 10 %
                case "VAT_0":
                    return (int)EVatGroupCode.Vat0; //ставка НДС 0 %
                case "NO_VAT":
                    return (int)EVatGroupCode.VatNo;
                default:
                    return (int)EVatGroupCode.VatNo;
            }
        }
        /// <summary>
        /// Reverse mapping for export, so a good imported as VAT_20_120 is stored as Vat18 and
        /// exported as VAT_20; unknown groups are sent as NO_VAT.
        /// </summary>
        private string GetVatGroup(int vatGroupCode)
        {
            switch (vatGroupCode)
            {
                case (int)EVatGroupCode.Vat18:
                    return "VAT_20"; //ставка НДС 20 %
                case (int)EVatGroupCode.Vat10:
                    return "VAT_10"; //ставка НДС 10 %
                case (int)EVatGroupCode.Vat0:
                    return "VAT_0"; //ставка НДС 0 %
                case (int)EVatGroupCode.VatNo:
                    return "NO_VAT";
                case (int)EVatGroupCode.Vat18_118:
                    return "VAT_20_120";
                case (int)EVatGroupCode.Vat10_110:
                    return "VAT_10_110";
                default:
                    return "NO_VAT";
            }
        }

        #region IDisposable
        /// <summary>
        /// The disposed flag makes repeated calls harmless, and SuppressFinalize keeps the
        /// finalizer from running after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            if (disposing)
            {
                // Освобождаем управляемые ресурсы
            }
            // освобождаем неуправляемые объекты
            disposed = true;
        }

        /// <summary>
        /// Runs only when Dispose was never called, and passes false so managed members are not
        /// touched during finalization.
        /// </summary>
        ~ExchangeEvotorCloud()
        {
            Dispose(false);
        }
        #endregion
    }
}
