/*
 * Keeps a local goods and sales database in step with a WooCommerce site through its REST API.
 * Import fetches every order still in "processing", finds or creates a partner for each customer,
 * and turns each order's line items into sale operation rows. Those rows can be shown for preview
 * before they are saved, and the saved orders are then marked "completed" on the site. Export
 * creates site categories for the chosen goods groups and adds or updates a product for each base
 * good, uploading its picture through the WordPress media endpoint. The menu_order field links the
 * two sides: export stores local group and good IDs in it, and import reads a product's menu_order
 * to find the matching local good.
 */
using LormeVan.BusinesLogic;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using WooCommerceNET;
using WooCommerceNET.WooCommerce.v3;
using Order = WooCommerceNET.WooCommerce.v3.Order;

namespace LormeVan.DeviceManager
{
    internal class WooCommerceExchange : IDisposable
    {
        /// <summary>
        /// Used only to get the empty operations DataTable that RegisterDoc fills and
        /// Operations.NewOperation saves.
        /// </summary>
        MethodsOperations methodsOperations = new MethodsOperations();
        /// <summary>
        /// Holds one entry for each order registered in the current import. The preview dialog
        /// edits these entries, and the non-preview path uses them to choose which orders to mark
        /// completed.
        /// </summary>
        private List<PreviewImportDoc> previewImportDoc;
        /// <summary>
        /// Running document number shared by ImportData and RegisterDoc. It is seeded once per
        /// import, and RegisterDoc raises it by one after each order that has line items.
        /// </summary>
        int MaxDocNumber;
        #region Init

