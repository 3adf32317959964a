/*
 * Json.NET shapes for one sale line and its optional parts. Each line carries a name, a type code,
 * a price and a quantity as text, a discount and a tax rate; marking codes and a section are
 * nested objects that are left out of the JSON when null.
 */
using System.Collections.Generic;
using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    public class SaleItem
    {
        [JsonProperty("nameTitle")]
        public string NameTitle { get; set; }

        [JsonProperty("typeCode")]
        public long TypeCode { get; set; }

        /// <summary>
        /// CodeNumber defaults to "0" and Amount to "1", so a line built without them is sent as
        /// one unit with code "0".
        /// </summary>
        [JsonProperty("codeNumber")]
        public string CodeNumber { get; set; } = "0";

        [JsonProperty("price")]
        public string Price { get; set; }

        [JsonProperty("amount")]
        public string Amount { get; set; } = "1";

        [JsonProperty("isPercentDiscount")]
        public bool IsPercentDiscount { get; set; }

        [JsonProperty("discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// The enum value is written by name in camel case, so a member named FooBar goes out as
        /// "fooBar"; a null rate is written as JSON null.
        /// </summary>
        [JsonProperty("taxRate")]
        [JsonConverter(typeof(StringEnumConverter), new object[] { typeof(CamelCaseNamingStrategy) })]
        public TaxRate? TaxRate { get; set; }

        [JsonProperty("markings", NullValueHandling = NullValueHandling.Ignore)]
        public List<Markings> Markings { get; set; }

        [JsonProperty("section", NullValueHandling = NullValueHandling.Ignore)]
        public Section Section { get; set; }
    }
    public class Section
    {
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public int? Code { get; set; }
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
    public class Markings
    {
        [JsonProperty("si", NullValueHandling = NullValueHandling.Ignore)]
        public string SI { get; set; }
        [JsonProperty("ukz", NullValueHandling = NullValueHandling.Ignore)]
        public string UKZ { get; set; }
        [JsonProperty("unknown", NullValueHandling = NullValueHandling.Ignore)]
        public string Unknown { get; set; }
    }
}
