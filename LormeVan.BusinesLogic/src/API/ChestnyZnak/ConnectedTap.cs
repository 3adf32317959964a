/*
 * Request body for Newtonsoft.Json holding participantInn and a list of WriteBeer codes, with
 * participantKpp and fiasId left out of the JSON when null.
 */
using Newtonsoft.Json;

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    public class ConnectedTap
    {
        public string participantInn { get; set; }
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string participantKpp { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string fiasId { get; set; }
        public TeltaRexBindingList<WriteBeer> codes { get; set; }
    }
}
