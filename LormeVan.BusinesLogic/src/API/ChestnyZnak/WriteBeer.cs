/*
 * Holds one marking code for the API. Newtonsoft.Json writes cis, connectDate and expirationDate
 * (left out when null) and skips the full code, status, GoodID and jsonResponse. SelectExcise
 * fills Cis, ConnectDate, ExpirationDate and GoodID from the database, and StatusChZ stores a raw
 * API status that reads back as a display label.
 */
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    public class WriteBeer
    {
        [JsonIgnore]
        public string Cis { get; set; }
        [JsonProperty(PropertyName = "cis")]
        public string Cis25
        {
            get
            {
                // Serializes at most the first 25 characters, so a 31-character code sends its
                // first 25 and a 20-character code is sent whole; Cis must not be null when this
                // is read.
                if (Cis.Length < 25)
                    return Cis;
                else
                    return Cis.Substring(0, 25);
            }
        }
        [JsonProperty(PropertyName = "connectDate")]
        public string ConnectDate { get; set; }
        [JsonProperty(PropertyName = "expirationDate", NullValueHandling = NullValueHandling.Ignore)]
        public string ExpirationDate { get; set; }
        private string statusChZ { get; set; }
        [JsonIgnore]
        public string StatusChZ
        {
            get
            {
                // Known codes map to Russian labels, and pairs such as RETIRED and WITHDRAWN share
                // one label. Unknown values pass through unchanged, so for known codes the getter
                // does not return what the setter stored.
                switch (statusChZ)
                {
                    case "EMITTED": return "Эмитирован";
                    case "APPLIED": return "Нанесён";
                    case "INTRODUCED": return "В обороте";
                    case "WRITTEN_OFF": return "Списан";
                    case "RETIRED": return "Выбыл";
                    case "WITHDRAWN": return "Выбыл";
                    case "DISAGGREGATION": return "Расформирован";
                    case "DISAGGREGATED": return "Расформирован";
                    case "APPLIED_NOT_PAID": return "Не оплачен";
                    case "CONNECT_TAP": return "Подключен к оборудованию для розлива";
                    default: return statusChZ;
                }
            }
            set { statusChZ = value; }
        }
        [JsonIgnore]
        public int GoodID { get; set; }
        [JsonIgnore]
        public string jsonResponse { get; set; }
    }
}
