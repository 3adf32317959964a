/*
 * Uploads goods to a website over the CommerceML HTTP exchange protocol through RestSharp, and
 * reads orders back from it as local operations. ExportData splits the goods into chunks of up to
 * 1000 and builds an import document (classifier and catalog) and an offers document for each
 * chunk. It stores both as serialized XML in fields, and PostData then authenticates, uploads both
 * files and any gathered images, and asks the site to import them. ImportData calls GetData to
 * authenticate under the sale type and fetch the order XML. It turns each order into rows of one
 * DataTable through RegisterDoc, lets the user choose orders in a preview dialog when enabled, and
 * saves the rows with Operations.NewOperation. The session name and id returned by checkauth are
 * kept in fields and sent with every later request, so authentication has to run before the other
 * calls on the same instance.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Exchanges.CommerceML_ForSites;
using Document = LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Document;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Holds the state of one exchange run: the last serialized documents, the session from
    /// checkauth, the image list and the running document number are all fields shared between the
    /// public entry points and the request helpers.
    /// </summary>
    internal class CommerceML_ForSItesExchange
    {
        /// <summary>
        /// Supplies the site URL, API credentials, group filter, target object id, preview flag,
        /// exchange name and the SetResponse progress reporting.
        /// </summary>
        private ExchangeOptions exchange;
        /// <summary>
        /// Serialized import document of the current chunk, overwritten for each chunk before
        /// PostData reads it; offerXMLFile below plays the same role for the offers document.
        /// </summary>
        private string importXMLFIle;
        private string offerXMLFile;
        /// <summary>
        /// Raw body of the sale query reply, set by SendRequestAsyncGetFile and parsed by
        /// ImportData.
        /// </summary>
        private string exportXML;
        private string urlSite;
        /// <summary>
        /// Cookie name and value taken from the checkauth reply; they stay null until
        /// AuthenticateAsync succeeds.
        /// </summary>
        private string sessionName;
        private string sessionId;
        /// <summary>
        /// Base for the numbers of imported documents, read once in ImportData and raised by
        /// RegisterDoc once for each order that has products.
        /// </summary>
        private int maxDocNumber;
        /// <summary>
        /// Created only by the non-image pass of PostData; the image pass reuses this client
        /// together with the session set up before it.
        /// </summary>
        private RestClient client;
        private bool disposed;

        MethodsOperations methodsOperations = new MethodsOperations();
        /// <summary>
        /// Images gathered by ExportData accumulate here across chunks, and the list is not
        /// cleared, so the image pass for a later chunk uploads the images of earlier chunks as
        /// well.
        /// </summary>
        List<CommarceMLImages> listImages = new List<CommarceMLImages>();

        public CommerceML_ForSItesExchange(ExchangeOptions exchange)
        {
            // The URL is copied once here and becomes the base address of every RestClient this
            // instance creates.
            this.exchange = exchange;
            urlSite = exchange.Url;
        }

        /// <summary>
        /// Builds and posts the goods in chunks. It returns false as soon as any post fails,
        /// leaving later chunks unsent, and returns true without contacting the site when no goods
        /// are selected.
        /// </summary>
        public async Task<bool> ExportData()
        {
            CommerceInformation importXML = new CommerceInformation() { Classifier = new Classifier(), Catalog = new Catalog() };
            CommerceInformation offerXML = new CommerceInformation() { OfferPackage = new OfferPackage() };


            // Without a group filter at most the first 5000 goods are exported. With a filter,
            // both lists are rebuilt from the full collections, so every good in the listed groups
            // is taken with no cap, and only the listed groups reach the classifier.
            var goods = TeltaRexData.Goods.Take(5000).ToList();
            var goodsGroups = TeltaRexData.GoodsGroups.ToList();
            if (!string.IsNullOrEmpty(exchange.GoodsGroups))
            {
                // Items are compared as exact strings with the ids, so a filter of "3, 7" yields "
                // 7", which matches no id.
                var groups = exchange.GoodsGroups.Split(',');
                goods = TeltaRexData.Goods.Where(g => groups.Any(s => s == g.GroupID.ToString())).ToList();
                goodsGroups = TeltaRexData.GoodsGroups.Where(g => groups.Any(s => s == g.ID.ToString())).ToList();
            }

            if (goods.Count == 0)
                return true;

            // For example, 2500 goods give chunks of 1000, 1000 and 500, and each chunk is sent in
            // its own PostData round.
            var splitedList = SplitList(goods, 1000);

            exchange.SetResponse("Получение товаров");
            // One generated id serves as the classifier id, the catalog id and its classifier
            // reference, and the offer package id and its catalog reference for every chunk of
            // this run.
            string id = Guid.NewGuid().ToString();

            importXML.Classifier.Id = id;
            importXML.Classifier.Name = "Каталог товаров";

            int index = 0;
            int listCount = splitedList.Count();
            foreach (var list in splitedList)
            {
                exchange.SetResponse($"Обработка списка товаров {++index} из {listCount}");

                // The group tree is rebuilt from the same goodsGroups for each chunk, so every
                // import document carries the full classifier while its catalog carries only that
                // chunk's products.
                List<Group> listGroups = new List<LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group>();
                FillLisGroups(listGroups, goodsGroups);
                importXML.Classifier.Groups = listGroups;

                var catalogs = new List<Catalog>();
                var catalog = new Catalog();
                catalog.Id = id;
                catalog.ClassifierId = id;
                catalog.Name = "Каталог товаров";


                // A fresh offer package replaces the previous chunk's one, so each offers document
                // lists only the current chunk.
                offerXML.OfferPackage = new OfferPackage();
                offerXML.OfferPackage.Name = "Пакет предложений";
                offerXML.OfferPackage.Id = id;
                offerXML.OfferPackage.CatalogId = id;
                offerXML.OfferPackage.Offers = new List<Offer>();


                var measure = Measure.GetAll();
                List<Product> products = new List<Product>();
                List<Offer> offers = new List<Offer>();

                Measure unit = new Measure() { Code = 796, Name = "Штука", ShortName = "шт", CodeWorld = "PCE" };

                int j = 0;
                int count = list.Count;
                foreach (var good in list)
                {
                    // j counts from 1 so that the progress text reads "1 of count" up to "count of
                    // count".
                    j++;
                    exchange.SetResponse($"Формирование списка товаров для выгрузки. Товар {j} из {count}");

                    var commProd = new Product();
                    commProd.Id = good.ID.ToString();
                    commProd.Name = good.DisplayName;
                    commProd.GroupIds = new List<string> { good.GroupID.ToString() };
                    commProd.Description = good.Description;
                    commProd.Article = good.Article;

                    // Only the image at index 0 is used, and it is named after the good's id, so
                    // good 42 gets "42_imageID.png". When GetImage returns null, the product is
                    // sent without an image.
                    if (good.IsImage)
                    {
                        var file = good.GetImage(0);
                        if (file != null)
                        {
                            commProd.Image = $"{commProd.Id}_imageID.png";
                            listImages.Add(new CommarceMLImages() { FileName = commProd.Image, File = file });
                        }
                    }

                    products.Add(commProd);

                    Offer commOffer = new Offer();
                    commOffer.Id = good.ID.ToString();
                    commOffer.Name = good.DisplayName;
                    commOffer.Article = good.Article;
                    // A negative stock is sent as 0, and a fractional quantity is rounded by
                    // Convert.ToInt32 to the nearest integer, with halves going to the even value.
                    commOffer.Quantity = good.Quantity < 0 ? 0 : Convert.ToInt32(good.Quantity);
                    commOffer.Prices = new List<Price>();
                    // Each of the good's prices becomes one offer price in RUB, with the price's
                    // name used as the price type id.
                    foreach (var price in good.Prices)
                    {
                        Price currPrice = new Price()
                        {
                            Currency = "RUB",
                            PriceTypeId = price.Name,
                            UnitPrice = price.Price
                        };
                        commOffer.Prices.Add(currPrice);
                    }
                    offers.Add(commOffer);
                }
                offerXML.OfferPackage.Offers = offers;

                catalog.Products = products;
                catalogs.Add(catalog);

                // Replacing the catalog each time keeps import.xml limited to the current chunk's
                // products.
                importXML.Catalog = catalog;

                // The XML goes into fields rather than arguments because PostData and
                // SendFileAsync read it from there.
                importXMLFIle = Serializing_v2.SerializeXml(importXML);
                offerXMLFile = Serializing_v2.SerializeXml(offerXML);

                AppLogs.MessageLog($"Отправка списка товаров {index} из {listCount}", ELogStatus.Information);
                exchange.SetResponse($"Отправка списка товаров {index} из {listCount}");
                // A failed post ends the whole export, while chunks already imported by the site
                // stay there.
                if (!await PostData())
                {
                    return false;
                }
                // The image round calls PostData(true), which repeats init, uploads both XML files
                // again, uploads every image in listImages and then runs the import step for both
                // files and each image, using the session from the first round.
                if (listImages.Any())
                {
                    AppLogs.MessageLog($"Отправка списка товаров {index} из {listCount}", ELogStatus.Information);
                    exchange.SetResponse($"Отправка списка товаров с изображениями {index} из {listCount}");
                    if (!await PostData(true))
                    {
                        return false;
                    }
                }
            }

            // Only reached after every chunk has been posted.
            ApplicationLog.AddRecord(AppLogs.MessageLog("Выполнен экспорт данных в файл CommerceML.", ELogStatus.Information, true), ELogStatus.Information, "TeltaRex Commerce");

            return true;
        }

        /// <summary>
        /// Runs the upload sequence: checkauth (non-image pass only), init, upload of import.xml
        /// and offers.xml, upload of the images, import of both files, and import of the images. It
        /// stops with false at the first step that fails. A call with isImages true needs an
        /// earlier call without it on the same instance, since only that path creates client and
        /// fills the session.
        /// </summary>
        public async Task<bool> PostData(bool isImages = false)
        {
            if(!isImages)
            {
                client = new RestClient(urlSite);
                if (!await AuthenticateAsync(client, "catalog"))
                    return false;
            }
            if (!await SendRequestAsync(client, "?type=catalog&mode=init"))
                return false;

            if (!await SendFileAsync(client, "?type=catalog&mode=file&filename=import.xml", importXMLFIle))
                return false;

            if (!await SendFileAsync(client, "?type=catalog&mode=file&filename=offers.xml", offerXMLFile))
                return false;

            if (isImages)
            {
                if (!await SendFileImageAsync(client))
                    return false;
            }

            // The import steps come after all uploads, so the site processes the files only once
            // both are in place; each step repeats while the site replies "progress".
            if (!await SendRequestAsyncPostFile(client, "?type=catalog&mode=import&filename=import.xml"))
                return false;

            if (!await SendRequestAsyncPostFile(client, "?type=catalog&mode=import&filename=offers.xml"))
                return false;

            if (isImages)
            {
                if (!await SendRequestAsyncPostFileImage(client))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses its own local client and the sale type, and leaves the reply in exportXML for
        /// ImportData; an unsuccessful HTTP reply gives false with nothing logged.
        /// </summary>
        public async Task<bool> GetData()
        {
            var client = new RestClient(urlSite);
            if (!await AuthenticateAsync(client, "sale"))
                return false;
            if (!await SendRequestAsyncGetFile(client, "?type=sale&mode=query"))
                return false;

            return true;
        }

        /// <summary>
        /// Sends checkauth with Basic credentials and expects a reply of at least three lines:
        /// "success", the cookie name and the cookie value. For example, "success\nsid\nabc" sets
        /// sessionName to "sid" and sessionId to "abc". Post is the blocking RestSharp call, so
        /// this and the other helpers complete synchronously despite being async.
        /// </summary>
        private async Task<bool> AuthenticateAsync(RestClient client, string type)
        {
            var authRequest = new RestRequest($"?type={type}&mode=checkauth", Method.POST);
            authRequest.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
            var response = client.Post(authRequest);

            if (response.IsSuccessful)
            {
                // Trim removes the '\r' left by CRLF line endings after splitting on '\n'.
                string[] parts = response.Content.Split('\n');
                if (parts.Length > 2)
                {
                    if (parts[0].Trim() == "success")
                    {
                        sessionName = parts[1].Trim();
                        sessionId = parts[2].Trim();
                        return true;
                    }
                    else
                        return false;
                }
                else
                {
                    AppLogs.MessageLog($"Ответ от [type={type}&mode=checkauth] неуспешен:\n{response.Content}", ELogStatus.Information);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Sends a command with the session passed three ways: as a Cookie header, as a query
        /// parameter and as a request cookie. Only an HTTP failure or a first line of "failure"
        /// gives false; any other reply text counts as success.
        /// </summary>
        private async Task<bool> SendRequestAsync(RestClient client, string endpoint)
        {
            var request = new RestRequest(endpoint, Method.POST);
            request.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
            request.AddHeader("Cookie", $"{sessionName}={sessionId}");
            request.AddQueryParameter(sessionName, sessionId);
            request.AddCookie(sessionName, sessionId);
            var response = client.Post(request);

            if (response.IsSuccessful)
            {
                if (response.Content.Split('\n')[0].Trim() == "failure")
                    return false;
                else
                    return true;
            }
            else
            {
                AppLogs.MessageLog($"Ответ от [{endpoint}] неуспешен:\n{response.Content}", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Stores the whole body on HTTP success without checking its first line, so a text reply
        /// that is not XML still returns true and fails later in deserialization.
        /// </summary>
        private async Task<bool> SendRequestAsyncGetFile(RestClient client, string endpoint)
        {
            var request = new RestRequest(endpoint, Method.POST);
            request.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
            request.AddHeader("Cookie", $"{sessionName}={sessionId}");
            request.AddQueryParameter(sessionName, sessionId);
            request.AddCookie(sessionName, sessionId);
            var response = client.Post(request);
            if (response.IsSuccessful)
            {
                exportXML = response.Content;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Asks the site to import a file. A first line of "progress" sends the same request again
        /// through recursion until the reply is "success" or something else. There is no limit on
        /// repeats, so each further "progress" reply adds one more level of calls.
        /// </summary>
        private async Task<bool> SendRequestAsyncPostFile(RestClient client, string endpoint)
        {
            var request = new RestRequest(endpoint, Method.POST);
            request.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
            request.AddHeader("Cookie", $"{sessionName}={sessionId}");
            request.AddQueryParameter(sessionName, sessionId);
            request.AddCookie(sessionName, sessionId);
            var response = client.Post(request);

            if (response.IsSuccessful)
            {
                var ss = response.Content.Split('\n');
                if (ss[0].Trim() == "progress")
                {
                    return await SendRequestAsyncPostFile(client, endpoint);
                }
                else if (ss[0].Trim() == "success")
                {
                    return true;
                }
                else
                    return false;
            }
            else
            {
                AppLogs.MessageLog($"Ответ от [{endpoint}] неуспешен:\n{response.Content}", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Runs the import step for each collected image in order and stops with false at the first
        /// reply that is neither "success" nor "progress". "progress" hands the same endpoint to
        /// SendRequestAsyncPostFile, which repeats it until it finishes. An empty list returns
        /// true.
        /// </summary>
        private async Task<bool> SendRequestAsyncPostFileImage(RestClient client)
        {
            foreach (var item in listImages)
            {
                var endpoint = $"?type=catalog&mode=import&filename={item.FileName}";
                var request = new RestRequest(endpoint, Method.POST);
                request.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
                request.AddHeader("Cookie", $"{sessionName}={sessionId}");
                request.AddQueryParameter(sessionName, sessionId);
                request.AddCookie(sessionName, sessionId);
                var response = client.Post(request);

                if (response.IsSuccessful)
                {
                    var ss = response.Content.Split('\n');
                    if (ss[0].Trim() == "progress")
                    {
                        if (!await SendRequestAsyncPostFile(client, endpoint))
                            return false;
                        continue;
                    }
                    else if (ss[0].Trim() == "success")
                    {
                        continue;
                    }
                    else
                        return false;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Posts the content as an application/xml body. The session goes as a query parameter
        /// through AddSessionIdHeader and as a cookie, with no Cookie header, and only a first line
        /// of exactly "success" counts as accepted.
        /// </summary>
        private async Task<bool> SendFileAsync(RestClient client, string endpoint, string content)
        {
            var request = new RestRequest(endpoint, Method.POST);
            request.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
            request.AddParameter("application/xml", content, ParameterType.RequestBody);
            AddSessionIdHeader(request);
            request.AddCookie(sessionName, sessionId);
            var response = client.Post(request);

            if (response.IsSuccessful)
            {
                if (response.Content.Split('\n')[0].Trim() != "success")
                    return false;
                return true;
            }
            else
            {
                AppLogs.MessageLog($"Ответ от [{endpoint}] неуспешен:\n{response.Content}", ELogStatus.Information);
                return false;
            }
        }

        /// <summary>
        /// Encodes each image as PNG into memory and posts the bytes as an image/png body under its
        /// own file name. The first refused upload stops the loop with false, so later images are
        /// not sent.
        /// </summary>
        private async Task<bool> SendFileImageAsync(RestClient client)
        {
            foreach (var item in listImages)
            {
                var endpoint = $"?type=catalog&mode=file&filename={item.FileName}";
                var request = new RestRequest(endpoint, Method.POST);
                request.AddHeader("Authorization", GetBasicAuthHeader(exchange.ApiUser, exchange.ApiPassword));
                byte[] bitmapBytes;
                using (var ms = new MemoryStream())
                {
                    item.File.Save(ms, ImageFormat.Png);
                    bitmapBytes = ms.ToArray();
                }
                request.AddParameter("image/png", bitmapBytes, ParameterType.RequestBody);
                AddSessionIdHeader(request);
                request.AddCookie(sessionName, sessionId);
                var response = client.Post(request);
                
                if (response.IsSuccessful)
                {
                    if (response.Content.Split('\n')[0].Trim() != "success")
                        return false;
                }
                else
                {
                    AppLogs.MessageLog($"Ответ от [{endpoint}] неуспешен:\n{response.Content}", ELogStatus.Information);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Skips the query parameter while no session id is known, so requests sent before a
        /// successful checkauth carry no session.
        /// </summary>
        private void AddSessionIdHeader(RestRequest request)
        {
            if (!string.IsNullOrEmpty(sessionId))
            {
                request.AddParameter(sessionName, sessionId, ParameterType.QueryString);
            }
        }

        /// <summary>
        /// Builds the Basic scheme value: "u" and "p" give "u:p", whose base64 is "dTpw", so the
        /// result is "Basic dTpw". Encoding.ASCII turns non-ASCII characters into '?' before
        /// encoding.
        /// </summary>
        private string GetBasicAuthHeader(string username, string password)
        {
            var credentials = $"{username}:{password}";
            var credentialBytes = System.Text.Encoding.ASCII.GetBytes(credentials);
            var base64Credentials = Convert.ToBase64String(credentialBytes);
            return $"Basic {base64Credentials}";
        }

        /// <summary>
        /// GetRange copies each slice, so with 2500 items and a size of 1000 the starts are 0, 1000
        /// and 2000, and the sizes are 1000, 1000 and 500. An empty input gives an empty list.
        /// </summary>
        private List<List<T>> SplitList<T>(List<T> inputList, int chunkSize)
        {
            List<List<T>> chunks = new List<List<T>>();
            for (int i = 0; i < inputList.Count; i += chunkSize)
            {
                var chunk = inputList.GetRange(i, Math.Min(chunkSize, inputList.Count - i));
                chunks.Add(chunk);
            }
            return chunks;
        }

        /// <summary>
        /// Adds the top-level groups (ParentID 0) to list and fills each one's subtree. Because
        /// OrderBy is stable, the second sort by Sort keeps name order among groups with equal
        /// Sort.
        /// </summary>
        public static void FillLisGroups(List<LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group> list, List<DictionaryGroups> dictGroups)
        {
            var first = dictGroups.Where(x => x.ParentID == 0).OrderBy(x => x.Name).ToList().OrderBy(x => x.Sort).ToList();

            foreach (var item in first)
            {
                var group = new LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group();
                group.Id = item.ID.ToString();
                group.Name = item.Name;
                list.Add(group);
                FillGroup(group, dictGroups);
            }
        }

        /// <summary>
        /// Finds the children by parsing the group's string Id back to an integer and orders them
        /// by name only. The Groups property is set only when children exist, so leaf groups keep
        /// whatever value they were created with.
        /// </summary>
        private static void FillGroup(LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group group, List<DictionaryGroups> dictGroups)
        {
            var child = dictGroups.Where(x => x.ParentID == Convert.ToInt32(group.Id)).OrderBy(x => x.Name).ToList();
            List<LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group> groupChilds = new List<LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group>();
            foreach (var item in child)
            {
                var g = new LormeVan.DeviceManager.Exchanges.CommerceML_ForSites.Group();
                g.Id = item.ID.ToString();
                g.Name = item.Name;
                groupChilds.Add(g);
                FillGroup(g, dictGroups);
            }
            if (groupChilds.Any())
            {
                group.Groups = groupChilds;
            }
        }

        /// <summary>
        /// Fetches orders, registers them as operations of type Operation19 for the configured
        /// object, and saves them. It returns false when fetching fails, when an order has a
        /// product unknown locally, or when saving fails.
        /// </summary>
        public async Task<bool> ImportData()
        {
            exchange.SetResponse("Получение документов");
            if (await GetData() == false)
                return false;

            var inf = Serializing_v2.DeserializeFromXmlString<CommerceInformation>(exportXML);
            DataTable dtOperations = null;

            // Read once before any order is registered; RegisterDoc raises it from here for each
            // order.
            maxDocNumber = Operations.MaxDocNumber(exchange.ObjectID, (int)Operations.EOperTypes.Operation19);
            List<PreviewImportDoc> docListForPreview = new List<PreviewImportDoc>();
            exchange.SetResponse($"Состояние: импортирование операций в базу");
            // An empty reply or one without documents ends the import as a success with nothing
            // saved.
            if (inf == null || inf.Document == null)
            {
                AppLogs.MessageLog($"Tilda. Не найдено документов для импорта.", ELogStatus.Information);
                return true;
            }
            dtOperations = new DataTable();
            // GetDataTableOperations gives the table its layout before OperationHelper adds rows
            // to it.
            methodsOperations.GetDataTableOperations(ref dtOperations);
            foreach (var doc in inf.Document)
            {
                var docListPreview = new PreviewImportDoc();
                // Only the first counterparty of an order is used, and it is matched to a local
                // partner by a unique code built from its id. A missing partner is created with
                // the contact values whose type is the mail or phone label.
                var prtID = doc.Counterparties[0].Id;
                var partner = TeltaRexData.Partners.FirstOrDefault(p => p.UniqueCode == $"Tilda_{prtID}");
                if (partner == null)
                {
                    partner = new Partner_v3()
                    {
                        UniqueCode = $"Tilda_{prtID}",
                        DisplayName = doc.Counterparties[0].FullName,
                        PrintName = doc.Counterparties[0].Name,
                        Email = doc.Counterparties[0].Contacts.FirstOrDefault(x => x.Type == "Почта")?.Value,
                        Phone = doc.Counterparties[0].Contacts.FirstOrDefault(x => x.Type == "Телефон")?.Value
                    };
                    // The code comes from GetMaxCode before Add, and Get is called on the new
                    // partner afterwards, before it is placed in the operation data.
                    partner.Code = partner.GetMaxCode();
                    partner.Add();
                    partner.Get();
                }

                // The order's date and number become the incoming document date and note, and its
                // id becomes part of the GUID.
                var opData = new OperationData()
                {
                    TypeOperation = (int)Operations.EOperTypes.Operation19,
                    Partner = partner,
                    Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == exchange.ObjectID),
                    Employee = CurrentSettings_v2.ActiveUser,
                    CurrentDocDate = DateTime.Now,
                    DocInDate = doc.Date,
                    DocInNote = doc.Number,
                    GUID = $"TildaId_{doc.Id}"
                };
                // The organization is the one linked to the configured object through its
                // OrganizationID.
                opData.Organization = TeltaRexData.Organizations.FirstOrDefault(x => x.ID == opData.Object.OrganizationID);

                docListPreview.Operation = new List<Operation>();
                // Each order is first registered into the one table to fill the preview list. If
                // any order has a good unknown locally, the whole import stops before anything is
                // saved.
                if (!await Task.Run(() => RegisterDoc(doc, opData, dtOperations, doc.Comment, docListPreview)))
                    return false;
                docListPreview.DocInDate = opData.DocInDate;
                docListPreview.DocInNote = opData.DocInNote;
                docListPreview.IdOrder = doc.Id;
                docListPreview.OperationData = opData;
                docListForPreview.Add(docListPreview);
            }

            bool result = true;
            // Cancelling the dialog leaves result false, so nothing is saved, yet the method still
            // returns true.
            if (exchange.IsPreviewDocument)
            {
                fPreviewImportDoc preview = new fPreviewImportDoc(docListForPreview);
                if (preview.ShowDialog() != DialogResult.OK)
                {
                    result = false;
                }

                if (result)
                {
                    // After preview, the table is emptied and only the ticked orders are
                    // registered again, so unticked orders are not written.
                    dtOperations.Clear();
                    foreach (var doc in docListForPreview)
                    {
                        if (doc.Checked)
                        {
                            // The chosen preview entry is matched back to its order by the stored
                            // order id.
                            var docTilda = inf.Document.ToList().FirstOrDefault(x => x.Id == doc.IdOrder);

                            // This second registration passes no preview entry, and its result is
                            // not checked. maxDocNumber continues from the value reached in the
                            // first loop.
                            await Task.Run(() => RegisterDoc(docTilda, doc.OperationData, dtOperations, docTilda.Comment));
                        }
                    }
                }
            }
            // Without preview, dtOperations holds the rows of every order from the loop.
            if (result && !await Task.Run(() => Operations.NewOperation(dtOperations)))
            {
                // Reached only when saving the collected rows through Operations.NewOperation
                // fails.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Adds one row per order product to dtOperations through an OperationHelper started at the
        /// current maxDocNumber. A null document gives false, and an order with no products gives
        /// true without using a number. A product whose id does not match a local good gives false,
        /// while rows already added for that order stay in the table. Prices come from the local
        /// good rather than the order, and the quantity is converted to decimal.
        /// </summary>
        private async Task<bool> RegisterDoc(Document document, OperationData opData, System.Data.DataTable dtOperations,
            string Comment, PreviewImportDoc pid = null)
        {
            if (document == null)
                return false;
            if (document.Products.Count == 0)
                return true;

            OperationHelper OperHelper = new OperationHelper(dtOperations).Init(opData.OperType, opData, maxDocNumber,
                EDocStatusType.Корректный);

            foreach (var item in document.Products)
            {
                var good = TeltaRexData.Goods.FirstOrDefault(g => g.ID == ConvertString.ToInt(item.Id));
                if (good == null)
                    return false;

                var oper = new Operation()
                {
                    Good = good,
                    AttributeID = 0,
                    GroupID = good.GroupID,
                    PriceIn = good.PriceIn,
                    PriceOut = good.PriceOut,
                    PriceOutNotEdit = good.PriceOut,
                    Quantity = Convert.ToDecimal(item.Quantity)
                };

                // The preview entry, when given, receives the same Operation objects that become
                // rows.
                if (pid != null)
                {
                    pid.Operation.Add(oper);
                }
                // The row note joins the exchange's name and the order comment.
                OperHelper.AddRow(oper, "Импортировано из " + exchange.Name + ", " + Comment);
            }

            // One number is used per registered order, so the next order's helper starts one
            // higher.
            maxDocNumber++;
            return true;
        }

        /// <summary>
        /// Only the disposed flag is set; no field is released, and the finalizer is suppressed.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }

        /// <summary>
        /// Runs Dispose(false) when the instance is collected without an earlier Dispose call.
        /// </summary>
        ~CommerceML_ForSItesExchange()
        {
            Dispose(false);
        }
    }
}
