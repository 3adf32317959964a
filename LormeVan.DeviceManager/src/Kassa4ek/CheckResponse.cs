/*
 * Json.NET shape of a receipt result: the document number, unique code, currency and totals per
 * payment kind, with the money values kept as the strings sent instead of being parsed to numbers.
 */
using System;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek
{
    public class CheckResponse
    {
        [JsonProperty("typeCheck")]
        public string TypeCheck { get; set; }

        [JsonProperty("totalAmount")]
        public string TotalAmount { get; set; }

        [JsonProperty("numDoc")]
        public int NumDoc { get; set; }

        [JsonProperty("unique_code")]
        public string UniqueCode { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }


        [JsonProperty("amountOfCard")]
        public string AmountOfCard { get; set; }


        [JsonProperty("amountOfCash")]
        public string AmountOfCash { get; set; }


        [JsonProperty("amountOfAnother")]
        public string AmountOfAnother { get; set; }

        [JsonProperty("change")]
        public string Change { get; set; }

        [JsonProperty("amountOfTotalDiscount")]
        public string AmountOfTotalDiscount { get; set; }


        /// <summary>
        /// Unlike the other fields, this one is parsed into a DateTime by Json.NET, so text it
        /// cannot read as a date makes deserialization throw.
        /// </summary>
        [JsonProperty("dateTime")]
        public DateTime DateTime { get; set; }
    }
}
