using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek_v2
{
    /// <summary>
    /// A refund has the same body as a receipt plus the RRN of the original card sale.
    /// </summary>
    public class RefundRequest : ReceiptRequest
    {
        public RefundRequest()
            : base()
        { }

        public RefundRequest(string request)
            : base(request)
        { }

        /// <summary>
        /// RRN транзакции первоначальной продажи, по которой осуществляется возврат средств
        /// </summary>
        [JsonProperty("transaction_rrn", NullValueHandling = NullValueHandling.Ignore)]
        public string TransactionRrn { get; set; }
    }
}
