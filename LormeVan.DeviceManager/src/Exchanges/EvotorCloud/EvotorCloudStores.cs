using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Exchanges.EvotorCloud
{
    /// <summary>
    /// Магазин в Evotor Cloud
    /// </summary>
    public class EvotorCloudStores
    {
        [JsonProperty("uuid")]
        public string UUID { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("address")]
        public string Address { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
