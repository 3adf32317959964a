using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek_v2
{
    /// <summary>
    /// Usual success reply; the error fields come from BaseResponse.
    /// </summary>
    public class CommonResponse : BaseResponse
    {
        /// <summary>
        ///  Уникальный идентификатор запроса на фискализацию чека
        /// </summary>
        [JsonProperty("request_uid", NullValueHandling = NullValueHandling.Ignore)]
        public string RequestUid { get; set; }

        /// <summary>
        /// Регистрационный номер ККМ
        /// </summary>
        [JsonProperty("account_number")]
        public int AccountNumber { get; set; }

        /// <summary>
        /// Порядковый номер документа
        /// </summary>
        [JsonProperty("document_number")]
        public int DocumentNumber { get; set; }

        /// <summary>
        /// Уникальный идентификатор документа
        /// </summary>
        [JsonProperty("unique_code")]
        public string UniqueCode { get; set; }
    }
}
