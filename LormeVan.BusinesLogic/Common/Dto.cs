using System.Collections.Generic;

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Запрос статуса заказа QR-оплаты
    /// </summary>
    public class SberPayQrStatus
    {
        public string RqUid { get; set; }
        public string RqTm { get; set; }
        public string OrderId { get; set; }
    }

    /// <summary>
    /// Создание заказа QR-оплаты
    /// </summary>
    public class SberPayQrOrder
    {
        public string RqUid { get; set; }
        public string RqTm { get; set; }
        public string MemberId { get; set; }
        public string OrderNumber { get; set; }
        public string OrderCreateDate { get; set; }
        public List<SberPayQrOrderPosition> positions { get; set; }
        public string IdQr { get; set; }
        public int OrderSum { get; set; }
        public string Currency { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// Позиция заказа QR-оплаты
    /// </summary>
    public class SberPayQrOrderPosition
    {
        public string PositionName { get; set; }
        public int PositionSum { get; set; }
    }

    /// <summary>
    /// Ответ на создание заказа и на запрос статуса
    /// </summary>
    public class SberPayQrCommon
    {
        public SberPayQrCommonStatus Status { get; set; }
    }

    public class SberPayQrCommonStatus
    {
        public string OrderId { get; set; }
        public string OrderState { get; set; }
        public string OrderFormUrl { get; set; }
    }

    /// <summary>
    /// Ответ на запрос токена
    /// </summary>
    public class SberPayQrToken
    {
        [Newtonsoft.Json.JsonProperty("access_token")]
        public string AccessToken { get; set; }
    }

    /// <summary>
    /// Курсы валют ЦБ
    /// </summary>
    public class CbrXmlDaily
    {
        public CbrValutes Valute { get; set; }
    }

    public class CbrValutes
    {
        public CbrValute EUR { get; set; }
        public CbrValute USD { get; set; }
        public CbrValute CNY { get; set; }
    }

    public class CbrValute
    {
        public double Value { get; set; }
    }
}

namespace LormeVan.BusinesLogic.API.ChestnyZnak
{
    /// <summary>
    /// Список CDN-площадок Честного знака
    /// </summary>
    public class ResponseHost
    {
        public List<Host> Hosts { get; set; } = new List<Host>();
    }

    public class Host
    {
        public string Value { get; set; }
    }

    /// <summary>
    /// Страница списка кодов идентификации
    /// </summary>
    public class IncomingDocument
    {
        public List<ResultExcises> result { get; set; }
        public bool isLastPage { get; set; }
    }
}
