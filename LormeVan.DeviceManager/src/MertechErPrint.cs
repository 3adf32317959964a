/*
 * Turns goods into a JSON catalogue of categories and products for a networked scale, uploads it
 * over a MertechScaleProtocol link, then sends or clears one PNG image per product. LoadGoodsScale
 * first checks the goods and the IP address. BuildFile then runs TryMap on each good and fills a
 * LoadedGood list, and SendImages walks that same list and reads each picture through ReadPng.
 * Inizialization must supply the goods first. Progress for both the catalogue bytes and the images
 * goes through Report.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;

namespace LormeVan.DeviceManager
{
    // Весы Mertech M-ER 725, порт по умолчанию 1111.
    public class MertechErPrint : IScale
    {
        private readonly ScaleDevice _device;
        private readonly IDeviceResponse _responseHost;
        private List<Good_v3> goods;
        public bool IsRequestWeight { get; set; }
        /// <summary>
        /// Set only when both the catalogue upload and the image pass finish without an exception.
        /// ScaleService copies it after a successful load.
        /// </summary>
        public string LoadSummary { get; private set; }

        public MertechErPrint(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            _device = device;
            _responseHost = responseHost;
        }

        public void Inizialization(List<Good_v3> goods) => this.goods = goods;

        public bool LoadGoodsScale()
        {
            try
            {
                // Returns before any connection is opened, so an empty selection never touches the
                // device.
                if (goods == null || goods.Count == 0)
                {
                    AppLogs.MessageLog($"{_device.Name}. Нет товаров для загрузки.", ELogStatus.Warning, false);
                    return false;
                }

                // A missing Connection is replaced by default settings, so the IP check below
                // reports the problem instead of throwing.
                var conn = _device.Connection ?? new ConnectionSettings();
                    if (string.IsNullOrWhiteSpace(conn.IP))
                {
                    AppLogs.MessageLog($"{_device.Name}. Не указан IP.", ELogStatus.Warning, false);
                    return false;
                }

                // Готовим товары и собираем JSON только по успешно распознанным строкам.
                var loaded = new List<LoadedGood>();
                // BuildFile fills loaded as a side effect and returns null when no good maps.
                // Either condition stops the load.
                byte[] products = BuildFile(loaded);
                if (loaded.Count == 0 || products == null)
                {
                    AppLogs.MessageLog($"{_device.Name}. Ни один товар не подготовлен к загрузке.", ELogStatus.Warning, false);
                    return false;
                }

                // A zero or negative configured port falls back to 1111.
                int port = conn.Port > 0 ? conn.Port : 1111;
                AppLogs.Info(Resources.Lang.ПодготовкаТоваровДляПередачиВВесы);
                // The catalogue and all images go over this one link, which is closed when the
                // using block ends.
                using (var link = MertechScaleProtocol.Open(conn.IP.Trim(), port, conn.Password))
                {
                    link.UploadProducts(products,
                                        true,
                                        (sent, total) => Report($"{_device.Name}\nПередача товаров:\n{sent} из {total} байт"));

                    // Image failures do not fail the load. They are counted, logged once as a
                    // total, and the method still returns true.
                    SendImages(link, loaded, out int images, out int imageErrors);
                    LoadSummary = $"Товаров: {loaded.Count}. Изображений: {images}.";
                    if (imageErrors > 0)
                        AppLogs.MessageLog($"{_device.Name}. Не отправлено изображений: {imageErrors}.", ELogStatus.Warning, false);
                }

                return true;
            }
            catch (Exception ex)
            {
                // Any exception from connecting, uploading or building the JSON ends here with
                // false. LoadSummary then keeps whatever it held before.
                AppLogs.MessageLog(ex,
                                   string.Format(Resources.Lang.ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом, _device.Name),
                                   ELogStatus.Warning,
                                   false,
                                   true);
                return false;
            }
        }

        /// <summary>
        /// A group's category is added only the first time the group is seen. Three goods in group
        /// 5 give one category and three products.
        /// </summary>
        private byte[] BuildFile(List<LoadedGood> loaded)
        {
            var categories = new List<object>();
            var products = new List<object>();
            var seenGroups = new HashSet<int>();
            var seenCodes = new HashSet<int>();

            foreach (Good_v3 good in goods)
            {
                if (TryMap(good, seenCodes, out object category, out object product, out int groupId, out int itemCode))
                {
                    if (seenGroups.Add(groupId) && category != null) categories.Add(category);
                    products.Add(product);
                    loaded.Add(new LoadedGood { Good = good, Code = itemCode });
                }
            }
            if (loaded.Count == 0) return null;

            // Категории ссылаются ровно на те группы, вместе с которыми передается товар.
            var file = new { productCategories = categories, products };
            // Ignoring nulls drops shelfDays for goods without a shelf life, so the property is
            // absent rather than written as null.
            string json = Newtonsoft.Json.JsonConvert.SerializeObject(file, new Newtonsoft.Json.JsonSerializerSettings
            {
                NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore
            });
            return Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// The checks run in a fixed order, and the first failure logs its reason and returns
        /// false. The code is added to seenCodes only after every other check passes, so a rejected
        /// good never reserves a code that a later good could use.
        /// </summary>
        private bool TryMap(Good_v3 good, HashSet<int> seenCodes, out object category, out object product, out int groupId, out int itemCode)
        {
            category = null;
            product = null;
            groupId = 0;
            itemCode = 0;

            // Идентификатором весового товара является только мерный код. Цифры
            // бара EAN-13 или произвольного штрихкода сюда не подставляются.
            if (string.IsNullOrWhiteSpace(good.CodeWeight))
            {
                string rawBarcode = string.IsNullOrWhiteSpace(good.BarcodeWeight) ? good.Barcode : good.BarcodeWeight;
                AppLogs.MessageLog($"{_device.Name}. Товар \"{good.PrintName}\" пропущен: из штрихкода \"{rawBarcode}\" не получен код весового товара.", ELogStatus.Warning, false);
                return false;
            }
            // "0012345" parses to 12345 and is accepted. "0", "10000000" or a non-numeric code is
            // rejected.
            if (!int.TryParse(good.CodeWeight, out itemCode) || itemCode < 1 || itemCode > 9999999)
            {
                AppLogs.MessageLog($"{_device.Name}. Товар \"{good.PrintName}\" пропущен: код весового товара вне диапазона 1..9999999.", ELogStatus.Warning, false);
                return false;
            }

            DictionaryGroups group = TeltaRexData.GoodsGroups.FirstOrDefault(g => g.ID == good.GroupID);
            if (group == null || group.ID < 1 || group.ID > 65535)
            {
                AppLogs.MessageLog($"{_device.Name}. Товар \"{good.PrintName}\" пропущен: нет группы или ее номер вне диапазона 1..65535.", ELogStatus.Warning, false);
                return false;
            }

            int shelfDays = 0;
            // A missing or unparseable shelf life leaves shelfDays at 0, which later maps to an
            // unlimited term.
            int.TryParse(good.Property?.ShelfLife, out shelfDays);
            if (shelfDays < 0 || shelfDays > 65535)
            {
                AppLogs.MessageLog($"{_device.Name}. Товар \"{good.PrintName}\" пропущен: срок годности вне диапазона 0..65535.", ELogStatus.Warning, false);
                return false;
            }
            // When two goods share a code, the first one in the list wins and later ones are
            // skipped.
            if (!seenCodes.Add(itemCode))
            {
                AppLogs.MessageLog($"{_device.Name}. Товар \"{good.PrintName}\" пропущен: код весового товара {itemCode} уже есть в загрузке.", ELogStatus.Warning, false);
                return false;
            }

            // The chosen barcode is used only to decide the measure unit below.
            string barcode = !string.IsNullOrWhiteSpace(good.BarcodeWeight) ? good.BarcodeWeight : good.Barcode ?? string.Empty;
            groupId = group.ID;

            category = new { id = group.ID, name = group.Name ?? string.Empty, previewImage = group.ID };
            // measureUnit is WEIGHT when the barcode contains a dot, as in a mask like "ww.www",
            // and PIECE otherwise. id, previewImage and pluNumber all take the item code, which is
            // also the name of the image file SendImages uploads.
            product = new
            {
                id = itemCode,
                previewImage = itemCode,
                itemCode,
                pluNumber = itemCode,
                name = good.PrintName ?? string.Empty,
                price = good.PriceOut,
                measureUnit = barcode.Contains(".") ? "WEIGHT" : "PIECE",
                productCategoryId = group.ID,
                isFavorite = false,
                shelfDays = shelfDays > 0 ? (int?)shelfDays : null,
                termType = shelfDays > 0 ? "DAYS" : "NOT_LIMITED"
            };
            return true;
        }

        /// <summary>
        /// Each loaded good has one of three outcomes. A failed read is counted and skipped. A good
        /// with no image calls DeleteProductImages with a null argument. A good with an image is
        /// uploaded and then DeleteProductImages is called with "png". Every failure is counted and
        /// the loop continues.
        /// </summary>
        private void SendImages(MertechScaleLink link, List<LoadedGood> loaded,
                               out int images, out int imageErrors)
        {
            images = 0;
            imageErrors = 0;
            foreach (LoadedGood item in loaded)
            {
                byte[] png = ReadPng(item.Good, out bool readFailed);
                if (readFailed)
                {
                    imageErrors++;
                    continue;
                }

                if (png == null)
                {
                    try
                    {
                        link.DeleteProductImages(item.Code, null);
                    }
                    catch (Exception ex)
                    {
                        imageErrors++;
                        AppLogs.MessageLog($"{_device.Name}. Изображение \"{item.Good.PrintName}\": {ex.Message}", ELogStatus.Warning, false);
                    }
                    continue;
                }

                try
                {
                    Report($"{_device.Name}\nПередача изображения:\n{item.Good.PrintName}");
                    link.UploadFile($"Products/{item.Code}.png", png);
                    link.DeleteProductImages(item.Code, "png");
                    // images counts only goods where both the upload and the following delete call
                    // succeeded. A failure in the delete still counts as an error even though the
                    // file was sent.
                    images++;
                }
                catch (Exception ex)
                {
                    imageErrors++;
                    AppLogs.MessageLog($"{_device.Name}. Изображение \"{item.Good.PrintName}\": {ex.Message}", ELogStatus.Warning, false);
                }
            }
        }

        /// <summary>
        /// A null bitmap returns null with failed left false. An empty PNG or any exception returns
        /// null with failed true. Otherwise the PNG bytes are returned and the bitmap is disposed.
        /// </summary>
        private byte[] ReadPng(Good_v3 good, out bool failed)
        {
            failed = false;
            try
            {
                using (Bitmap image = good.GetImage(0))
                {
                    if (image == null) return null;
                    using (var memory = new MemoryStream())
                    {
                        image.Save(memory, ImageFormat.Png);
                        byte[] png = memory.ToArray();
                        if (png.Length == 0)
                        {
                            failed = true;
                            AppLogs.MessageLog($"{_device.Name}. Изображение \"{good.PrintName}\": пустой файл.", ELogStatus.Warning, false);
                            return null;
                        }
                        return png;
                    }
                }
            }
            catch (Exception ex)
            {
                failed = true;
                AppLogs.MessageLog($"{_device.Name}. Изображение \"{good.PrintName}\": {ex.Message}", ELogStatus.Warning, false);
                return null;
            }
        }

        private void Report(string message)
        {
            GlobalEvent.UpdateProgress(message);
            _responseHost?.SetResponse(message, 2);
        }

        /// <summary>
        /// Nothing to release here, because the link is opened and closed inside LoadGoodsScale.
        /// </summary>
        public void Dispose() { }

        /// <summary>
        /// Pairs each accepted good with its parsed code, so SendImages does not parse CodeWeight
        /// again.
        /// </summary>
        private sealed class LoadedGood
        {
            public Good_v3 Good;
            public int Code;
        }
    }
}
