using Newtonsoft.Json;

namespace ZalvaLio.API.BY.OplatiBy
{
    /// <summary>
    /// общие параметры для запроса-ответа
    /// </summary>
    public class OplatiByCommon
    {
        /// <summary>
        /// код типа платежа
        /// 2-динамический QR-код: сформируйте данные к оплате для отображения динамического QR-кода
        /// </summary>
        [JsonProperty("paymentMode", NullValueHandling = NullValueHandling.Ignore)]
        public int PaymentMode { get; set; }
        /// <summary>
        /// свернутая строка QR-кода для оплаты
        /// </summary>
        [JsonProperty("dynamicQR", NullValueHandling = NullValueHandling.Ignore)]
        public string DynamicQR { get; set; }
        /// <summary>
        /// номер сессии потребителя, используемый для оплаты
        /// </summary>
        [JsonProperty("sessionId", NullValueHandling = NullValueHandling.Ignore)]
        public long? SessionId { get; set; }
        /// <summary>
        /// Идентификатор платежу
        /// </summary>
        [JsonProperty("paymentId", NullValueHandling = NullValueHandling.Ignore)]
        public long? PaymentId { get; set; }
        /// <summary>
        /// Статус потребителя
        /// </summary>
        [JsonProperty("status", NullValueHandling = NullValueHandling.Ignore)]
        public int? Status { get; set; }
    }
}
