/*
 * Body for a cash deposit in the second Kassa4ek API: a request uid set through the BaseRequest
 * constructor, an amount as text and a currency code, with printing on by default from the base
 * class.
 */
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek_v2
{
    public class DepositRequest : BaseRequest
    {
        public DepositRequest()
            : base()
        { }

        public DepositRequest(string request)
            : base(request)
        { }

        [JsonProperty("amount", NullValueHandling = NullValueHandling.Ignore)]
        public string Amount { get; set; }

        /// <summary>
        /// Код наименования валюты в формате ISO 4217, например, BYN
        /// </summary>
        [JsonProperty("currency", NullValueHandling = NullValueHandling.Ignore)]
        public string Currency { get; set; } = "BYN";
    }
}
