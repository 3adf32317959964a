/*
 * Json.NET shape of a shift report from the Kassa4ek device. Most operation kinds come as a pair
 * of a decimal amount and an int count, for deposits, withdrawals, refunds, cancels, corrections
 * and unregistered cancels. Totals per payment kind follow, then the first and last document
 * numbers. Only the shift-open time is parsed to DateTime, so an unreadable value there fails the
 * whole read, while the report time and shift-close time stay strings.
 */
using System;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Kassa4ek
{
    public class ReportResponse
    {
        [JsonProperty("unp")]
        public string Unp { get; set; }

        [JsonProperty("regNum")]
        public int RegNum { get; set; }

        [JsonProperty("numDoc")]
        public int NumDoc { get; set; }

        [JsonProperty("dateTimeOfShiftOpen")]
        public DateTime DateTimeOfShiftOpen { get; set; }

        [JsonProperty("currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Amounts here are decimals, unlike the string amounts in CheckResponse, so Json.NET
        /// accepts either JSON numbers or numeric strings for them.
        /// </summary>
        [JsonProperty("amountOfDeposit")]
        public decimal AmountOfDeposit { get; set; }

        [JsonProperty("numberOfDeposit")]
        public int NumberOfDeposit { get; set; }

        [JsonProperty("amountOfWithdraw")]
        public decimal AmountOfWithdraw { get; set; }

        [JsonProperty("numberOfWithdraw")]
        public int NumberOfWithdraw { get; set; }

        [JsonProperty("amountOfRefunds")]
        public decimal AmountOfRefunds { get; set; }

        [JsonProperty("numberOfRefunds")]
        public int NumberOfRefunds { get; set; }

        [JsonProperty("amountOfCancels")]
        public decimal AmountOfCancels { get; set; }

        [JsonProperty("numberOfCancels")]
        public int NumberOfCancels { get; set; }

        [JsonProperty("amountOfCorrections")]
        public decimal AmountOfCorrections { get; set; }

        [JsonProperty("numberOfCorrections")]
        public int NumberOfCorrections { get; set; }

        [JsonProperty("amountOfUnregisteredCancels")]
        public decimal AmountOfUnregisteredCancels { get; set; }

        [JsonProperty("numberOfUnregisteredCancels")]
        public int NumberOfUnregisteredCancels { get; set; }

        [JsonProperty("amountOfCash")]
        public decimal AmountOfCash { get; set; }

        [JsonProperty("amountOfCard")]
        public decimal AmountOfCard { get; set; }

        [JsonProperty("amountOfAnother")]
        public decimal AmountOfAnother { get; set; }

        [JsonProperty("totalAmount")]
        public decimal TotalAmount { get; set; }

        [JsonProperty("firstDocumentNumber")]
        public int FirstDocumentNumber { get; set; }

        [JsonProperty("lastDocumentNumber")]
        public int LastDocumentNumber { get; set; }

        [JsonProperty("dateTime")]
        public string DateTime { get; set; }

        /// <summary>
        /// Left as text, so a missing close time binds as null instead of failing.
        /// </summary>
        [JsonProperty("dateTimeOfShiftClose")]
        public string DateTimeOfShiftClose { get; set; }

        [JsonProperty("unique_code")]
        public string UniqueCode { get; set; }
    }
}
