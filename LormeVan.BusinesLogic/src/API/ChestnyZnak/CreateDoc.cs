/*
 * Request envelope whose JSON carries doc only as product_document, the UTF-8 bytes of doc in
 * Base64, so doc must be set before serializing; document_format and type default to MANUAL and
 * CONNECT_TAP.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    public class CreateDoc
    {
        [JsonIgnore]
        public string doc { get; set; }
        public string product_document
        {
            get
            {
                return Convert.ToBase64String(Encoding.UTF8.GetBytes(doc));
            }
        }
        public string signature { get; set; }
        public string document_format { get; set; } = "MANUAL";
        public string type { get; set; } = "CONNECT_TAP";
    }
}
