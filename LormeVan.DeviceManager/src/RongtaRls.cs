/*
 * Sends a goods list to a Rongta RLS scale through a native library. Inizialization stores the
 * goods. LoadGoodsScale then connects, turns each usable good into an anonymous PLU object, sends
 * them as JSON in batches of four, and calls Disconnect in a finally block. Goods with a blank
 * CodeWeight are skipped silently; those with a non-numeric or non-positive CodeWeight, or no
 * two-digit barcode prefix, are skipped with a log entry. Before each batch, progress goes to the
 * global progress event and to the optional response host. The connection id is shared state: zero
 * means not connected, and Disconnect resets it, so later calls and disposal do nothing more.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Весы Rongta RLS: обмен выполняется через нативную библиотеку весов.
    /// </summary>
    public class RongtaRls : IScale
    {
        /// <summary>
        /// Relative path, resolved against the process's current directory by Path.GetFullPath in
        /// Connect.
        /// </summary>
        private const string DriverFolder = @".\Devices\Rongta";
        /// <summary>
        /// Ten goods go out as batches of 4, 4 and 2, with batch numbers 0, 1 and 2 passed to the
        /// native call.
        /// </summary>
        private const int BatchSize = 4;
        private const int BarCodeType = 7;
        private const int WeightUnitKg = 4;

        private readonly ScaleDevice _device;
        private readonly IDeviceResponse _responseHost;

        /// <summary>
        /// Set only by Inizialization; PreparePluItems iterates it, so Inizialization has to run
        /// before LoadGoodsScale.
        /// </summary>
        private List<Good_v3> _goods;
        /// <summary>
        /// Filled by rtscaleConnect through its ref argument; Disconnect treats 0 as no open
        /// connection.
        /// </summary>
        private int _connectionId;
        private bool disposed;

        public bool IsRequestWeight { get; set; }

        public RongtaRls(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            _device = device;
            _responseHost = responseHost;
            IsRequestWeight = false;
        }

        public void Inizialization(List<Good_v3> goods)
        {
            _goods = goods;
        }

        public bool LoadGoodsScale()
        {
            try
            {
                if (!Connect())
                {
                    return false;
                }

                var items = PreparePluItems();
                // An empty list, meaning no good passed the filters, counts as failure; the
                // finally block still runs Disconnect.
                if (items.Count == 0)
                {
                    AppLogs.Warning("Нет данных для экспорта");
                    return false;
                }

                int totalItems = items.Count;
                int transferredItems = 0;
                int totalBatches = 0;

                AppLogs.Info(Lang.ПодготовкаТоваровДляПередачиВВесы);

                for (int offset = 0; offset < items.Count; offset += BatchSize)
                {
                    var batch = items.Skip(offset).Take(BatchSize).ToList();
                    string json = JsonConvert.SerializeObject(batch);

                    // The count shown is what will have been sent after this batch, capped at the
                    // total: the second batch of ten shows 8 of 10.
                    string progress = $"{_device.Name}\nПередача товара:\n{Math.Min(transferredItems + batch.Count, totalItems)} из {totalItems}";
                    GlobalEvent.UpdateProgress(progress);
                    _responseHost?.SetResponse(progress, 2);

                    // The batch index goes along with the JSON. The first non-zero result stops
                    // the whole upload and logs the rejected JSON.
                    int result = RongtaNative.rtscaleDownLoadPLU(_connectionId, json, totalBatches);
                    if (result != 0)
                    {
                        AppLogs.MessageLog($"Не удалось передать данные в весы. Код ошибки: {result}\n{json}", ELogStatus.Error, true);

                        return false;
                    }

                    transferredItems += batch.Count;
                    totalBatches++;
                }

                // Reaching this line means every batch returned 0 and the list was not empty, so
                // the result is true.
                return transferredItems > 0;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as false rather than rethrown.
                AppLogs.MessageLog(ex, string.Format(Lang.ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом, _device.Name), ELogStatus.Error, false, true);
                return false;
            }
            finally
            {
                // Runs on every exit: success, early return or exception.
                Disconnect();
            }
        }

        private List<object> PreparePluItems()
        {
            var items = new List<object>();

            foreach (var good in _goods)
            {
                if (string.IsNullOrWhiteSpace(good.CodeWeight))
                {
                    continue;
                }

                // "0" or "abc" is rejected here. "15" gives shopTable 15, while the original
                // string is still sent as itemcode.
                if (!int.TryParse(good.CodeWeight, out int shopTable) || shopTable <= 0)
                {
                    AppLogs.MessageLog($"Товар [{good.PrintName}] пропущен: некорректный CodeWeight [{good.CodeWeight}].", ELogStatus.Error, false);
                    continue;
                }

                // BarcodeWeight is used when present, otherwise the ordinary barcode. Its first
                // two characters must parse as an integer, so "2100123" gives barCodeFlag 21.
                string barcode = string.IsNullOrWhiteSpace(good.BarcodeWeight) ? good.Barcode : good.BarcodeWeight;
                if (string.IsNullOrWhiteSpace(barcode) || barcode.Length < 2 || !int.TryParse(barcode.Substring(0, 2), out int barCodeFlag))
                {
                    AppLogs.MessageLog($"Товар [{good.PrintName}] пропущен: не удалось определить префикс ШК.", ELogStatus.Error, false);
                    continue;
                }

                string name = good.PrintName ?? string.Empty;
                // Names are cut to at most 36 characters.
                if (name.Length > 36)
                {
                    name = name.Substring(0, 36);
                }

                // Price in hundredths, rounding midpoints away from zero: 12.345 becomes 1234.5
                // and then 1235.
                int priceInKopecks = (int)Math.Round(good.PriceOut * 100m, 0, MidpointRounding.AwayFromZero);
                // A missing or non-numeric shelf life leaves validityDate at 0, because TryParse
                // sets its out value to 0 on failure.
                int.TryParse(good.Property.ShelfLife, out int validityDate);

                items.Add(new
                {
                    mtdname = name,
                    barCodeFlag = barCodeFlag,
                    tprice1 = priceInKopecks,
                    shopTable = shopTable,
                    itemcode = good.CodeWeight,
                    unit = WeightUnitKg,
                    barCodeType = BarCodeType,
                    barCodeSys = 0,
                    pricetype = 0,
                    shortByType = 0,
                    MinWeight = 0,
                    MaxWeight = 0,
                    ByNumber = 0,
                    DefCount = 0,
                    defaultTareWeight = 0,
                    fix_tare = 0,
                    daysvailable = validityDate
                });
            }

            return items;
        }

        private bool Connect()
        {
            // SYSTEM.CFG must exist in the driver folder. Both the load and the connect calls are
            // treated as failed only when they return a negative code.
            string configPath = Path.GetFullPath(Path.Combine(DriverFolder, "SYSTEM.CFG"));
            if (!File.Exists(configPath))
            {
                AppLogs.MessageLog($"Не найден файл конфигурации весов Rongta: {configPath}", ELogStatus.Error, true);
                return false;
            }

            // Путь к SYSTEM.CFG на машине, где настроены весы.
            int result = RongtaNative.rtscaleLoadIniFile(configPath);
            if (result < 0)
            {
                AppLogs.MessageLog($"Не удалось загрузить SYSTEM.CFG (код {result})", ELogStatus.Error, true);
                return false;
            }

            // A null Connection is replaced by default settings, so the check below reports a
            // missing address instead of throwing.
            var connection = _device.Connection ?? new ConnectionSettings();
            string ipAddress = connection.IP;
            if (string.IsNullOrWhiteSpace(ipAddress))
            {
                AppLogs.MessageLog("Не указан IP-адрес весов Rongta", ELogStatus.Error, true);
                return false;
            }

            result = RongtaNative.rtscaleConnect(ipAddress, 0, ref _connectionId);
            if (result < 0)
            {
                AppLogs.MessageLog($"Не удалось соединиться с весами Rongta (код {result})", ELogStatus.Error, true);
                return false;
            }

            return true;
        }

        private void Disconnect()
        {
            // Makes repeated calls do nothing, including the one from Dispose after LoadGoodsScale
            // has already disconnected.
            if (_connectionId == 0)
            {
                return;
            }

            RongtaNative.rtscaleDisConnect(_connectionId);
            _connectionId = 0;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeat calls return at once. Both Dispose and the finalizer reach
        /// Disconnect through here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposed) return;
            Disconnect();
            disposed = true;
        }

        ~RongtaRls()
        {
            Dispose(false);
        }
    }
}
