/*
 * Moves goods out to a barcode-scanning device service through late-bound COM objects, and brings
 * scanned documents back in as operations. ExportData and ImportData are the two entry points:
 * each asks the user to confirm, loads the storage connector, selects the application at the
 * exchange URL, and then either uploads one product per good or attribute variant, or reads
 * document lines into an operations table. The connector object is cached on the instance, so
 * later calls reuse it. Import keeps lookup tables in fields so RegisterDoc can use them for every
 * document.
 */
using LormeVan.BusinesLogic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Needs the DataSet constructor for both ExportData and ImportData, which read the Goods,
    /// Partners, Objects and Users tables from dsGlobalData.
    /// </summary>
    public class ExchangeMobileSMARTS : IDisposable
    {
        /// <summary>
        /// COM type resolved from its ProgID; together with connector it marks the connector as
        /// already loaded.
        /// </summary>
        private Type storageConnector;
        /// <summary>
        /// Late-bound connector instance that every device call (select app, upload, get and remove
        /// documents) goes through.
        /// </summary>
        private dynamic connector;
        /// <summary>
        /// Cached COM types for product collections, products and packings; each factory method
        /// resolves its type once but creates a fresh instance on every call.
        /// </summary>
        private Type productCollection;
        private Type productLib;
        private Type packingLib;

        MethodsOperations methodsOperations = new MethodsOperations();

        /// <summary>
        /// Supplies the URL, display name, partner and object IDs, and the SetResponse prompt used
        /// by both directions.
        /// </summary>
        private readonly ExchangeOptions exchange;
        private int defaultClient = 1;
        private DataSet dsGlobalData;
        private DataTable dtProperties;
        private BindingSource bsGoods;
        private BindingSource bsPartners;
        private BindingSource bsObjects;
        /// <summary>
        /// Document number base for import, read once per ImportData and increased by one after
        /// each non-empty document.
        /// </summary>
        private int MaxDocNumber = 0;
        /// <summary>
        /// Attribute list kept for RegisterDoc, where it overrides line prices by attribute ID.
        /// </summary>
        private List<GoodAttribute_v3> tempAttributes;

        /// <summary>
        /// Leaves dsGlobalData null, so ExportData and ImportData cannot read their tables on an
        /// instance built this way.
        /// </summary>
        public ExchangeMobileSMARTS(ExchangeOptions exchange)
        {
            this.exchange = exchange;
        }

        public ExchangeMobileSMARTS(ExchangeOptions exchange, DataSet dsGlobalData)
        {
            this.exchange = exchange;
            this.dsGlobalData = dsGlobalData;
        }

        /// <summary>
        /// Returns true at once when both the type and the instance already exist. Otherwise it
        /// resolves the ProgID without throwing, creates the instance, and logs and returns false
        /// at whichever step yields null.
        /// </summary>
        private bool LoadStorageConnector()
        {
            try
            {
                if (storageConnector != null && connector != null)
                {
                    return true;
                }

                // Passing false makes a missing registration return null instead of throwing, so
                // the null check below handles it.
                storageConnector = Type.GetTypeFromProgID("Cleverence.Warehouse.StorageConnector", false);
                if (storageConnector == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера MobileSMARTS.", ELogStatus.Error, true);
                    return false;
                }

                connector = Activator.CreateInstance(storageConnector);
                if (connector == null)
                {
                    AppLogs.MessageLog("MobileSMARTS. Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return false;
            }
        }

        /// <summary>
        /// Same resolve-once, create-each-time pattern as Product and Packing; returns null after
        /// logging if the type or instance is missing.
        /// </summary>
        private object ProductCollection()
        {
            try
            {
                if (productCollection == null)
                    productCollection = Type.GetTypeFromProgID("Cleverence.Warehouse.ProductCollection", false);

                if (productCollection == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера MobileSMARTS.", ELogStatus.Error, true);
                    return null;
                }

                object product = Activator.CreateInstance(productCollection);
                if (product == null)
                {
                    AppLogs.MessageLog("MobileSMARTS. Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return null;
                }

                return product;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return null;
            }
        }

        private object Product()
        {
            try
            {
                if (productLib == null)
                    productLib = Type.GetTypeFromProgID("Cleverence.Warehouse.Product", false);

                if (productLib == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера MobileSMARTS.", ELogStatus.Error, true);
                    return null;
                }

                object product = Activator.CreateInstance(productLib);
                if (product == null)
                {
                    AppLogs.MessageLog("MobileSMARTS. Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return null;
                }

                return product;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return null;
            }
        }

        private object Packing()
        {
            try
            {
                if (packingLib == null)
                    packingLib = Type.GetTypeFromProgID("Cleverence.Warehouse.Packing", false);

                if (packingLib == null)
                {
                    AppLogs.MessageLog("Не найдена компонента драйвера MobileSMARTS.", ELogStatus.Error, true);
                    return null;
                }

                object product = Activator.CreateInstance(packingLib);
                if (product == null)
                {
                    AppLogs.MessageLog("MobileSMARTS. Не удается создать объект компоненты.", ELogStatus.Error, true);
                    return null;
                }

                return product;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Не предвиденная ошибка. Не удается создать объект компоненты.", ELogStatus.Error, true, true);
                return null;
            }
        }

        /// <summary>
        /// Only the storage connector is loaded up front; products, collections and packings are
        /// created on demand.
        /// </summary>
        private bool LoadLibrary()
        {
            if (!LoadStorageConnector())
                return false;

            return true;
        }

        /// <summary>
        /// Selects the target application by exchange.Url on the already loaded connector; any COM
        /// failure is shown briefly to the user and logged in detail without a message box.
        /// </summary>
        private bool Connection()
        {
            try
            {
                connector.SelectCurrentApp(exchange.Url);
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog("Не удалось установить соединение. Подробности в логе.", ELogStatus.Error, true);
                AppLogs.MessageLog(ex, "Метод [ExchangeMobileSMARTS.Connection]", ELogStatus.Error, false, false);
                return false;
            }
        }

        private void BeginUpload()
        {
            // Called before any product is built; ExportData finishes the sequence with
            // UploadProducts and then EndUploadProducts.
            connector.BeginUploadProducts(true, true, true);
        }

        public bool ExportData()
        {
            try
            {
                // A declined prompt returns true, so the caller treats cancellation as success
                // rather than an error.
                if (!exchange.SetResponse($"Будет выполнен экспорт товаров в [{exchange.Name}]. Желаете продолжить?", 1))
                    return true;

                if (!LoadLibrary())
                    return false;

                if (!Connection())
                    return false;

                BeginUpload();

                dynamic goods = ProductCollection();

                // A local binding source over the Goods table; the field of the same name is only
                // set during import.
                BindingSource bsGoods = new BindingSource();
                bsGoods.DataSource = dsGlobalData.Tables["Goods"];
                if (bsGoods.Count == 0)
                    return true;

                if (!GoodAttribute_v3.GetAll())
                    return false;
                // GetAll fills TeltaRexData.Attributes; a false result aborts the export before
                // any product is built.
                List<GoodAttribute_v3> attributes = TeltaRexData.Attributes;

                // Counter that makes packing IDs differ between goods; it advances once per
                // product added.
                int tempId = 1;
                foreach (DataRowView row in bsGoods)
                {
                    var good = new Good_v2
                    {
                        bsDictionary = bsGoods,
                        ID = (int)row["ID"]
                    };
                    good.FindDictionary();
                    good.GetGood();

                    // Example: measure "pcs" with tempId 3 gives "pcs_3". It is computed once per
                    // row, so every attribute variant of one good shares this packing ID; with
                    // tempId 1 and three attributes, all use "pcs_1" and tempId ends at 4.
                    var packId = $"{good.MeasureMain}_{tempId}";
                    var quantity = Convert.ToDouble(row["Quantity"]);
                    var goodId = good.ID.ToString();
                    // The base name is kept so each variant's name is base plus its own attribute
                    // value, rather than adding to the previous variant's suffix.
                    var name = good.DisplayName;
                    // Type 2 goods are exported only as their attribute variants; when such a good
                    // has no attributes, nothing is added for it.
                    if (good.TypeID == 2)
                    {
                        var goodAttributes = attributes.Where(a => a.GoodID == good.ID).ToList();
                        if (goodAttributes != null && goodAttributes.Count > 0)
                        {
                            foreach (var attribute in goodAttributes)
                            {
                                // The variant ID has the form "goodID_attributeID", for example
                                // "15_7"; RegisterDoc reads the part after the underscore back as
                                // the attribute ID.
                                goodId = $"{good.ID}_{attribute.ID}";
                                // The same Good_v2 object is changed for each variant, so barcode,
                                // price and quantity come from the current attribute when
                                // AddProduct reads them.
                                good.DisplayName = $"{name} {attribute.Value}";
                                good.Barcode = attribute.Barcode;
                                good.PriceOut = attribute.PriceOut;
                                quantity = Convert.ToDouble(attribute.Quantity);

                                AddProduct(packId, goodId, good, quantity, out var product);
                                goods.Add(product);
                                tempId++;
                            }
                        }
                    }
                    else
                    {
                        AddProduct(packId, goodId, good, quantity, out var product);
                        goods.Add(product);
                        tempId++;
                    }
                }

                // All products go up in one call, followed by EndUploadProducts to close the
                // upload opened by BeginUpload.
                connector.UploadProducts(goods);
                connector.EndUploadProducts();

                ApplicationLog.AddRecord(AppLogs.MessageLog($"Выполнен экспорт данных в [{exchange.Name}].", ELogStatus.Success, true), ELogStatus.Success, "TeltaRex Commerce");
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ExchangeMobileSMARTS.ExportData]", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// <summary>
        /// Builds one packing of one unit carrying price and stock quantity as named fields, then a
        /// product that uses that packing as its base; the packing ID must match BasePackingId.
        /// </summary>
        private void AddProduct(string packId, string goodId, Good_v2 good, double quantity, out dynamic product)
        {
            dynamic packing = Packing();
            packing.Id = packId;
            packing.Name = good.MeasureMain;
            packing.Barcode = good.Barcode;
            packing.UnitsQuantity = 1d;
            packing.SetField("Цена", good.PriceOut);
            packing.SetField("КоличествоНаСкладе", quantity);

            product = Product();
            product.Id = goodId;
            product.Marking = good.Code;
            product.Name = good.DisplayName;
            product.UnitId = good.MeasureMain;
            product.Barcode = good.Barcode;
            product.BasePackingId = packId;
            product.Packings.Add(packing);
        }

        public bool ImportData()
        {
            try
            {
                // A partner is required because every imported operation is written against
                // exchange.PartnerID.
                if (exchange.PartnerID == 0)
                {
                    AppLogs.MessageLog("Не указан партнёр для импортирования операции.", ELogStatus.Error, true);
                    return false;
                }

                if (!GoodAttribute_v3.GetAll())
                    return false;
                // Loaded before the prompt so RegisterDoc can look up attribute prices by ID.
                tempAttributes = TeltaRexData.Attributes;

                if (!exchange.SetResponse($"Будет выполнен импорт документов из {exchange.Name}. Желаете продолжить?", 1))
                    return true;

                if (!LoadLibrary())
                    return false;

                if (!Connection())
                    return false;

                // IDs of documents read from the device; they are removed there only after the
                // operations are saved.
                List<string> processedIDs = new List<string>();
                dynamic documents = connector.GetDocuments("СборШК", true);
                if (documents == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {exchange.Name}", ELogStatus.Error, true);
                    return false;
                }

                if (documents.Count == 0)
                {
                    AppLogs.MessageLog("Нет документов для импорта", ELogStatus.Success, true);
                    // An empty result returns false, just like a failure, although the message is
                    // logged as a success status.
                    return false;
                }

                // Uses operation type 19 for the object; RegisterDoc numbers documents from this
                // value.
                MaxDocNumber = Operations.MaxDocNumber(exchange.ObjectID, 19);
                dtProperties = Good_v2.GetAllProperties();

                Partner_v2.GetPartners(dsGlobalData);
                bsGoods = new BindingSource(dsGlobalData, "Goods");
                bsPartners = new BindingSource(dsGlobalData, "Partners");
                bsObjects = new BindingSource(dsGlobalData, "Objects");
                BindingSource bsEmployees = new BindingSource(dsGlobalData, "Users");

                var partner = new Partner_v2 { ID = exchange.PartnerID };
                // The partner, object and employee are looked up once and shared by every
                // document's OperationData.
                partner.Find(bsPartners, "");

                var objects = new Object_v2 { ID = exchange.ObjectID, bsDictionary = bsObjects };
                objects.Find(string.Empty, exchange.ObjectID);

                var employee = new User_v2 { ID = CurrentSettings_v2.ActiveUserID, bsDictionary = bsEmployees };
                employee.Find(string.Empty, CurrentSettings_v2.ActiveUserID);

                DataTable dtOperations = null;
                // Filled by ref with an empty operations table; RegisterDoc appends one row per
                // document line.
                methodsOperations.GetDataTableOperations(ref dtOperations);
                DataTable dtPayments = null;
                Payment_v2.PreparingTablePayments(out dtPayments);

                int errGood = 0;

                // A false result from RegisterDoc stops the whole import before anything is saved
                // or removed.
                foreach (var document in documents)
                {
                    var opData = new OperationData
                    {
                        TypeOperation = 19,
                        Partner = partner,
                        Object = objects,
                        Employee = employee
                    };

                    if (!RegisterDoc(document, opData, dtOperations, ref errGood))
                        return false;

                    // Every document read is recorded here, including ones with no lines, so all
                    // of them are removed after a successful save.
                    processedIDs.Add(document.Id);
                }

                // Unrecognised barcodes do not stop the import; their lines are still added, and
                // only this summary message is logged.
                if (errGood > 0)
                    ApplicationLog.AddRecord(AppLogs.MessageLog("Есть нераспознанные товары, обратитесь к специалисту для анализа ситуации", ELogStatus.Success, true), ELogStatus.Success, "TeltaRex Commerce");

                if (dtOperations.Rows.Count == 0)
                {
                    AppLogs.MessageLog("Нет документов для импорта. Полученные документы ранее уже были импортированы.", ELogStatus.Success, true);
                    return false;
                }

                exchange.SetResponse("Состояние: импортирование операций в базу");
                // If saving fails, the method returns before RemoveDocument, so the documents stay
                // on the device for a later import.
                if (!Operations.NewOperation(dtOperations))
                    return false;

                exchange.SetResponse("Состояние: Очистка обработанных документов");
                foreach (string id in processedIDs)
                {
                    connector.RemoveDocument(id);
                }

                ApplicationLog.AddRecord(AppLogs.MessageLog($"Выполнен импорт документов от {exchange.Name}.", ELogStatus.Success, true), ELogStatus.Success, "TeltaRex Commerce");
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Метод [ExchangeMobileSMARTS.ImportData]", ELogStatus.Error, false, false);
                return false;
            }
        }

        /// <summary>
        /// Turns each line of one device document into an operations row. All rows share the
        /// current MaxDocNumber and one timestamp, and the number is increased once afterward. A
        /// document with no lines returns early and uses no number.
        /// </summary>
        private bool RegisterDoc(dynamic document, OperationData opData, DataTable dtOperations, ref int errGood)
        {
            // Starts at zero for each document and is passed by ref to AddRowTableOperations.
            decimal tempId = 0;
            DateTime date = DateTime.Now;

            if (document.CurrentItems.Count == 0)
                return true;

            foreach (var post in document.CurrentItems)
            {
                var good = new Good_v2() { bsDictionary = bsGoods };
                // Without a product, the good is looked up by the value of the field named ОснШК.
                // A line with no fields is skipped, and a failed lookup is counted in errGood but
                // still produces a row.
                if (post.Product == null)
                {
                    if (post.Fields == null)
                        continue;

                    foreach (var field in post.Fields)
                    {
                        if (field.FieldName == "ОснШК")
                        {
                            var barcode = field.Value;
                            if (barcode != null)
                            {
                                if (!good.GetFind(barcode, dtProperties))
                                {
                                    AppLogs.MessageLog($"Товар не распознан [ШК: {barcode}]", ELogStatus.Error, false);
                                    errGood++;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A product with a blank marking also falls back to the barcode field;
                    // otherwise the good is looked up by marking, and that lookup's result is not
                    // counted in errGood.
                    if (string.IsNullOrWhiteSpace(post.Product.Marking))
                    {
                        if (post.Fields == null)
                            continue;

                        foreach (var field in post.Fields)
                        {
                            if (field.FieldName == "ОснШК")
                            {
                                var barcode = field.Value;
                                if (barcode != null)
                                {
                                    if (!good.GetFind(barcode, dtProperties))
                                    {
                                        AppLogs.MessageLog($"Товар не распознан [ШК: {barcode}]", ELogStatus.Error, false);
                                        errGood++;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        good.GetFind(post.Product.Marking, dtProperties);
                    }
                }
                string goodId = post.Product != null ? (string)post.Product.Id : string.Empty;
                // Example: product ID "15_7" gives attribute 7; "15", or a line with no product,
                // gives 0. Only the second underscore-separated part is read.
                int attributeId = goodId.Split('_').Length > 1 ? Convert.ToInt32(goodId.Split('_')[1]) : 0;

                var operation = new Operation
                {
                    Good = good,
                    AttributeID = attributeId,
                    GroupID = good.GroupID,
                    GoodID = good.ID,
                    PriceIn = good.PriceIn,
                    PriceOut = good.PriceOut,
                    PriceOutNotEdit = good.PriceOut,
                    Quantity = Convert.ToDecimal(post.CurrentQuantity)
                };

                // Attribute prices replace the good's prices only when that attribute exists and
                // its price is nonzero. Example: good PriceOut 100 with attribute PriceOut 120
                // gives 120; attribute PriceOut 0 keeps 100. PriceOutNotEdit follows the final
                // PriceOut.
                if (tempAttributes != null && tempAttributes.Count > 0)
                {
                    var attribute = tempAttributes.FirstOrDefault(a => a.ID == attributeId);
                    operation.PriceOut = attribute != null && attribute.PriceOut != 0 ? attribute.PriceOut : operation.PriceOut;
                    operation.PriceOutNotEdit = operation.PriceOut;
                    operation.PriceIn = attribute != null && attribute.PriceIn != 0 ? attribute.PriceIn : operation.PriceIn;
                }

                methodsOperations.AddRowTableOperations(
                    dtOperations,
                    ref tempId,
                    operation,
                    MaxDocNumber,
                    opData.TypeOperation,
                    opData.Object.ID,
                    operation.Quantity,
                    opData.Object.DocPrefix,
                    opData.Partner.ID,
                    date,
                    operation.Good.ID,
                    GetSign.SignDoc(opData.TypeOperation, 0, operation.TypeID),
                    0,
                    opData.Employee.ID,
                    $"Импортировано из {exchange.Name}",
                    opData, true, 1
                );
            }

            // Advances once per document, so the next document gets the next number.
            MaxDocNumber++;
            return true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing; there are no managed resources to
        /// release in the disposing branch.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
                disposed = true;
            }
        }

        /// <summary>
        /// The finalizer runs only the unmanaged path, which is skipped after Dispose because
        /// SuppressFinalize is called.
        /// </summary>
        ~ExchangeMobileSMARTS()
        {
            Dispose(false);
        }

        private bool disposed = false;
    }
}
