/*
 * Json.NET shape of a shift report in the second API. The common reply fields (error code and
 * message, request uid, account number, document number and unique code) come from CommonResponse.
 * This class adds the unp text and a list of parts, each holding one currency's decimal totals by
 * operation and by payment kind.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek_v2
{
    public class ReportResponse : CommonResponse
    {
        [JsonProperty("unp")]
        public string Unp { get; set; }

        /// <summary>
        /// Null when the reply has no parts key, so callers must check it before iterating.
        /// </summary>
        [JsonProperty("parts")]
        public List<ReportPartResponse> Parts { get; set; }
    }

    public class ReportPartResponse
    {
        [JsonProperty("currency")]
        public string Currency { get; set; }
        [JsonProperty("deposit_amount")]
        public decimal DepositAmount { get; set; }
        [JsonProperty("withdraw_amount")]
        public decimal WithdrawAmount { get; set; }
        [JsonProperty("refunds_amount")]
        public decimal RefundsAmount { get; set; }
        [JsonProperty("cancels_amount")]
        public decimal CancelsAmount { get; set; }
        [JsonProperty("corrections_amount")]
        public decimal CorrectionsAmount { get; set; }
        [JsonProperty("unregistred_cancels_amount")]
        public decimal UnregistredCancelsAmount { get; set; }
        [JsonProperty("cash_amount")]
        public decimal CashAmount { get; set; }
        [JsonProperty("card_amount")]
        public decimal CardAmount { get; set; }
        [JsonProperty("another_amount")]
        public decimal AnotherAmount { get; set; }
        [JsonProperty("amount")]
        public decimal Amount { get; set; }
    }
}
