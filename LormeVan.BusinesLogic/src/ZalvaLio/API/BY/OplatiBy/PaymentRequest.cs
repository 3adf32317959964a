using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZalvaLio.API.BY.OplatiBy
{
    /// <summary>
    /// запрос в сервис оплаты
    /// </summary>
    public class PaymentRequest
    {
        /// <summary>
        /// Номер текущей смены 
        /// </summary>
        [JsonProperty("shift", NullValueHandling = NullValueHandling.Ignore)]
        public string Shift { get; set; }
        /// <summary>
        /// Сумма платежа
        /// </summary>
        [JsonProperty("sum", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Sum { get; set; }
        /// <summary>
        /// Номер операции из кассы 
        /// </summary>
        [JsonProperty("orderNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string OrderNumber { get; set; }
        /// <summary>
        /// Идентификатор сессии потребителя в формате UNIX TIMESTAMP, выданный сервисом ОПЛАТИ.BY
        /// </summary>
        [JsonProperty("sessionId", NullValueHandling = NullValueHandling.Ignore)]
        public long SessionId { get; set; }
        /// <summary>
        /// сведенья о проведенной операции 
        /// </summary>
        [JsonProperty("details", NullValueHandling = NullValueHandling.Ignore)]
        public Details Details { get; set; }
    }

    /// <summary>
    /// Receipt block sent with a payment or reversal; Title, HeaderInfo, FooterInfo and
    /// LoyaltyCardNumber are never set by the shown callers, so as null they are left out of the
    /// JSON.
    /// </summary>
    public class Details
    {
        /// <summary>
        /// Номер чека
        /// </summary>
        [JsonProperty("receiptNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string ReceiptNumber { get; set; }
        /// <summary>
        /// Имя оператора (кассира)
        /// </summary>
        [JsonProperty("cashierName", NullValueHandling = NullValueHandling.Ignore)]
        public string CashierName { get; set; }
        /// <summary>
        /// Регистрационный номер оборудования
        /// </summary>
        [JsonProperty("regNum", NullValueHandling = NullValueHandling.Ignore)]
        public string RegNum { get; set; }
        /// <summary>
        /// Номер карточки лояльности
        /// </summary>
        [JsonProperty("loyaltyCardNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string LoyaltyCardNumber { get; set; }
        /// <summary>
        /// позиции чека
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore)]
        public List<Item> Items { get; set; }
        /// <summary>
        /// Сумма операции из позиций
        /// </summary>
        [JsonProperty("amountTotal", NullValueHandling = NullValueHandling.Ignore)]
        public decimal AmountTotal { get; set; }
        /// <summary>
        /// Заголовок чека. Строки разделены \n
        /// </summary>
        [JsonProperty("headerInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string HeaderInfo { get; set; }
        /// <summary>
        /// Заключение чека. Строки разделены \n
        /// </summary>
        [JsonProperty("footerInfo", NullValueHandling = NullValueHandling.Ignore)]
        public string FooterInfo { get; set; }
        /// <summary>
        /// Название, отображаемое в истории платежей
        /// </summary>
        [JsonProperty("title", NullValueHandling = NullValueHandling.Ignore)]
        public string Title { get; set; }
    }

    /// <summary>
    /// One receipt line. Quantity, Price and Cost are non-nullable decimals, so
    /// NullValueHandling.Ignore never drops them and a zero is still sent as 0.
    /// </summary>
    public class Item
    {
        /// <summary>
        /// Название товара в чеке
        /// </summary>
        [JsonProperty("name", NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
        /// <summary>
        /// штрих код товара 
        /// </summary>
        [JsonProperty("barcode", NullValueHandling = NullValueHandling.Ignore)]
        public string Barcode { get; set; }
        /// <summary>
        /// количество
        /// </summary>
        [JsonProperty("quantity", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Quantity { get; set; }
        /// <summary>
        /// единица измерения
        /// </summary>
        [JsonProperty("unit", NullValueHandling = NullValueHandling.Ignore)]
        public string Unit { get; set; }
        /// <summary>
        /// цена за единицу
        /// </summary>
        [JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Price { get; set; }
        /// <summary>
        /// сумма позиции
        /// </summary>
        [JsonProperty("cost", NullValueHandling = NullValueHandling.Ignore)]
        public decimal Cost { get; set; }
        /// <summary>
        /// счет (для оплаты услуг)
        /// </summary>
        [JsonProperty("account", NullValueHandling = NullValueHandling.Ignore)]
        public string Account { get; set; }
        /// <summary>
        /// тип позиции
        /// 1 - товар
        /// 2 - услуга
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public int Type { get; set; } = 1;
    }
}
