/*
 * Json.NET shape of a cash-in or cash-out result; the amount and the timestamp both stay strings,
 * so neither is parsed here.
 */
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek
{
    public class EncashmentResponse
    {
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("numDoc")]
        public int NumDoc { get; set; }
        [JsonProperty("Value")]
        public string Value { get; set; }
        [JsonProperty("dateTime")]
        public string DateTime { get; set; }
        [JsonProperty("unique_code")]
        public string UniqueCode { get; set; }
        [JsonProperty("currency")]
        public string Currency { get; set; }
    }
}