        RestAPI rest;
        /// <summary>
        /// Set by ImportData and read by RegisterDoc, so RegisterDoc only works after ImportData
        /// has created the client. ExportData uses its own local client and leaves this field
        /// unchanged.
        /// </summary>
        WCObject wc;
        ExchangeOptions exchange;
        string urlSite = string.Empty;
        public WooCommerceExchange(ExchangeOptions exchange)
        {
            this.exchange = exchange;
            // Base address of the WooCommerce v3 REST API, built from the site URL in the exchange
            // options.
            urlSite = exchange.Url + "/wp-json/wc/v3/";
        }
        public async Task<bool> ImportData()
        {
            rest = new WooCommerceNET.RestAPI(urlSite, exchange.ApiID, exchange.ApiKey, true);
            exchange.SetResponse("Подключение к сайту");
            wc = new WooCommerceNET.WooCommerce.v3.WCObject(rest);
            exchange.SetResponse("Получение документов");
            var documentsWooAll = new List<Order>();
            // Requests pages 1, 2, 3 and so on, and stops at the first page that comes back empty
            // or null.
            for (int page = 1; ; page++)
            {
                var batch = await wc.Order.GetAll(new Dictionary<string, string> { { "page", page.ToString() } });
                if (batch == null || batch.Count == 0)
                    break;
                documentsWooAll.AddRange(batch);
            }
            // Only orders still in "processing" are imported. Orders this import marks "completed"
            // therefore drop out of the next run.
            var documentsWoo = documentsWooAll.Where(x => x.status == "processing").ToList();
            if (documentsWoo.Count() == 0)
            {
                AppLogs.MessageLog("Нет документов для импорта", ELogStatus.Information, true);
                // Returns false with nothing written when there are no orders to import.
                return false;
            }
            MaxDocNumber = Operations.MaxDocNumber(exchange.ObjectID, (int)ECodeOperationType.SaleIn);
            DataTable dtOperations = null;
            methodsOperations.GetDataTableOperations(ref dtOperations);
            previewImportDoc = new List<PreviewImportDoc>();
            exchange.SetResponse("Состояние: импортирование операций в базу");
            Partner_v3 prt;
            foreach (var doc in documentsWoo)
            {
                PreviewImportDoc pid = new PreviewImportDoc();
                // Guest orders (customer_id 0) go to the partner with ID 1. Any other customer is
                // matched by the code "Woo_" plus the site customer ID, for example customer 17
                // matches code "Woo_17".
                int prtID = (int)((doc.customer_id.Value == 0) ? 1 : doc.customer_id.Value);
                prt = (prtID == 1) ?
                    TeltaRexData.Partners.FirstOrDefault(p => p.ID == prtID) :
                    TeltaRexData.Partners.FirstOrDefault(p => p.Code == string.Format("Woo_{0}", prtID));
                if (prt == null)
                {
                    // Creates the partner from the site's customer record when no local one
                    // exists. Get is called after Add so that prt holds the stored record before
                    // it goes into the operation.
                    var wcp = await wc.Customer.Get(prtID);
                    if (wcp == null)
                        continue;
                    prt = new Partner_v3()
                    {
                        Code = string.Format("Woo_{0}", wcp.id),
                        DisplayName = wcp.first_name + " " + wcp.last_name,
                        PrintName = wcp.first_name + " " + wcp.last_name,
                        Address = wcp.shipping.address_1,
                        AddressBusiness = wcp.shipping.address_2,
                        Email = wcp.email
                    };
                    prt.Add();
                    prt.Get();
                }
                OperationData opData = new OperationData()
                {
                    TypeOperation = ((int)ECodeOperationType.SaleIn),
                    Partner = prt,
                    Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == exchange.ObjectID),
                    Employee = CurrentSettings_v2.ActiveUser,
                    CurrentDocDate = DateTime.Now
                };
                // The organization comes from the selected object's OrganizationID.
                opData.Organization = TeltaRexData.Organizations
                    .FirstOrDefault(x => x.ID == opData.Object.OrganizationID);
                pid.Operation = new List<Operation>();
                // Waits for RegisterDoc to finish. If any order has a product with no matching
                // local good, the whole import stops and returns false before NewOperation runs,
                // so nothing is saved.
                if (!Task.Run(() => RegisterDoc(doc, opData, dtOperations, pid)).Result)
                    return false;
                pid.DocInDate = opData.DocInDate;
                pid.DocInNote = opData.DocInNote;
                pid.IdOrder = doc.id.ToString();
                pid.OperationData = opData;
                previewImportDoc.Add(pid);
                // Without preview, the registered orders are marked completed on the site only
                // after Operations.NewOperation has saved them.
            }
            // a is false only when the preview dialog is closed without OK. In that case nothing
            // is saved, and the method still returns true.
            bool a = true;
            if (exchange.IsPreviewDocument)
            {
                fPreviewImportDoc f = new fPreviewImportDoc(previewImportDoc);
                if (f.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    a = false;
                if (a)
                {
                    // The first pass filled the table with rows for every order. Clearing it lets
                    // the second pass rebuild rows only for the orders left checked in the
                    // preview.
                    dtOperations.Clear();
                    foreach (var doc in previewImportDoc)
                    {
                        if (!doc.Checked)
                            continue;
                        // IdOrder was written from the order id with ToString, so parsing it back
                        // finds the same order.
                        ulong.TryParse(doc.IdOrder, out ulong resUlong);
                        var docWoo = documentsWoo.FirstOrDefault(x => x.id == resUlong);
                        if (docWoo == null)
                            continue;
                        _ = Task.Run(() => RegisterDoc(docWoo, doc.OperationData, dtOperations)).Result;
                        // In the preview path each order is marked completed on the site here,
                        // before Operations.NewOperation saves the rebuilt table.
                        docWoo.status = "completed";
                        await wc.Order.Update((int)docWoo.id, docWoo);
                    }
                }
            }
            if ((a) && (!Operations.NewOperation(dtOperations)))
                return false;
            if (!exchange.IsPreviewDocument)
            {
                // Marks completed only the orders that got a preview entry, which leaves out
                // orders skipped for a missing customer.
                foreach (var doc in documentsWoo.Where(d => previewImportDoc.Any(p => p.IdOrder == d.id.ToString())))
                {
                    doc.status = "completed";
                    await wc.Order.Update((int)doc.id, doc);
                }
            }
            return true;
        }
        /// <summary>
        /// Adds one document's rows to dtOperations. It returns false for a null order or a product
        /// that has no local good, and true for an order with no line items without using a
        /// document number. When pid is given, each operation is also added to the preview list.
        /// </summary>
        async Task<bool> RegisterDoc(Order document, OperationData opData,
            DataTable dtOperations, PreviewImportDoc pid = null)
        {
            if (document == null)
            {
                return false;
            }
            if (document.line_items.Count == 0)
                return true;
            OperationHelper opHelper = null;
            foreach (var item in document.line_items)
            {
                // Fetches each product from the site and looks up the local good whose ID equals
                // the product's menu_order, the value ExportData writes there.
                var wc0 = await wc.Product.Get((int)item.product_id.Value);
                var gg = wc0;
                var b = TeltaRexData.Goods
                    .FirstOrDefault(g => g.ID == gg.menu_order.Value);
                if (b == null)
                    return false;
                Operation c = new Operation()
                {
                    Good = b,
                    AttributeID = 0,
                    GroupID = b.GroupID,
                    PriceIn = b.PriceIn,
                    PriceOut = b.PriceOut,
                    PriceOutNotEdit = b.PriceOut,
                    Quantity = Convert.ToDecimal(item.quantity)
                };
                if (pid != null)
                    pid.Operation.Add(c);
                opData.DocInNote = "WooCommerce_" + document.number;
                opData.DocInDate = document.date_modified.Value;
                if (opHelper == null)
                {
                    // One helper is created per order, on its first line item. All the order's
                    // rows share the current MaxDocNumber and the Pay status. For example, with a
                    // seed of 41, the first order is initialized with 41 and the next with 42.
                    opHelper = new OperationHelper(dtOperations).Init(
                        ECodeOperationType.SaleIn, opData, MaxDocNumber, EDocStatusType.Pay);
                }
                opHelper.AddRow(c, "Импортировано из " + exchange.Name);
            }
            // Moves the number forward only after a whole order has been added.
            MaxDocNumber++;
            return true;
        }
        #endregion
        #region Export
        public async Task<bool> ExportData()
        {
            RestAPI rest = new WooCommerceNET.RestAPI(urlSite, exchange.ApiID, exchange.ApiKey, true);
            exchange.SetResponse("Подключение к сайту");
            WCObject wc = new WooCommerceNET.WooCommerce.v3.WCObject(rest);
            //категории
            exchange.SetResponse("Получение категорий");
            // Categories are matched to local groups by menu_order, which holds the group ID.
            var existingCategories = await wc.Category.GetAll();
            DictionaryGroups.GetAll(out List<DictionaryGroups> groups, 0, false);
            foreach (var gg in groups)
            {
                // GoodsGroups is a comma-separated list of group IDs compared as exact strings, so
                // "3,5" selects groups 3 and 5, while an entry with a space, such as " 5", matches
                // nothing. When the list is empty, no categories are created.
                if (exchange.GoodsGroups.Split(',').Contains(gg.ID.ToString()))
                {
                    if (existingCategories.Where(x => x.menu_order == gg.ID).Count() <= 0)
                    {
                        ProductCategory e = new ProductCategory()
                        {
                            name = gg.Name,
                            menu_order = gg.ID
                        };
                        exchange.SetResponse($"Добавление группы {gg.Name}");
                        await wc.Category.Add(e);
                    }
                }
            }
            // Fetched again so that categories added above have their site ids for the product
            // lookup below.
            existingCategories = await wc.Category.GetAll();
            var goods = TeltaRexData.Goods.ToList();
            // An empty GoodsGroups exports every good. Otherwise only goods whose GroupID is in
            // the list are exported.
            if (!string.IsNullOrEmpty(exchange.GoodsGroups))
            {
                var groupCollection = exchange.GoodsGroups.Split(',');
                goods = TeltaRexData.Goods.Where(g => groupCollection.Any(s =>
                                s == g.GroupID.ToString())).ToList();
            }
            if (goods.Count == 0)
                return true;
            exchange.SetResponse("Получение товаров");
            var products = new List<Product>();
            for (int page = 1; ; page++)
            {
                var batch = await wc.Product.GetAll(new Dictionary<string, string> { { "page", page.ToString() } });
                if (batch == null || batch.Count == 0)
                    break;
                products.AddRange(batch);
            }
            foreach (var good in goods)
            {
                // Only base goods are sent to the site.
                if (good.TypeID != (int)EGoodType.GoodBase)
                    continue;
                var p = new Product
                {
                    name = good.DisplayName,
                    description = good.Description,
                    slug = good.Code,
                    regular_price = good.PriceOut,
                    menu_order = good.ID
                };
                var category = existingCategories.FirstOrDefault(x => x.menu_order == good.GroupID);
                ulong? categoryID = 0;

                if (category != null)
                    categoryID = category.id;
                else
                {
                    // A good whose group has no category on the site goes into the first category
                    // the site returned.
                    category = existingCategories.FirstOrDefault();
                    categoryID = category.id;
                }
                p.categories = new List<ProductCategoryLine>
                {
                    new ProductCategoryLine { id = categoryID }
                };
                var goodWoo = products.FirstOrDefault(x => x.menu_order == good.ID);
                if (goodWoo != null)
                {
                    // An existing product is updated only when its description or regular price
                    // differs. A change to just the name, slug or category is not sent.
                    if (goodWoo.description == p.description &&
                        goodWoo.regular_price == p.regular_price)
                        continue;
                    exchange.SetResponse($"Обновление товара {p.name}");

                    // Images are uploaded only when WordPress user credentials are set, because
                    // the media endpoint uses Basic authentication with them rather than the
                    // WooCommerce API key.
                    if (!string.IsNullOrWhiteSpace(exchange.ApiUser) &&
                       !string.IsNullOrWhiteSpace(exchange.ApiPassword))
                    {
                        var buf = goodWoo.images?.FirstOrDefault();
                        // An existing product gets a picture only if it has none on the site yet
                        // and the local good has one.
                        if (buf == null && good.IsImage)
                        {
                            Bitmap img = good.GetImage();
                            dynamic imgPost = await UploadImageToWordPress(img);
                            if (imgPost != null)
                            {
                                var newI = new ProductImage()
                                {
                                    src = imgPost.src,
                                    name = imgPost.name,
                                    id = imgPost.id
                                };
                                p.images = new List<ProductImage>();
                                p.images.Add(newI);
                            }
                        }
                    }
                    await wc.Product.Update((int)goodWoo.id, p);
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(exchange.ApiUser) &&
                        !string.IsNullOrWhiteSpace(exchange.ApiPassword))
                    {
                        if (good.IsImage)
                        {
                            Bitmap img = good.GetImage();
                            dynamic imgPost = await UploadImageToWordPress(img);
                            if (imgPost != null)
                            {
                                var newI = new ProductImage()
                                {
                                    src = imgPost.src,
                                    name = imgPost.name,
                                    id = imgPost.id
                                };
                                p.images = new List<ProductImage>();
                                p.images.Add(newI);
                            }
                        }
                    }
                    exchange.SetResponse($"Добавление товара {p.name}");
                    await wc.Product.Add(p);
                }

            }
            ApplicationLog.Add(AppLogs.MessageLog("Выполнен экспорт данных на сайт WooCommerce.", ELogStatus.Information, true));
            return true;
        }
        /// <summary>
        /// Encodes the bitmap as JPEG and posts it as the multipart field "file" to the WordPress
        /// media endpoint. On success it returns an anonymous object with the media id, source URL
        /// and a fixed name; on any non-success status it returns null, and the caller then leaves
        /// the product's images unset. The caller reads the result through dynamic.
        /// </summary>
        public async Task<object> UploadImageToWordPress(Bitmap img)
        {
            object imgPost = null;
            using (var ms = new MemoryStream())
            {
                img.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
                // Rewinds the stream after Save so that StreamContent sends the image from its
                // first byte.
                ms.Seek(0, SeekOrigin.Begin);
                using (HttpClient client = new HttpClient())
                {
                    // Basic authentication value: "user:password" encoded as ASCII, then as
                    // Base64.
                    string credentials = Convert.ToBase64String(
                        Encoding.ASCII.GetBytes(exchange.ApiUser + ":" + exchange.ApiPassword));
                    var headers = new Dictionary<string, string>()
                    {
                        { "Authorization", $"Basic {credentials}" },
                        { "Accept", "application/json" }
                    };
                    foreach (var item in headers)
                    {
                        client.DefaultRequestHeaders.Add(item.Key, item.Value);
                    }
                    var content = new MultipartFormDataContent();
                    var fileContent = new StreamContent(ms);

                    fileContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("image/jpeg");
                    content.Add(fileContent, "file", "uploaded_image.jpg");

                    var response = await client.PostAsync(exchange.Url + "/wp-json/wp/v2/media", content);
                    if (response.IsSuccessStatusCode)
                    {
                        var postResult = await response.Content.ReadAsStringAsync();
                        var yt = JObject.Parse(postResult);
                        var imgURL = (string)yt["source_url"];
                        var imgID = yt["id"];
                        string nameImg = "uploaded_image";
                        imgPost = new
                        {
                            id = imgID,
                            src = imgURL,
                            name = nameImg
                        };
                    }
                    return imgPost;
                }
            }
        }
        /// <summary>
        /// Returns the bitmap's JPEG-encoded bytes.
        /// </summary>
        public static byte[] BitmapToByteArray(Bitmap bitmap)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Jpeg);
                return ms.ToArray();
            }
        }
        #endregion
        #region IDisposable
        /// <summary>
        /// Set once the first Dispose call has run.
        /// </summary>
        bool disposed = false;

        /// <summary>
        /// SuppressFinalize stops the finalizer from running after an explicit Dispose.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only records that disposal happened. The class releases no other resources here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            //выполняем, если ресурсы не были высвобождены
            if (!disposed)
            {
                disposed = true;
            }
        }

        //деструктор
        ~WooCommerceExchange()
        {
            // Passes false, so only the disposal flag is set when the finalizer runs.
            Dispose(false);
        }
        #endregion
    }
}
