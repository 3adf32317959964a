using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.iKassaCloud
{
    /// <summary>
    /// Ответ на запрос токена (oauth/token).
    /// </summary>
    public class Auth : Base
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }

    /// <summary>
    /// Данные запроса: чек (позиции и оплаты) или внесение/изъятие (кассир и сумма).
    /// </summary>
    public class Common
    {
        [JsonProperty("header")]
        public Header Header { get; set; } = new Header();

        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore)]
        public List<SaleItem> Items { get; set; }

        [JsonProperty("payments", NullValueHandling = NullValueHandling.Ignore)]
        public List<PaymentItem> Payments { get; set; }

        [JsonProperty("sum", NullValueHandling = NullValueHandling.Ignore)]
        public int? Sum { get; set; }
    }

    public class Header
    {
        [JsonProperty("cashier", NullValueHandling = NullValueHandling.Ignore)]
        public string Cashier { get; set; }
    }

    /// <summary>
    /// Позиция чека: цена в сотых, количество в тысячных.
    /// </summary>
    public class SaleItem
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("price")]
        public int Price { get; set; }

        [JsonProperty("quantity")]
        public int Quantity { get; set; }

        [JsonProperty("tax")]
        public string Tax { get; set; }

        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public ItemCode Code { get; set; }
    }

    public class ItemCode
    {
        [JsonProperty("scan")]
        public List<Scan> Scan { get; set; }
    }

    public class Scan
    {
        [JsonProperty("ukz")]
        public string UKZ { get; set; }
    }

    public class PaymentItem
    {
        [JsonProperty("type")]
        public int Type { get; set; }
    }

    /// <summary>
    /// Ответ на закрытие смены (Z отчёт).
    /// </summary>
    public class CloseShift : Base
    {
        [JsonProperty("number")]
        public int Number { get; set; }

        [JsonProperty("uuid")]
        public string UUID { get; set; }
    }
}
