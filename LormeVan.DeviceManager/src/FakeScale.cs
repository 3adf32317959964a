/*
 * Simulates loading goods into a scale without contacting any device. It counts the goods whose
 * barcode yields a numeric five-character code and reports progress for each one. Inizialization
 * must set the goods list before LoadGoodsScale runs. Otherwise goods.Count throws, and the catch
 * block turns that into a false result.
 */
using LormeVan.BusinesLogic;
using LormeVan.DeviceManager.Models.Devices_v3;
using LormeVan.Resources;
using System;
using System.Collections.Generic;
using System.Threading;

namespace LormeVan.DeviceManager
{
    public class FakeScale : IScale
    {
        private readonly ScaleDevice device;
        private readonly IDeviceResponse responseHost;
        private List<Good_v3> goods;
        private bool disposed;
        public bool IsRequestWeight { get; set; }
        public FakeScale(ScaleDevice device, IDeviceResponse responseHost = null)
        {
            this.device = device;
            this.responseHost = responseHost;
        }
        public FakeScale() { }
        public void Inizialization(List<Good_v3> goods) => this.goods = goods;

        public bool LoadGoodsScale()
        {
            try
            {
                // i counts only the goods that pass the numeric check, while count covers every
                // good. With 10 goods of which 8 pass, the last message reads "8 из 10".
                int i = 1;
                int count = goods.Count;
                AppLogs.Info(Lang.ПодготовкаТоваровДляПередачиВВесы);
                foreach (var item in goods)
                {
                    string barcode = string.Empty;
                    string coutstring = string.Empty;
                    if (String.IsNullOrWhiteSpace(item.BarcodeWeight))
                    {
                        barcode = item.Barcode;
                        // Characters 2..6 of the barcode are taken as the code; a barcode shorter
                        // than 7 characters leaves the code empty and the good is skipped.
                        coutstring = (item.Barcode?.Length ?? 0) >= 7 ? item.Barcode.Substring(2, 5) : string.Empty;
                    }
                    else
                    {
                        // A non-blank BarcodeWeight takes priority over Barcode. The same
                        // positions 2..6 are cut from whichever one is chosen.
                        barcode = item.BarcodeWeight;
                        coutstring = item.BarcodeWeight.Length >= 7 ? item.BarcodeWeight.Substring(2, 5) : string.Empty;
                    }
                    // For example, "2001234000001" gives "01234", which parses. A code containing
                    // letters fails the parse, so that good reports no progress.
                    if (int.TryParse(coutstring, out _))
                    {
                        string progressMessage = $"{device.Name}\nПередача товара:\n{i} из {count}";
                        GlobalEvent.UpdateProgress(progressMessage);
                        responseHost?.SetResponse(progressMessage, 2);
                        i++;
                        Thread.Sleep(10);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as a failed load rather than rethrown.
                AppLogs.MessageLog(ex, "Ошибка выгрузки в весы FakeScale");
                return false;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the flag changes, because the class holds nothing to release.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                disposed = true;
            }
        }
        ~FakeScale()
        {
            Dispose(false);
        }
    }
}
