using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.ModelSmartX_v2
{
    /// <summary>
    /// Запрос на аутентификацию (ПИН-код 12345 является стандартным)
    /// </summary>
    public class Auth
    {
        /// <summary>
        /// Запрос на аутентификацию (ПИН-код 12345 является стандартным)
        /// </summary>
        public Auth() { }

        /// <summary>
        /// Запрос на аутентификацию
        /// </summary>
        public Auth(string pin) { Pin = pin; }

        /// <summary>
        /// Without JsonProperty attributes these properties serialize as "Pin", "RememberPin" and
        /// "ReturnToken"; the parameterless constructor keeps the default PIN, the other one
        /// replaces it with whatever is passed, including null.
        /// </summary>
        public string Pin { get; set; } = "12345";

        /// <summary>
        /// Запомнить пин код для всего процесса работы программы
        /// </summary>
        public bool RememberPin { get; set; }

        /// <summary>
        /// Требуется ли вернуть сгенерированный токен?
        /// </summary>
        public bool ReturnToken { get; set; }
    }

    /// <summary>
    /// Ответ на запрос аутентификации
    /// </summary>
    public class AuthResponse
    {
        /// <summary>
        /// Same shape as the older AuthResponse, kept as a separate type in this namespace.
        /// </summary>
        [JsonProperty("messageDetail")]
        public string MessageDetail { get; set; }
        [JsonProperty("messageTitle")]
        public string MessageTitle { get; set; }
        /// <summary>
        /// Non-nullable; a missing key reads as 0.
        /// </summary>
        [JsonProperty("resultCode")]
        public long ResultCode { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// Expected to be filled only when ReturnToken was requested.
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }
    }

    /// <summary>
    /// Базовый запрос
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// Базовый запрос
        /// </summary>
        public BaseRequest() { }

        /// <summary>
        /// Базовый запрос
        /// </summary>
        /// <param name="cashier">Кассир</param>
        public BaseRequest(string cashier) { Cashier = cashier; }

        /// <summary>
        /// Empty by default so a request built with the parameterless constructor still sends
        /// "cashier": "". Because of NullValueHandling.Ignore the key is omitted only if the stored
        /// value ends up null. The limit here is 20 characters, not the 16 used by the older
        /// models.
        /// </summary>
        string cashier = string.Empty;

        /// <summary>
        /// Кассир
        /// </summary>
        [JsonProperty("cashier", NullValueHandling = NullValueHandling.Ignore)]
        public string Cashier { get { return cashier; } set { cashier = value.SafeSubstring(0, 20); } }

        /// <summary>
        /// Признак печати чека. Если false, то чек будет напечатан на ККМ, но не будет сохранен в БД
        /// </summary>
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
    }

    /// <summary>
    /// Базовый ответ
    ///Поля NumberCheck, Uid, FiscalInvoiceNumber, FiscalDocumentDateTime, FiscalDocumentNumber, FiscalReceiptNumber, TotalSum, FiscalInvoiceQrcodeUrl, FiscalSign, RegisterNumberSKO, PrivateEnterpriseNumber
    ///ChangeSum, OrdinalNumber, PrintSuccess, ResultCode, Rrn, TotalSum, Message, Nn, Tcr, TerminalId, Tid, date_print_check, DateTime, UID, TypeOperation, Amount
    ///DateTime, IsPrintSuccess, MessageDetail, MessageTitle, NumberCheck, RegisterNumberSKO, ResultCode, RRN, Type, UID
    /// </summary>
    public class BaseResponse
    {
        /// <summary>
        /// Kept as a string; no date parsing is done during deserialization.
        /// </summary>
        [JsonProperty("dateTime")]
        public string DateTime { get; set; }
        [JsonProperty("messageDetail")]
        public string MessageDetail { get; set; }
        [JsonProperty("messageTitle")]
        public string MessageTitle { get; set; }
        [JsonProperty("numberCheck")]
        public string NumberCheck { get; set; }
        [JsonProperty("registerNumberSKO")]
        public string RegisterNumberSKO { get; set; }
        /// <summary>
        /// A missing "resultCode" deserializes as 0.
        /// </summary>
        [JsonProperty("resultCode")]
        public long ResultCode { get; set; }
        [JsonProperty("rrn")]
        public string RRN { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("uid")]
        public string UID { get; set; }
        /// <summary>
        /// Nullable so that an absent flag stays distinguishable from false.
        /// </summary>
        [JsonProperty("isPrintSuccess")]
        public bool? IsPrintSuccess { get; set; }
        /// <summary>
        /// Total and Change are strings, so amounts keep the register's formatting and must be
        /// parsed by the caller.
        /// </summary>
        [JsonProperty("total")]
        public string Total { get; set; }
        [JsonProperty("change")]
        public string Change { get; set; }
    }


    /// <summary>
    /// A deferred cheque sent in the newer protocol. Info and Payments are left out of the JSON
    /// while null, but "currency" and "items" are always written.
    /// </summary>
    public class ChequeRequest
    {
        [JsonProperty("info", NullValueHandling = NullValueHandling.Ignore)]
        public ChequeInfo Info { get; set; }
        [JsonProperty("payments", NullValueHandling = NullValueHandling.Ignore)]
        public List<Payment> Payments { get; set; }
        /// <summary>
        /// Defaults to "BYN"; callers selling in another currency must overwrite it explicitly.
        /// </summary>
        [JsonProperty("currency")]
        public string Currency { get; set; } = "BYN";
        /// <summary>
        /// Initialized to an empty list, so a cheque without items serializes as "items": [] rather
        /// than null.
        /// </summary>
        [JsonProperty("items")]
        public List<SaleItemRequest> ItemList { get; set; } = new List<SaleItemRequest>();

        /// <summary>
        /// Leaves Info null, so the "info" key is omitted unless the caller assigns it.
        /// </summary>
        public ChequeRequest() { }
        /// <summary>
        /// Builds Info from the uuid and document number; ChequeInfo then keeps its defaults for
        /// ChequeType ("Postponed") and Type (null).
        /// </summary>
        public ChequeRequest(string uuid, string docNumber) 
        {
            // The document number goes into ChequeInfo.Name, replacing its default name.
            Info = new ChequeInfo(uuid, docNumber);
        }
    }

    /// <summary>
    /// Запрос на печать множества чеков
    /// </summary>
    public class ChequesListRequest
    {
        /// <summary>
        /// Starts as an empty list, so a request with no cheques still serializes the key.
        /// </summary>
        [JsonProperty("cheques")]
        public List<ChequeRequest> Cheques { get; set; } = new List<ChequeRequest>();
    }

    /// <summary>
    /// Запрос на печать множества чеков
    /// </summary>
    public class ChequeUuidRequest
    {
        /// <summary>
        /// Starts empty; the request serializes as "uuids": [] when nothing is added.
        /// </summary>
        [JsonProperty("uuids")]
        public List<string> Uuids { get; set; } = new List<string>();
    }

    /// <summary>
    /// Cheques uses an explicit key; Documents has no attribute, so it maps to "Documents" under
    /// Json.NET's default naming, and deserialization into it follows DocumentRequest's own
    /// property names.
    /// </summary>
    public class ChequesResponse : BaseResponse
    {
        /// <summary>
        /// Typed as ChequeRequest, so returned cheques deserialize with the same defaults as
        /// requests ("BYN", an empty item list) wherever the response omits a field.
        /// </summary>
        [JsonProperty("cheques")]
        public List<ChequeRequest> Cheques { get; set; }
        /// <summary>
        /// DocumentRequest declares no JsonProperty keys, so its fields bind by their C# names.
        /// </summary>
        public List<DocumentRequest> Documents { get; set; }
    }

    /// <summary>
    /// One payment within a deferred cheque or payment response; Sum is a string, so its format is
    /// whatever the caller or the register writes.
    /// </summary>
    public class Payment
    {
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("sum")]
        public string Sum { get; set; }
        /// <summary>
        /// Omitted from the JSON while null, so payments without a reference do not send "ref":
        /// null.
        /// </summary>
        [JsonProperty("ref", NullValueHandling = NullValueHandling.Ignore)]
        public string Ref { get; set; }
    }

    /// <summary>
    /// Header of a deferred cheque: identifier, display name and cheque type.
    /// </summary>
    public class ChequeInfo
    {
        /// <summary>
        /// Keeps the defaults: Name "Доставка", ChequeType "Postponed".
        /// </summary>
        public ChequeInfo() { }
        /// <summary>
        /// The docNumer parameter becomes Name, so the default "Доставка" is replaced by the
        /// document number.
        /// </summary>
        public ChequeInfo(string uuid, string docNumer) 
        {
            // UUID has no null handling, so a null uuid is sent as "uuid": null.
            UUID = uuid;
            // Passing null here sends "name": null, because Name has no NullValueHandling.
            Name = docNumer;
        }

        /// <summary>
        /// Always serialized, even when null.
        /// </summary>
        [JsonProperty("uuid")]
        public string UUID { get; set; }
        /// <summary>
        /// Omitted while null; neither constructor sets it.
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }
        /// <summary>
        /// The default display name applies only through the parameterless constructor; the other
        /// constructor overwrites it.
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; } = "Доставка";
        /// <summary>
        /// Defaults to "Postponed", so every cheque built here is sent as deferred unless
        /// ChequeType is reassigned; setting it to null drops the key altogether.
        /// </summary>
        [JsonProperty("chequeType", NullValueHandling = NullValueHandling.Ignore)]
        public string ChequeType { get; set; } = "Postponed";
    }

    /// <summary>
    /// Товар для чека, со стоимостью до 10000000
    /// </summary>
    public class SaleItemRequest
    {
        /// <summary>
        /// Стоимость товара
        /// </summary>
        [JsonProperty("price")]
        public decimal Price { get; set; }

        /// <summary>
        /// Omitted while null, so items without a code send no "code" key.
        /// </summary>
        [JsonProperty("code", NullValueHandling = NullValueHandling.Ignore)]
        public ItemCode Code { get; set; }

        /// <summary>
        /// Название товара, до 64 символов
        /// </summary>
        [JsonProperty("name")]
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Количество товара. Необязательный параметр. От 0 до 9999999999999999
        /// </summary>
        [JsonProperty("quantity")]
        public decimal Quantity { get; set; } = 1;

        /// <summary>
        /// Налоговая ставка
        /// </summary>
        [JsonProperty("taxRate", NullValueHandling = NullValueHandling.Ignore)]
        [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
        public TaxRate? TaxRate { get; set; }

        /// <summary>
        /// Omitted while null; an empty list is still sent as "markings": [].
        /// </summary>
        [JsonProperty("markings", NullValueHandling = NullValueHandling.Ignore)]
        public List<Markings> Markings { get; set; }
    }

    /// <summary>
    /// Item code as a type and value pair; both are strings and sent as given, null included.
    /// </summary>
    public class ItemCode
    {
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// With no JsonProperty attributes its properties bind by their own names, which Json.NET
    /// matches case-insensitively when reading. DateTime is a real System.DateTime here, unlike the
    /// string in BaseResponse, so an unparseable date fails deserialization.
    /// </summary>
    public class DocumentRequest
    {
        public System.DateTime DateTime { get; set; }
        public string MessageDetail { get; set; }
        public string MessageTitle { get; set; }
        public string NumberCheck { get; set; }
        public string RegisterNumberSKO { get; set; }
        /// <summary>
        /// An int, whereas BaseResponse uses a long for the same result code.
        /// </summary>
        public int ResultCode { get; set; }
        public string Rrn { get; set; }
        public string Type { get; set; }
        public string Uid { get; set; }
        public string Total { get; set; }
        public string Change { get; set; }
        /// <summary>
        /// Non-nullable, unlike BaseResponse.IsPrintSuccess, so an absent value reads as false.
        /// </summary>
        public bool IsPrintSuccess { get; set; }
        public MetaInfo MetaInfo { get; set; }
        public string Uuid { get; set; }
        public List<Payment> Payments { get; set; }
    }

    /// <summary>
    /// Bank terminal details attached to a returned document; keys bind by property name.
    /// </summary>
    public class MetaInfo
    {
        public string BankName { get; set; }
        public string TerminalId { get; set; }
        public string MerchantId { get; set; }
    }

    /// <summary>
    /// Payment for a deferred cheque identified by Uuid. All amounts are strings that default to
    /// "0", so a zero is still sent for every payment kind the caller leaves unset.
    /// </summary>
    public class PaymentChequeRequest
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
        /// <summary>
        /// Not serialized directly; PaymentMethodStr below carries it.
        /// </summary>
        [JsonIgnore]
        public CashlessType? PaymentMethod { get; set; }
        /// <summary>
        /// Uses the enum member name, and is left out of the JSON entirely while PaymentMethod is
        /// null.
        /// </summary>
        [JsonProperty("payment_method", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentMethodStr { get { return PaymentMethod == null ? null : PaymentMethod.ToString(); } }
        /// <summary>
        /// Plain auto-property with no trimming, unlike the other request types, so the length is
        /// sent exactly as given.
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get; set; }
        [JsonProperty("cash")]
        public string Cash { get; set; } = "0";
        [JsonProperty("cashless")]
        public string Cashless { get; set; } = "0";
        [JsonProperty("certificate")]
        public string Certificate { get; set; } = "0";
        /// <summary>
        /// Separate amount field for Oplati payments, defaulting to "0" like the other kinds.
        /// </summary>
        [JsonProperty("oplati")]
        public string Oplati { get; set; } = "0";
    }

    /// <summary>
    /// Rollback of one payment on a deferred cheque. Ref and Type are always written, null
    /// included; only payment_method is dropped while null.
    /// </summary>
    public class RollbackChequeRequest
    {
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("sum")]
        public string Sum { get; set; }
        [JsonProperty("ref")]
        public string Ref { get; set; }
        /// <summary>
        /// Serialized only through PaymentMethodStr.
        /// </summary>
        [JsonIgnore]
        public CashlessType? PaymentMethod { get; set; }
        /// <summary>
        /// Enum name via ToString; the key is omitted while PaymentMethod is null.
        /// </summary>
        [JsonProperty("payment_method", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentMethodStr { get { return PaymentMethod == null ? null : PaymentMethod.ToString(); } }
    }

    /// <summary>
    /// Adds what is left to pay (Remain) and the recorded payments to the base response fields.
    /// </summary>
    public class ChequePaymentResponse : BaseResponse
    {
        /// <summary>
        /// A string, so the remaining amount must be parsed before it is compared or added up.
        /// </summary>
        [JsonProperty("remain")]
        public string Remain { get; set; }
        [JsonProperty("uuid")]
        public string Uuid { get; set; }
        [JsonProperty("payments")]
        public List<Payment> Payments { get; set; }
    }

    /// <summary>
    /// Возврат товара на сумму
    /// </summary>
    public class MoneyBack
    {
        /// <summary>
        /// Empty by default, so "cashier": "" is sent when it is never set.
        /// </summary>
        string cashier = string.Empty;

        /// <summary>
        /// Кассир
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get { return cashier; } set { cashier = value.SafeSubstring(0, 16); } }

        /// <summary>
        /// Список с информационными объектами
        /// </summary> 
        [JsonProperty("itemList")]
        public List<SaleItem> ItemList { get; set; }

        /// <summary>
        /// Decimal amounts serialize as JSON numbers, unlike the string sums used by
        /// PaymentChequeRequest.
        /// </summary>
        [JsonProperty("cash")]
        public decimal Cash { get; set; }

        /// <summary>
        /// Cash and Cashless both default to 0 and are always sent.
        /// </summary>
        [JsonProperty("cashless")]
        public decimal Cashless { get; set; }

        /// <summary>
        /// Always sent, null included, since it has no null handling.
        /// </summary>
        [JsonProperty("rrn")]
        public string RRN { get; set; }

        /// <summary>
        /// Only exposed in the JSON through PaymentMethodStr.
        /// </summary>
        [JsonIgnore]
        public CashlessType? PaymentMethod { get; set; }

        /// <summary>
        /// The enum member name is sent; the key is left out while PaymentMethod is null.
        /// </summary>
        [JsonProperty("payment_method", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentMethodStr { get { return PaymentMethod == null ? null : PaymentMethod.ToString(); } }

        /// <summary>
        /// Название банковского пакета по возврату
        /// </summary>
        [JsonProperty("bank_package_name")]
        public string BankPackageName { get; set; }

        /// <summary>
        /// Признак печати чека. Если false, то чек будет напечатан на ККМ, но не будет сохранен в БД
        /// </summary>
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
    }

    /// <summary>
    /// Посылаемая на печать информация
    /// </summary>
    public class PrintBase64
    {
        /// <summary>
        /// Флаг того, что в качестве печатаемой информации служит изображение
        /// </summary>
        [JsonProperty("is_image")]
        public bool IsImage { get; set; } = false;

        /// <summary>
        /// Сама база64
        /// </summary>
        [JsonProperty("data_base64")]
        public string DataBase64 { get; set; }
    }

    /// <summary>
    /// Передача фискального комманда ONLINE-кассе для открытия фискального чека-оплаты
    /// </summary>
    public class ReportResponse
    {
        /// <summary>
        /// Уникальный идентификатор документа Дата-время в формате dd_mm_yyyy_hh_mm_ss_longIdRegARM
        ///NumberCheck - номер чека
        ///RegisterNumberSKO - Заводской номер СКО.
        ///AmountDocument - Сумма отчета (для отчета об открытии смены всегда равна нулю).
        ///AmountCurrency - Сумма в иностранной валюте (пока всегда равно нулю).
        ///SumSalePerShift - Сумма продаж за смену. В верхнеплавающей точке до 2 знаков после запятой.
        ///SumSaleCashPerShift - Сумма продаж наличными за смену.
        ///SumSaleCardPerShift - Сумма продаж картами за смену.
        ///SumMoneyBackPerShift - Сумма возвратов за смену. В верхнеплавающей точке до 2 знаков после запятой.
        ///SumMoneyBackCashPerShift - Сумма возвратов наличными за смену.
        ///SumMoneyBackCardPerShift - Сумма возвратов картами за смену.
        ///SumDepositPerShift - Сумма внесений за смену.
        ///SumWithdrawPerShift - Сумма выплат за смену.
        /// </summary>
        [JsonProperty("uid")]
        public string Uid { get; set; }
        /// <summary>
        /// Every amount below is a string, so callers parse sums themselves.
        /// </summary>
        [JsonProperty("numberCheck")]
        public string NumberCheck { get; set; }
        [JsonProperty("messageDetail")]
        public string MessageDetail { get; set; }
        [JsonProperty("messageTitle")]
        public string MessageTitle { get; set; }
        [JsonProperty("registerNumberSKO")]
        public string RegisterNumberSKO { get; set; }
        /// <summary>
        /// A missing "resultCode" deserializes as 0.
        /// </summary>
        [JsonProperty("resultCode")]
        public long ResultCode { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("dateOpenShift")]
        public string DateOpenShift { get; set; }
        [JsonProperty("dateCloseShift")]
        public string DateCloseShift { get; set; }
        [JsonProperty("amountDocument")]
        public string AmountDocument { get; set; }
        [JsonProperty("numberFirstCheck")]
        public string NumberFirstCheck { get; set; }
        [JsonProperty("numberLastCheck")]
        public string NumberLastCheck { get; set; }
        [JsonProperty("amountCurrency")]
        public string AmountCurrency { get; set; }
        /// <summary>
        /// Uses "sumSalePerShift" and adds card, other, cash-refund and card-refund sums that the
        /// older ReportResponse does not read; the two types are not interchangeable for one
        /// response.
        /// </summary>
        [JsonProperty("sumSalePerShift")]
        public string SumSalePerShift { get; set; }
        [JsonProperty("sumSaleCashPerShift")]
        public string SumSaleCashPerShift { get; set; }
        [JsonProperty("sumSaleCardPerShift")]
        public string SumSaleCardPerShift { get; set; }
        /// <summary>
        /// Other payment kinds are reported separately from cash and card.
        /// </summary>
        [JsonProperty("sumSaleOtherPerShift")]
        public string SumSaleOtherPerShift { get; set; }
        [JsonProperty("sumMoneyBackPerShift")]
        public string SumMoneyBackPerShift { get; set; }
        [JsonProperty("sumMoneyBackCashPerShift")]
        public string SumMoneyBackCashPerShift { get; set; }
        [JsonProperty("sumMoneyBackCardPerShift")]
        public string SumMoneyBackCardPerShift { get; set; }
        /// <summary>
        /// Refunds by other payment kinds, reported separately from cash and card.
        /// </summary>
        [JsonProperty("sumMoneyBackOtherPerShift")]
        public string SumMoneyBackOtherPerShift { get; set; }
        [JsonProperty("sumDepositPerShift")]
        public string SumDepositPerShift { get; set; }
        [JsonProperty("sumWithdrawPerShift")]
        public string SumWithdrawPerShift { get; set; }
        /// <summary>
        /// Null when the register leaves out the key.
        /// </summary>
        [JsonProperty("isPrintSuccess")]
        public bool? IsPrintSuccess { get; set; }
    }

}
