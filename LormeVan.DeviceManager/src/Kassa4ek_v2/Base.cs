using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek_v2
{
    /// <summary>
    /// Common fields of every Kassa4ek_v2 request; null strings are left out of the JSON.
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// Уникальный идентификатор запроса на фискализацию чека
        /// </summary>
        [JsonProperty("request_uid", NullValueHandling = NullValueHandling.Ignore)]
        public string RequestUid { get; set; }

        /// <summary>
        /// Код программы кассира, формирующей документ
        /// </summary>
        [JsonProperty("cashier_software_code", NullValueHandling = NullValueHandling.Ignore)]
        public string SoftwareCode { get; set; }

        /// <summary>
        /// Признак печати ФД
        /// </summary>
        [JsonProperty("is_print", NullValueHandling = NullValueHandling.Ignore)]
        public bool IsPrint { get; set; } = true;

        public BaseRequest()
        { }

        /// <summary>
        /// The given id is sent as request_uid, the key the service uses for this request.
        /// </summary>
        public BaseRequest(string requestUid)
        {
            RequestUid = requestUid;
        }
    }

    /// <summary>
    /// Error fields shared by every Kassa4ek_v2 reply.
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// Код ошибки
        /// </summary>
        [JsonProperty("code")]
        public string ErrorCode { get; set; }

        /// <summary>
        /// Описание ошибки
        /// </summary>
        [JsonProperty("message")]
        public string ErrorMessage { get; set; }
    }
}
