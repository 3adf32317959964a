using System.Collections.Generic;
using Newtonsoft.Json;

namespace LormeVan.DeviceManager.POS.TransLink
{
    /// <summary>
    /// Запрос к терминалу: токен лицензии (открытие сеанса) или команда с параметрами.
    /// </summary>
    public class Base
    {
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string LicenseToken { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Header Header { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public Params Params { get; set; }
    }

    public class Header
    {
        public Header()
        {
        }

        public Header(string type)
        {
            Type = type;
        }

        /// <summary>
        /// Команда терминалу (CLOSEDAY, AUTHORIZE, CLOSEDOC...).
        /// </summary>
        public string Type { get; set; }
    }

    /// <summary>
    /// Параметры команды; не заданные не передаются.
    /// </summary>
    [JsonObject(ItemNullValueHandling = NullValueHandling.Ignore)]
    public class Params
    {
        public string OperatorId { get; set; }

        public string OperatorName { get; set; }

        public int? Amount { get; set; }

        public string CurrenceCode { get; set; }

        public string DocumentNr { get; set; }

        public string RRN { get; set; }

        public string PosOperation { get; set; }

        public string IdleText { get; set; }

        public string Language { get; set; }

        public string EcrVersion { get; set; }

        public string Text { get; set; }

        public List<string> Operations { get; set; }
    }

    /// <summary>
    /// Результат команды (и токен доступа в ответе на открытие сеанса).
    /// </summary>
    public class TypeResult
    {
        public string ResultCode { get; set; }

        public string ResultMessage { get; set; }

        public string AccessToken { get; set; }
    }

    /// <summary>
    /// Событие терминала (getEvent).
    /// </summary>
    public class Event
    {
        public string EventName { get; set; }

        public EventProperties Properties { get; set; }

        public TypeResult TypeResult { get; set; }
    }

    public class EventProperties
    {
        public string State { get; set; }

        public string OperationId { get; set; }

        public string RRN { get; set; }

        public string ReceiptText { get; set; }

        public bool AllowAuthorize { get; set; }
    }
}
