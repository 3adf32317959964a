using Newtonsoft.Json;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.ATOLWEBServer
{
    /// <summary>
    /// Null properties are left out of the JSON, so unset fields are not sent at all.
    /// </summary>
    public class ATOLWEBCommon
    {
        /// <summary>
        /// Номер сообщения (защита от повторов, одинаковые задания должны иметь одинаковые номера).
        /// </summary>
        [JsonProperty("number", NullValueHandling = NullValueHandling.Ignore)]
        public int? Number { get; set; }

        /// <summary>
        /// Уникальный идентификатор сообщения
        /// </summary>
        [JsonProperty("uuid", NullValueHandling = NullValueHandling.Ignore)]
        public string Uuid { get; set; }

        /// <summary>
        /// ККТ заблокирована
        /// </summary>
        [JsonProperty("isBlocked", NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsBlocked { get; set; }

        /// <summary>
        /// UUID сообщения вызвавшего блокировку ККТ
        /// </summary>
        [JsonProperty("blockedUUID", NullValueHandling = NullValueHandling.Ignore)]
        public string BlockedUUID { get; set; }

        /// <summary>
        /// Информация об устройстве
        /// </summary>
        [JsonProperty("deviceInfo", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceInfo DeviceInfo { get; set; }

        /// <summary>
        /// Задания на выполнение
        /// </summary>
        [JsonProperty("request", NullValueHandling = NullValueHandling.Ignore)]
        public IList<Request> Request { get; set; }

        /// <summary>
        /// Результаты выполнения заданий
        /// </summary>
        [JsonProperty("results", NullValueHandling = NullValueHandling.Ignore)]
        public IList<Result> Results { get; set; }

        /// <summary>
        /// Состояние ККТ
        /// </summary>
        [JsonProperty("deviceStatus", NullValueHandling = NullValueHandling.Ignore)]
        public DeviceStatus DeviceStatus { get; set; }

        /// <summary>
        /// Состояние смены
        /// </summary>
        [JsonProperty("shiftStatus", NullValueHandling = NullValueHandling.Ignore)]
        public ShiftStatus ShiftStatus { get; set; }

        /// <summary>
        /// Состояние ФН
        /// </summary>
        [JsonProperty("fnStatus", NullValueHandling = NullValueHandling.Ignore)]
        public FnStatus FnStatus { get; set; }

        /// <summary>
        /// Ошибки обслуживания
        /// </summary>
        [JsonProperty("error", NullValueHandling = NullValueHandling.Ignore)]
        public Error Error { get; set; }

    }

    public class Request
    {
        /// <summary>
        /// Тип операции
        /// </summary>
        [JsonProperty("type")]
        public string Type { get; set; }

        /// <summary>
        /// Чек только в электронной форме
        /// </summary>
        [JsonProperty("electronically", NullValueHandling = NullValueHandling.Ignore)]
        public bool Electronically { get; set; }

        /// <summary>
        /// Дата и время пробития чека
        /// </summary>
        [JsonProperty("dateTime", NullValueHandling = NullValueHandling.Ignore)]
        public string DateTime { get; set; }

        /// <summary>
        /// Зав.номер ККТ
        /// </summary>
        [JsonProperty("deviceID", NullValueHandling = NullValueHandling.Ignore)]
        public string DeviceID { get; set; }

        /// <summary>
        /// Оператор
        /// </summary>
        [JsonProperty("operator", NullValueHandling = NullValueHandling.Ignore)]
        public Person Operator { get; set; }

        /// <summary>
        /// Информация о клиенте
        /// </summary>
        [JsonProperty("clientInfo", NullValueHandling = NullValueHandling.Ignore)]
        public Person Client { get; set; }

        /// <summary>
        /// СНО
        /// </summary>
        [JsonProperty("taxationType", NullValueHandling = NullValueHandling.Ignore)]
        public string TaxationType { get; set; }

        /// <summary>
        /// Товары
        /// </summary>
        [JsonProperty("items", NullValueHandling = NullValueHandling.Ignore)]
        public IList<Item> Items { get; set; }

        /// <summary>
        /// Формы оплат
        /// </summary>
        [JsonProperty("payments", NullValueHandling = NullValueHandling.Ignore)]
        public IList<Payment> Payments { get; set; }

        /// <summary>
        /// Итоговая сумма
        /// </summary>
        [JsonProperty("total", NullValueHandling = NullValueHandling.Ignore)]
        public double? Total { get; set; }

        /// <summary>
        /// Сумма оплаты наличными
        /// </summary>
        [JsonProperty("cashSum", NullValueHandling = NullValueHandling.Ignore)]
        public double CashSum { get; set; }
    }

    public class Person
    {
        /// <summary>
        /// Наименование
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        [JsonProperty("vatin", NullValueHandling = NullValueHandling.Ignore)]
        public string Vatin { get; set; }

        /// <summary>
        /// Адрес покупателя для отправки электронного чека
        /// </summary>
        [JsonProperty("emailOrPhone", NullValueHandling = NullValueHandling.Ignore)]
        public string EmailOrPhone { get; set; }
    }
}
