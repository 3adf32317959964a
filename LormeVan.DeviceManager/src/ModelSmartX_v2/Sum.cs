/*
 * Json.NET body for a money amount with cashier, currency and print flag; the amount is text, and
 * Currency goes out as its ToString() text through CurrencyStr.
 */
using Newtonsoft.Json;
using LormeVan.BusinesLogic;

namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    public class Sum
    {
        private string cashier = string.Empty;

        [JsonProperty("cashier")]
        public string Cashier
        {
            get { return cashier; }
            // Unlike Shift, the trim to 16 characters goes through ConvertString.SafeSubstring.
            set { cashier = ConvertString.SafeSubstring(value, 0, 16); }
        }

        [JsonProperty("sum")]
        public string SumValue { get; set; }
        
        [JsonIgnore]
        public Currency Currency { get; set; }

        [JsonProperty("currency")]
        public string CurrencyStr
        {
            get
            {
                return Currency.ToString();
            }
        }
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
    } 
}
