/*
 * Plain Json.NET shapes for two replies read from the Kassa4ek device: an error made of a code and
 * a description, and a device description with its identity, version fields and line width.
 */
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek
{
    public class ErrorResponse
    {
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorDescription")]
        public string ErrorDescription { get; set; }
    }

    public class DeviceResponse
    {
        [JsonProperty("identifier")]
        public string Identifier { get; set; }

        [JsonProperty("manufacturer")]
        public string Manufacturer { get; set; }

        [JsonProperty("model")]
        public string Model { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        /// <summary>
        /// The number of characters that fit on one printed line, read as an int.
        /// </summary>
        [JsonProperty("symbolsPerLine")]
        public int SymbolsPerLine { get; set; }

        [JsonProperty("wfVer1")]
        public int WfVer1 { get; set; }

        [JsonProperty("wfVer2")]
        public int WfVer2 { get; set; }
    }
}
