using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.POS.RU.SBP
{
    /// <summary>
    /// Привязка кассовой ссылки СБП к терминалу.
    /// </summary>
    public class CashRegisterBindRequest
    {
        [JsonProperty("merchantId")]
        public string MerchantId { get; set; }

        [JsonProperty("qrcId")]
        public string QrcId { get; set; }

        [JsonProperty("paymentMethodData")]
        public List<PaymentMethodData> PaymentMethodData { get; set; }
    }

    public class PaymentMethodData
    {
        [JsonProperty("paymentServiceId")]
        public string PaymentServiceId { get; set; }
    }

    public class CashRegisterBindResponse
    {
        [JsonProperty("message")]
        public CashRegisterBindMessage Message { get; set; }

        [JsonProperty("nfcParams")]
        public CashRegisterNfcParams NfcParams { get; set; }
    }

    public class CashRegisterBindMessage
    {
        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("text")]
        public string Text { get; set; }
    }

    public class CashRegisterNfcParams
    {
        /// <summary>
        /// Идентификатор терминала (terminalId).
        /// </summary>
        [JsonProperty("tid")]
        public string Tid { get; set; }
    }

    /// <summary>
    /// Создание заказа (активация кассовой ссылки) на сумму в копейках.
    /// </summary>
    public class CashRegisterCreateOrderRequest
    {
        [JsonProperty("scenario")]
        public string Scenario { get; set; }

        [JsonProperty("merchantId")]
        public string MerchantId { get; set; }

        [JsonProperty("terminalId")]
        public string TerminalId { get; set; }

        [JsonProperty("qrcId")]
        public string QrcId { get; set; }

        [JsonProperty("partnerOrderNumber")]
        public string PartnerOrderNumber { get; set; }

        [JsonProperty("amount")]
        public long Amount { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        [JsonProperty("ttl")]
        public int Ttl { get; set; }

        [JsonProperty("paymentPurpose", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentPurpose { get; set; }
    }

    /// <summary>
    /// Код и описание ошибки, общие для ответов по заказу.
    /// </summary>
    public class CashRegisterOrderResponse
    {
        [JsonProperty("errorCode")]
        public string ErrorCode { get; set; }

        [JsonProperty("errorDescription")]
        public string ErrorDescription { get; set; }
    }

    public class CashRegisterCreateOrderResponse : CashRegisterOrderResponse
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("paramsId")]
        public string ParamsId { get; set; }
    }

    public class CashRegisterOrderStatusResponse : CashRegisterOrderResponse
    {
        [JsonProperty("status")]
        public string OrderStatus { get; set; }
    }

    /// <summary>
    /// Отмена заказа: по orderId или по terminalId и partnerOrderNumber.
    /// </summary>
    public class CashRegisterRevokeRequest
    {
        [JsonProperty("orderId", NullValueHandling = NullValueHandling.Ignore)]
        public string OrderId { get; set; }

        [JsonProperty("terminalId", NullValueHandling = NullValueHandling.Ignore)]
        public string TerminalId { get; set; }

        [JsonProperty("partnerOrderNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string PartnerOrderNumber { get; set; }
    }

    public class CashRegisterRevokeResponse : CashRegisterOrderResponse
    {
        [JsonProperty("status")]
        public string OrderStatus { get; set; }
    }
}
