using System;
using System.Configuration;
using System.Net;
using System.Text;
using Newtonsoft.Json;

// Client of the VIN decoding service that the car card (FPartnerPropertyAutoEdit) asks. The tree names no address:
// it is the appSetting "DbVinApiUrl" of LormeVan.exe.config (GET <address>/<VIN>, JSON answer); without it there is no service.
namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Данные автомобиля по VIN
    /// </summary>
    public class DbVinResponse
    {
        public string Brand { get; set; }
        public string Model { get; set; }
        public string FuelType { get; set; }
        public string Version { get; set; }
        public int Year { get; set; }
    }

    public static class DbVin
    {
        /// <summary>
        /// Данные автомобиля по VIN; null - сервис не ответил
        /// </summary>
        public static DbVinResponse Get(string vin)
        {
            string url = ConfigurationManager.AppSettings["DbVinApiUrl"];
            if (string.IsNullOrWhiteSpace(url) || string.IsNullOrWhiteSpace(vin))
                return null;
            try
            {
                using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    return JsonConvert.DeserializeObject<DbVinResponse>(client.DownloadString(url.TrimEnd('/') + "/" + Uri.EscapeDataString(vin.Trim())));
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [DbVin.Get]", ELogStatus.Warning, false);
                return null;
            }
        }
    }
}
