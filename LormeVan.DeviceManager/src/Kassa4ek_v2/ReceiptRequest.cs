using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek_v2
{
    /// <summary>
    /// Receipt request for Kassa4ek_v2. All amounts are strings, so their decimal format is up to
    /// the caller.
    /// </summary>
    public class ReceiptRequest : BaseRequest
    {
        /// <summary>
        /// Адрес электронной почты, на который отправляется электронный чек
        /// </summary>
        [JsonProperty("send_email", NullValueHandling = NullValueHandling.Ignore)]
        public string SendEmail { get; set; }

        /// <summary>
        /// Общая сумма фискального документа
        /// </summary>
        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        public string Amount { get; set; }

        /// <summary>
        /// Код наименования валюты в формате ISO 4217, например, BYN
        /// </summary>
        [JsonProperty("currency", NullValueHandling = NullValueHandling.Ignore)]
        public string Currency { get; set; } = "BYN";

        /// <summary> 
        /// Строки фискального документа
        /// </summary>
        [JsonProperty("positions", NullValueHandling = NullValueHandling.Ignore)]
        public List<Position> Positions { get; set; } = new List<Position>();

        /// <summary>
        /// Итоговые суммы платежей по данному фискальному чеку, оплаченных банковской картой, в текущей валюте 
        /// </summary>
        [JsonProperty("card_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string CardAmount { get; set; } = "0.00";

        /// <summary>
        /// Итоговые суммы платежей по данному фискальному чеку, оплаченных наличными, в текущей валюте 
        /// </summary>
        [JsonProperty("cash_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string CashAmount { get; set; } = "0.00";


        /// <summary>
        /// Итоговые суммы платежей по данному фискальному чеку, оплаченных другим способом, в текущей валюте
        /// </summary>
        [JsonProperty("another_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string AnotherAmount { get; set; } = "0.00";


        /// <summary>
        /// Итоговые суммы платежей по данному фискальному чеку, оплаченных предоплатой, в текущей валюте
        /// </summary>
        [JsonProperty("deposit_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string DepositAmount { get; set; } = "0.00";

        /// <summary>
        /// Сумма на руки покупателю, в текущей валюте 
        /// </summary>
        [JsonProperty("change_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeAmount { get; set; } = "0.00";

        /// <summary>
        /// Сумма на руки покупателю
        /// </summary>
        [JsonProperty("change", NullValueHandling = NullValueHandling.Ignore)]
        public string Change { get; set; } = "0.00";

        /// <summary>
        /// Строки, выводимые в верхней части фискального документа
        /// </summary>
        [JsonProperty("header", NullValueHandling = NullValueHandling.Ignore)]
        public string[] Header { get; set; }

        /// <summary>
        /// Строки, выводимые в нижней части фискального документа
        /// </summary>
        [JsonProperty("footer", NullValueHandling = NullValueHandling.Ignore)]
        public string[] Footer { get; set; }

        public ReceiptRequest()
        { }
        /// <summary>
        /// The string is passed to BaseRequest as the request uid.
        /// </summary>
        public ReceiptRequest(string request) : base(request) { }
    }

    /// <summary>
    /// One receipt line with its quantity, markings, tax and discount or surcharge.
    /// </summary>
    public class Position
    {
        /// <summary>
        /// Наименование позиции
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("tag", NullValueHandling = NullValueHandling.Ignore)]
        public int Tag { get; set; }

        [JsonProperty("amount_unit", NullValueHandling = NullValueHandling.Ignore)]
        public string AmountUnit { get; set; }

        /// <summary>
        /// The line amount as a string, in the same format as the receipt totals.
        /// </summary>
        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        public string Amount { get; set; }

        /// <summary>
        /// Количество товаров или услуг
        /// </summary>
        [JsonProperty("count", NullValueHandling = NullValueHandling.Ignore)]
        public string Count { get; set; }

        [JsonProperty("ukz_code", NullValueHandling = NullValueHandling.Ignore)]
        public string UkzCode { get; set; }

        [JsonProperty("si_code", NullValueHandling = NullValueHandling.Ignore)]
        public string SiCode { get; set; }

        /// <summary>
        /// Defaults to "0" so a gtin is always sent.
        /// </summary>
        [JsonProperty("gtin", NullValueHandling = NullValueHandling.Ignore)]
        public string GTIN { get; set; } = "0";

        /// <summary>
        /// Left out when null, so a line is sent without tax data unless a Tax is set.
        /// </summary>
        [JsonProperty("tax", NullValueHandling = NullValueHandling.Ignore)]
        public Tax Tax { get; set; }

        /// <summary>
        /// Скидка или наценка в процентах
        /// </summary>
        [JsonProperty("change_percent", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangePercent { get; set; }

        /// <summary>
        /// Абсолютная сумма скидки или наценки
        /// </summary>
        [JsonProperty("change_amount", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeAmount { get; set; } = "0.00";
    }

    /// <summary>
    /// Tax details for one position, all carried as strings.
    /// </summary>
    public class Tax
    {
        [JsonProperty("tax_code", NullValueHandling = NullValueHandling.Ignore)]
        public string TaxCode { get; set; }

        /// <summary>
        /// Процент применяемого НДС
        /// </summary>
        [JsonProperty("tax_percent", NullValueHandling = NullValueHandling.Ignore)]
        public string TaxPercent { get; set; }

        /// <summary>
        /// Сумма НДС
        /// </summary>
        [JsonProperty("tax_amount_unit", NullValueHandling = NullValueHandling.Ignore)]
        public string TaxAmountUnit { get; set; }
    }
}
