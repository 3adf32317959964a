/*
 * Json.NET body asking for cheque ChequeNumber to be sent to each address in Emails.
 */
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    public class SendEmail
    {
        [JsonProperty("chequeNumber")]
        public long ChequeNumber { get; set; }

        [JsonProperty("emails")]
        public string[] Emails { get; set; }
    }
}
