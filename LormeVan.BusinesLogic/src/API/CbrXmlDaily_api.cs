/*
 * Fetches a daily JSON feed of exchange rates with a RestSharp GET request, deserializes it into
 * CbrXmlDaily, and returns the ruble rate for one of three currency codes as a decimal. Every
 * failure path logs and returns zero, so a zero result can mean a failed request, an unreadable
 * body or an unsupported code.
 */
using System;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using RestSharp;

namespace LormeVan.BusinesLogic.API
{
	public class CbrXmlDaily_api
    {

        /// <summary>
        /// Ссылка для запроса курсов валют Центрального банка РФ
        /// </summary>
        private const string ApiURL = "https://www.cbr-xml-daily.ru/daily_json.js";

        /// <summary>
        /// Получить текущий курс валюты от Центрального банка РФ
        /// <see href="https://www.cbr-xml-daily.ru/">CbrXmlDaily_api</see>
        /// </summary>
        /// <param name="OutCurrency">Название валюты</param>
        /// <returns>Текущий курс валюты по отношению к рублю</returns>
        public static decimal GetExchangeRate(string OutCurrency)
        {
            // Exceptions from the request, from parsing or from a missing Valute entry are caught
            // below and logged, so failures reach the caller as zero rather than as an exception.
            try
            {
                // A new client is built on each call and nothing is cached, so every rate lookup
                // downloads the whole feed again.
                var client = new RestClient(ApiURL);
                var request = new RestRequest();
                request.Method = Method.GET;

                IRestResponse response = client.Get(request);
                if (response == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURL}", ELogStatus.Warning);
                    return decimal.Zero;
                }
                string JsonData = response.Content;

                // An empty response body deserializes to null, which the check below turns into
                // zero.
                var result = JsonConvert.DeserializeObject<CbrXmlDaily>(JsonData);
                if (result == null)
                {
                    AppLogs.MessageLog($"Не удалось получить информацию от {ApiURL}", ELogStatus.Warning);
                    return decimal.Zero;
                }

                // Codes are matched case-sensitively, so "usd" or "GBP" falls to default and
                // returns zero, the same value a failed request gives.
                switch (OutCurrency)
                {
                    case "EUR": return Convert.ToDecimal(result.Valute.EUR.Value);
                    case "USD": return Convert.ToDecimal(result.Valute.USD.Value);
                    case "CNY": return Convert.ToDecimal(result.Valute.CNY.Value);
                    default: return decimal.Zero;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return decimal.Zero;
            }
        }
    }
}
