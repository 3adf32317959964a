using Newtonsoft.Json;

namespace LormeVan.DeviceManager.SmartXCommon
{
    /// <summary>
    /// Возврат одной позиции.
    /// </summary>
    public class MoneyBack
    {
        string cashier = string.Empty;

        /// <summary>
        /// Кассир
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get { return cashier; } set { cashier = value.Length > 16 ? value.Substring(0, 16) : value; } }

        [JsonProperty("nameTitle")]
        public string NameTitle { get; set; }

        [JsonProperty("codeNumber")]
        public string CodeNumber { get; set; } = "0";

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("amount")]
        public string Amount { get; set; }

        [JsonProperty("cash")]
        public decimal Cash { get; set; }

        [JsonProperty("cashless")]
        public decimal Cashless { get; set; }

        [JsonProperty("rrn")]
        public string RRN { get; set; }

        /// <summary>
        /// Метод платежа
        /// </summary>
        [JsonIgnore]
        public CashlessType? PaymentMethod { get; set; }

        [JsonProperty("payment_method", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentMethodStr { get { return PaymentMethod == null ? null : PaymentMethod.ToString(); } }
    }
}
