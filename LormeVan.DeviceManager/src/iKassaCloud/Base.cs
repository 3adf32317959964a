/*
 * Shared Json.NET fields for iKassaCloud messages: a uid plus an error and its description, each
 * left out of written JSON when null.
 */
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.iKassaCloud
{
    public class Base
    {
        [JsonProperty("uid", NullValueHandling = NullValueHandling.Ignore)]
        public string UID { get; set; }

        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public string Error { get; set; }

        [JsonProperty("error_description", NullValueHandling = NullValueHandling.Ignore)]
        public string ErrorDescription { get; set; }
    }
}
