/*
 * Json.NET body for a sale in the ModelSmartX_v2 API: amounts per payment kind, an optional cheque
 * discount, the list of SaleItem lines and optional terminal and print extras. Currency and
 * PaymentMethod are hidden from JSON and written through read-only string twins, so callers set
 * the typed properties and the text follows.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    public class Sale : BaseRequest
    {
        [JsonIgnore]
        public Currency Currency { get; set; }

        [JsonProperty("currency")]
        public string CurrencyStr
        {
            get
            {
                // Written from Currency.ToString(); being getter-only, this property is serialized
                // but skipped when JSON is read back.
                return Currency.ToString();
            }
        }
        
        [JsonProperty("cash")]
        public decimal Cash { get; set; }

        [JsonProperty("cashless")]
        public decimal Cashless { get; set; }

        [JsonProperty("certificate")]
        public decimal Certificate { get; set; }

        [JsonProperty("oplati")]
        public decimal Oplati { get; set; }

        [JsonProperty("isPercentDiscount")]
        public bool IsPercentDiscount { get; set; }

        /// <summary>
        /// A null here is written as JSON null, since this key has no NullValueHandling.Ignore.
        /// </summary>
        [JsonProperty("chequeDiscount")]
        public decimal? ChequeDiscount { get; set; }

        [JsonProperty("itemList")]
        public List<SaleItem> ItemList { get; set; } = new List<SaleItem>();

        [JsonIgnore]
        public CashlessType? PaymentMethod { get; set; }

        [JsonProperty("payment_method", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentMethodStr
        {
            get
            {
                // With no method chosen the getter returns null, and NullValueHandling.Ignore then
                // drops payment_method from the JSON entirely.
                if (!PaymentMethod.HasValue)
                {
                    return null;
                }
                else
                {
                    return PaymentMethod.ToString();
                }
            }
        }
        [JsonProperty("merchantId", NullValueHandling = NullValueHandling.Ignore)]
        public int? MerchantId { get; set; }

        [JsonProperty("tpTaxNumber", NullValueHandling = NullValueHandling.Ignore)]
        public int? TaxNumber { get; set; }

        [JsonProperty("prefix", NullValueHandling = NullValueHandling.Ignore)]
        public string Prefix { get; set; }

        [JsonProperty("suffix", NullValueHandling = NullValueHandling.Ignore)]
        public string Suffix { get; set; }
        [JsonProperty("bank_package_name", NullValueHandling = NullValueHandling.Ignore)]
        public string BankPackageName { get; set; }

        public Sale()
            : base()
        { }

        public Sale(string cashier)
            : base(cashier)
        { }
    }
}
