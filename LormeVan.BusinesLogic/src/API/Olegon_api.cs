/*
 * Looks up a product name by barcode, and the number of remaining requests, from a barcode web
 * service using RestSharp GET requests. Each request puts its arguments into the URL as path
 * segments. GetGoodName reads the key from CurrentSettings_v2.OlegonAPI, while GetBalans takes the
 * key as a parameter. Both methods return an empty string when no usable answer arrives and null
 * when an exception is caught, so callers must check for both.
 */
using System;
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using RestSharp;

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Response shape shared by both calls: names is read only by GetGoodName, while status and
    /// tries are read only by GetBalans.
    /// </summary>
    public class Olegon
    {
		public int status { get; set; }
		public IList<string> names { get; set; }
		public long tries { get; set; }
	}

    public class Olegon_api
    {
        /// <summary>
        /// Ссылка для запроса названия товара из API Olegon
        /// </summary>
        private const string ApiURL = "https://barcodes.olegon.ru/api/card/name";
        /// <summary>
        /// Ссылка для запроса данных о балансе Olegon
        /// </summary>
        private const string ApiURLBalance = "http://barcodes.olegon.ru/api/card/billing/0";


        /// <summary>
        /// Получить название товара с сайта https://barcodes.olegon.ru/
        /// </summary>
        /// <param name="Barcode">Штрих-код товара</param>
        /// <returns>Наименование товара</returns>
        public static string GetGoodName(string Barcode) 
        {
            try
            {
                // For barcode 123 the URL becomes ApiURL + "/123/" + the configured key.
                string ApiURL_len = string.Format("{0}/{1}/{2}", ApiURL, Barcode, CurrentSettings_v2.OlegonAPI);
                var client = new RestClient(ApiURL_len);
                var request = new RestRequest();
                request.Method = Method.GET;

                IRestResponse response = client.Get(request);
                if (response == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURL}", ELogStatus.Warning);
                    return String.Empty;
                }
                string JsonData = response.Content;

                var result = JsonConvert.DeserializeObject<Olegon>(JsonData);
                // When the service lists several names, only the first is returned; an empty list
                // gives an empty string.
                if (result == null || result.names.Count == 0)
                    return String.Empty;
                else
                    return result.names[0];
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                // Null here, unlike the empty string returned above, marks that an exception was
                // caught and logged.
                return null;
            }
        }

        /// <summary>
        /// Узнать баланс сервиса https://barcodes.olegon.ru/
        /// </summary>
        /// <param name="ApiKey">Секретный ключ</param>
        /// <returns>Оставшееся количество запросов по баллам</returns>
        public static string GetBalans(string ApiKey)
        {
            try
            {
                // The key becomes the last path segment of the billing URL.
                string AdressURLBalance = string.Format("{0}/{1}", ApiURLBalance, ApiKey);
                var client = new RestClient(AdressURLBalance);
                var request = new RestRequest();
                request.Method = Method.GET;

                IRestResponse response = client.Get(request);
                if (response == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURLBalance}", ELogStatus.Warning, true);
                    return String.Empty;
                }
                string JsonData = response.Content;

                // tries is a long that is returned as text, so the caller gets the count as a
                // string.
                var result = JsonConvert.DeserializeObject<Olegon>(JsonData);
                // Success requires the status field inside the JSON body to equal 200; any other
                // value is logged and gives an empty string.
                if (result == null || result.status != 200)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURLBalance}", ELogStatus.Warning, true);
                    return String.Empty;
                }
                else
                    return result.tries.ToString();
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return null;
            }
        }
    }
}
