using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Exchanges.EvotorCloud
{
    /// <summary>
    /// Документ магазина в Evotor Cloud (SELL - продажа, RETURN - возврат) с его транзакциями
    /// </summary>
    public class EvotorCloudDocuments
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("number")]
        public string Number { get; set; }

        [JsonProperty("closeDate")]
        public string CloseDate { get; set; }

        [JsonProperty("closeUserUuid")]
        public string CloseUserUuid { get; set; }

        [JsonProperty("deviceId")]
        public string DeviceId { get; set; }

        [JsonProperty("storeUuid")]
        public string StoreUuid { get; set; }

        [JsonProperty("transactions")]
        public List<Transaction> Transactions { get; set; }
    }
}
