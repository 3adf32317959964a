using System.Windows.Forms;

namespace LormeVan.BusinesLogic.API
{
    public class CurrenciesExchange
    {
        /// <summary>
        /// Получить текущий курс валюты от Центрального банка РФ
        /// </summary>
        /// <param name="InCurrency">Входящая валюта</param>
        /// <param name="OutCurrency">Выходящая валюта</param>
        /// <returns>Текущий курс валюты</returns>
        /// <remarks>
        /// RUBEUR - Рубль к Евро
        /// USDUSD - Доллар к Доллар
        /// CNYRUB - Юань к Рублю
        /// RUBRUB - Рубль к Рублю
        /// </remarks>
        public static decimal GetRate(string InCurrency, string OutCurrency)
        {
            // The pair key is the two codes joined, so "RUB" + "EUR" gives "RUBEUR".
            string CurrencyRate = InCurrency + OutCurrency;
            decimal Rate = default;

            // Both directions look up the foreign code, so RUBEUR and EURRUB return the same
            // number. An unknown pair leaves Rate at 0.
            switch (CurrencyRate)
            {
				case "RUBEUR":
                case "RUBUSD":
                case "RUBCNY":
                    Rate = CbrXmlDaily_api.GetExchangeRate(OutCurrency);
                    break;
				case "EURRUB":
                case "USDRUB":
                case "CNYRUB":
                    Rate = CbrXmlDaily_api.GetExchangeRate(InCurrency);
                    break;
                case "RUBRUB":
                case "EUREUR":
                case "USDUSD":
                case "CNYCNY":
                    Rate = 1;
                    break;
			}

            // Same-currency pairs, which give 1, and failed lookups, which give 0, are not logged.
            if(Rate > 1)
                ApplicationLog.AddRecord($"Обновлён курс валютной пары {CurrencyRate} на {Rate}", ELogStatus.Information, "TeltaRex Commerce");

			return Rate;
        }
    }
}
