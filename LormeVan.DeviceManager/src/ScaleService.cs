/*
 * Maps a ScaleDevice's Driver number to an IScale implementation. It separates scales that read
 * live weight from scales that are loaded with goods. It selects and loads those goods, and at
 * sale time it reads or rescales weights. Programming is the core path: Get, filter the goods,
 * Inizialization, LoadGoodsScale, then Dispose. ProgrammingAsync and ProgrammingAll wrap that
 * path. LastLoadSummary is static state that every Programming call clears and that
 * WithLoadSummary reads.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using static LormeVan.DeviceManager.Scripts;
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace LormeVan.DeviceManager
{
    public static class ScaleService
    {
        /// <summary>
        /// Each access builds a new table, so callers can change it without affecting others. Rows
        /// are not in ID order.
        /// </summary>
        public static DataTable ModelScales
        {
            get
            {
                DataTable dt = new DataTable("TypesScales");

                dt.Columns.Add("ID", typeof(int));
                dt.Columns.Add("Name");

                dt.Rows.Add(0, "Фиктивные весы");
                dt.Rows.Add(1, "CAS AD");
                dt.Rows.Add(7, "CAS LP 1.6");
                dt.Rows.Add(14, "CAS CL5000");
                dt.Rows.Add(16, "CAS CL5000J Static memory");
                dt.Rows.Add(17, "CAS CL5000J Dynamic memory");
                dt.Rows.Add(18, "CAS CL3000/5000D");
                dt.Rows.Add(8, "Digi (CSV)");
                dt.Rows.Add(21, "IKC-МАРКЕТ");
                dt.Rows.Add(19, "MAS MR1/MR1P");
                dt.Rows.Add(22, "Mertech M-ER 725");
                dt.Rows.Add(23, "Rongta RLS1100");
                dt.Rows.Add(13, "Mettler Toledo Tiger (однострочные)");
                dt.Rows.Add(11, "Mettler Toledo Tiger (двухстрочные)");
                dt.Rows.Add(4, "АТОЛ MARTA");
                dt.Rows.Add(3, "ШТРИХ (POS2)");
                dt.Rows.Add(9, "ШТРИХ ПРИНТ");
                dt.Rows.Add(15, "ШТРИХ ПРИНТ (ВЕС)");
                dt.Rows.Add(20, "ШТРИХ ПРИНТ (PC-200)");
                dt.Rows.Add(2, "МАССА-К МК (протокол #2)");
                dt.Rows.Add(12, "МАССА-К МК (протокол 1С)");
                dt.Rows.Add(5, "МАССА-К ВПМ");
                dt.Rows.Add(10, "МАССА-К R");
                dt.Rows.Add(6, "Меркурий 315");

                return dt;
            }
        }

        /// <summary>
        /// Returns false for drivers loaded with goods and true for everything else, including a
        /// null device and any unlisted driver. Fictitious is not listed, so a fake scale also
        /// counts as weight-reading here.
        /// </summary>
        public static bool IsRequestWeight(ScaleDevice device)
        {
            if (device != null)
            {
                switch (device.Driver)
                {
                    case (int)EModelScale.Massa_R:
                    case (int)EModelScale.Massa_K_VPM:
                    case (int)EModelScale.Digi:
                    case (int)EModelScale.Shtrih_PRINT:
                    case (int)EModelScale.CasLP:
                    case (int)EModelScale.MetlerToledoII_2:
                    case (int)EModelScale.MetlerToledoII_1_MARTA_DP:
                    case (int)EModelScale.CasCl5000:
                    case (int)EModelScale.CasCl5000j_static:
                    case (int)EModelScale.CasCl5000j_dynamic:
                    case (int)EModelScale.CasCl3000_5000D:
                    case (int)EModelScale.Shtrih_Print_PC200:
                    case (int)EModelScale.Mertech:
                    case (int)EModelScale.Rongta:
                        return false;
                    default:
                        return true;
                }
            }
            return true;
        }
        /// <summary>
        /// Returns null for a null device and for drivers without a case. The CAS variants share
        /// CasScale and differ only by the numeric argument.
        /// </summary>
        public static IScale Get(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            if (device != null)
            {
                switch (device.Driver)
                {
                    case (int)EModelScale.CasLP:
                        return new CasScale(device, 1, responseHost);
                    case (int)EModelScale.CasCl5000j_static:
                        return new CasScale(device, 2, responseHost);
                    case (int)EModelScale.CasCl5000j_dynamic:
                        return new CasScale(device, 3, responseHost);
                    case (int)EModelScale.CasCl5000:
                        return new CasScale(device, 4, responseHost);
                    case (int)EModelScale.CasCl3000_5000D:
                        return new CasScale(device, 8, responseHost);
                    case (int)EModelScale.Digi:
                        return new Digi_CSV(device, responseHost);
                    case (int)EModelScale.Fictitious:
                        return new FakeScale(device, responseHost);
                    case (int)EModelScale.Shtrih_PRINT:
                        return new ShtrihPrint(device, responseHost);
                    case (int)EModelScale.Shtrih_Print_PC200:
                        return new ShtrihPrintPC200(device, responseHost);
                    case (int)EModelScale.Massa_R:
                        return new MassaR(device, responseHost);
                    case (int)EModelScale.Massa_K_VPM:
                        return new MassaVPM(device, 5001, responseHost);
                    case (int)EModelScale.MetlerToledoII_1_MARTA_DP:
                        return new MettlerToledoTiger(device, false, responseHost);
                    case (int)EModelScale.MetlerToledoII_2:
                        return new MettlerToledoTiger(device, true, responseHost);
                    case (int)EModelScale.Mertech:
                        return new MertechErPrint(device, responseHost);
                    case (int)EModelScale.Rongta:
                        return new RongtaRls(device, responseHost);
                }
            }
            return null;
        }
        public static async Task<bool> ProgrammingAsync(ScaleDevice device, DataTemplate data, IDeviceResponse responseHost = null)
        {
            // The response text is set on the caller's thread. Programming then runs on the thread
            // pool, so its blocking I/O does not block the caller.
            responseHost?.SetResponse(data?.Response);
            return await Task.Run(() => Programming(device, responseHost));
        }
        /// <summary>
        /// Holds the summary of the most recent Programming call. It is null unless a
        /// MertechErPrint load succeeded.
        /// </summary>
        public static string LastLoadSummary { get; private set; }

        /// <summary>
        /// For example, "Loaded" with summary "Товаров: 3. Изображений: 2." gives "Loaded\nТоваров:
        /// 3. Изображений: 2.".
        /// </summary>
        public static string WithLoadSummary(string message)
        {
            return string.IsNullOrWhiteSpace(LastLoadSummary) ? message : message + "\n" + LastLoadSummary;
        }

        public static bool Programming(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            IScale scale = null;
            // Cleared first, so a failed or non-Mertech load never shows the previous device's
            // summary.
            LastLoadSummary = null;
            try
            {
                scale = Get(device, responseHost);
                // && binds tighter than ||, so this means (scale != null && scale.IsRequestWeight)
                // || IsRequestWeight(device). A weight-reading device, or a null device, reports
                // success before any goods are read.
                if (scale != null && scale.IsRequestWeight || IsRequestWeight(device))
                    return true;

                // GoodGroups is a comma-separated list of group IDs, and null or "0" selects all
                // groups. Entries are compared as exact strings, so "3,7" selects groups 3 and 7,
                // while "3, 7" matches only group 3.
                string[] arrGroups = (device.GoodGroups ?? "0").Split(',');
                // Only active goods (Status != 0) whose Barcode contains "wc" or whose
                // BarcodeWeight is non-blank are sent.
                var goodsTmp = (device.GoodGroups ?? "0") == "0" ? TeltaRexData.Goods.Where(g => g.Status != 0 && (g.Barcode.Contains("wc") || !string.IsNullOrWhiteSpace(g.BarcodeWeight))).ToList()
                                                    : TeltaRexData.Goods.Where(g => g.Status != 0 && arrGroups.Any(s => s == g.GroupID.ToString())
                                                                                && (g.Barcode.Contains("wc")
                                                                                    || !string.IsNullOrWhiteSpace(g.BarcodeWeight)))
                                                                                                        .ToList();
                scale?.Inizialization(goodsTmp);

                // A driver with no implementation yields a null scale and therefore false.
                var result = scale != null && scale.LoadGoodsScale();
                if (result && scale is MertechErPrint mertech) LastLoadSummary = mertech.LoadSummary;
                return result;
            }
            finally
            {
                // Disposal runs even when an exception is thrown. The exception is not caught here
                // and still reaches the caller.
                scale?.Dispose();
            }
        }

        public static string ProgrammingAll()
        {
            // Only active scales that take goods loads are processed. With none, the goods cache
            // is not reloaded and an empty string is returned.
            var devices = DevicesRegistry.OfTypeActive<ScaleDevice>()
                                         .Where(d => !IsRequestWeight(d))
                                         .ToList();
            if (!devices.Any())
                return string.Empty;

            // The goods cache is refreshed once, before any device is loaded.
            TeltaRexData.LoadGoods(2, null);
            string result = string.Empty;

            foreach (var device in devices)
            {
                // Devices load one after another. Each adds one log line to the result, with the
                // load summary appended on success.
                bool success = Programming(device);
                result += success
                    ? AppLogs.MessageLog(WithLoadSummary(string.Format(Resources.Lang.ВыгрузкаУспешноЗавершена, device.Name)), ELogStatus.Information) + "\n"
                    : AppLogs.MessageLog(string.Format(Resources.Lang.НеУдалосьЗавершитьВыгрузку, device.Name), ELogStatus.Warning) + "\n";
            }
            
            return result;
        }
        /// <summary>
        /// Reads from the first active weight-reading scale. It returns 0 when there is no such
        /// scale or when any exception occurs.
        /// </summary>
        public static decimal GetWeight(decimal price = 0)
        {
            try
            {
                var weightScales = DevicesRegistry.OfTypeActive<ScaleDevice>()
                                                  .Where(IsRequestWeight)
                                                  .ToList();
                if (!weightScales.Any())
                    return 0;

                ScaleDevice device = weightScales.First();

                var conn = device.Connection ?? new ConnectionSettings();
                return SPHandler.GetScaleWeight(conn.ConnectType, device.Driver, conn.COM, conn.BaudRate, conn.ToAddress(), 300);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ScaleService.GetWeight]");
                return 0;
            }
        }
        /// <summary>
        /// Turns a weight encoded in a barcode into a quantity, using the six-character mask at
        /// positions 7..12 of the barcode. With a zero weight, a barcode containing "wwwww" gives
        /// 1, one containing "wc" reads the live scale, and any other gives DefaultQuantity.
        /// </summary>
        public static decimal CheckWeight(decimal weight, string barcode, decimal price = 0)
        {
            string mask = string.Empty;
            decimal result = (decimal)CurrentSettings_v2.DefaultQuantity;

            try
            {
                if (weight == 0)
                {
                    if (barcode.Contains("wwwww"))
                        return 1;
                    if (barcode.Contains("wc"))
                        result = GetWeight(price);
                    return result;
                }

                // With barcode "2200001ww.www" the mask is "ww.www", so a weight of 1250 becomes
                // 1.25. A barcode shorter than 13 characters leaves the weight unscaled.
                mask = barcode.Length >= 13 ? barcode.Substring(7, 6) : string.Empty;

                switch (mask)
                {
                    case "w.wwww": result = weight / 10000; break;
                    case "ww.www": result = weight / 1000; break;
                    case "www.ww": result = weight / 100; break;
                    case "wwww.w": result = weight / 10; break;
                    default: result = weight; break; 
                }

                if (result == 0)
                    result = GetWeight(price);
                return result;
            }
            catch (Exception ex)
            {
                // On an exception, such as a null barcode, the value held so far is returned,
                // which is DefaultQuantity or the scaled weight.
                AppLogs.MessageLog(ex, "Метод GetWeight.Quantity(int)");
                return result;
            }
        }

        /// <summary>
        /// Справочник и свойства товаров для драйверов весов, работающих с BindingSource (ShtrihPrint, MassaR, MassaVPM):
        /// товары по группе цен весов (0 - розничная), только переданные позиции
        /// </summary>
        internal static void ToBindingSources(ScaleDevice device, System.Collections.Generic.List<Good_v3> goods, out System.Windows.Forms.BindingSource bsDictionary, out System.Windows.Forms.BindingSource bsProperties)
        {
            // A null goods list is treated as empty.
            var ids = (goods ?? new System.Collections.Generic.List<Good_v3>()).Select(g => g.ID).ToList();
            // A null device or a non-positive PriceGroupID falls back to the retail price group.
            // An empty ID list uses the filter "ID = 0" instead of an empty IN list.
            bsDictionary = new System.Windows.Forms.BindingSource
            {
                DataSource = Good_v2.GetGoods(1, device?.PriceGroupID > 0 ? device.PriceGroupID : (int)EPriceGroup.Retail),
                Filter = ids.Any() ? $"ID IN ({string.Join(",", ids)})" : "ID = 0"
            };
            // Properties are not filtered, so every good's properties are bound.
            bsProperties = new System.Windows.Forms.BindingSource { DataSource = Good_v2.GetAllProperties() };
        }
    }
}
