/*
 * Json.NET body for a shift operation, with the bank shift and cheque printing both on by default.
 */
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    public class Shift
    {
        private string cashier = string.Empty;

        [JsonProperty("cashier")]
        public string Cashier
        {
            get
            {
                return cashier;
            }
            set
            {
                // Names over 16 characters keep only the first 16, so 20 in gives 16 out; value
                // must not be null.
                cashier = value.Length > 16 ? value.Substring(0, 16) : value;
            }
        }
        [JsonProperty("bankShiftRequired")]
        public bool BankShiftRequired { get; set; } = true;

        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
    }
}
