using LormeVan.BusinesLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;

namespace LormeVan.DeviceManager.SmartXCommon
{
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
    /// Отправка электронного чека на почты
    /// </summary>
    public class SendEmail
    {
        /// <summary>
        /// Номер чека
        /// </summary>
        [JsonProperty("chequeNumber")]
        public long ChequeNumber { get; set; }

        /// <summary>
        /// Список почт для отправки
        /// </summary>
        [JsonProperty("emails")]
        public string[] Emails { get; set; }
    }

    /// <summary>
    /// Товар для чека, со стоимостью до 100000000
    /// </summary>
    public class SaleItem
    {
        /// <summary>
        /// Название товара, до 256 символов
        /// </summary>
        [JsonProperty("nameTitle")]
        public string NameTitle { get; set; }

        /// <summary>
        /// Код товара. Необязательный параметр. От 0 до 99999999999999
        /// </summary>
        [JsonProperty("codeNumber")]
        public string CodeNumber { get; set; } = "0";

        /// <summary>
        /// Тип кода товара
        /// </summary>
        [JsonProperty("typeCode")]
        public long TypeCode { get; set; }

        /// <summary>
        /// Цена товара. Необязательный параметр. От 0 до 9999999999999999
        /// </summary>
        [JsonProperty("price")]
        public string Price { get; set; }

        /// <summary>
        /// Количество товара. Необязательный параметр. От 0 до 9999999999999999
        /// </summary>
        [JsonProperty("amount")]
        public string Amount { get; set; } = "1";

        /// <summary>
        /// Признак скидки в процентном выражении. 
        /// </summary>
        [JsonProperty("isPercentDiscount")]
        public bool IsPercentDiscount { get; set; }

        /// <summary>
        /// Скидка или наценка на товар. Если параметр не указан, то при сохранении скидка или наценка не устанавливается.
        /// </summary>
        [JsonProperty("discount")]
        public decimal? Discount { get; set; }

        /// <summary>
        /// Налоговая ставка
        /// </summary>
        [JsonProperty("taxRate")]
        [JsonConverter(typeof(StringEnumConverter), typeof(CamelCaseNamingStrategy))]
        public TaxRate? TaxRate { get; set; }
    }

    /// <summary>
    /// Передача фискального комманда ONLINE-кассе для фискальной печати чека B2C/B2B
    /// </summary>
    public class Sale
    {
        /// <summary>
        /// Starts empty rather than null, so a Sale that never had Cashier assigned still
        /// serializes the key as an empty string.
        /// </summary>
        string cashier = string.Empty;

        /// <summary>
        /// Кассир
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get { return cashier; } set { cashier = value.Length > 16 ? value.Substring(0, 16) : value; } }

        /// <summary>
        /// Иностранная валюта, ограничена тремя латинскими заглавными буквами.
        /// </summary>
        [JsonIgnore]
        public Currency Currency { get; set; }

        /// <summary>
        /// Read-only, so Json.NET writes it but never reads it back; Currency stays at its default
        /// when a response is deserialized into Sale. The JSON value is the enum member name as
        /// returned by ToString, so renaming a Currency member changes what the register receives.
        /// </summary>
        [JsonProperty("currency")]
        public string CurrencyStr { get { return Currency.ToString(); } }

        /// <summary>
        /// Сумма платежа наличными. Валютой является та же валюта, что и у заказа
        /// </summary>
        [JsonProperty("cash")]
        public decimal Cash { get; set; }

        /// <summary>
        /// Сумма платежа безналичными. Валютой является та же валюта, что и у заказа
        /// </summary>
        [JsonProperty("cashless")]
        public decimal Cashless { get; set; }

        /// <summary>
        /// Сумма платежа подарочными сертификатами. Валютой является та же валюта, что и у заказа
        /// </summary>
        [JsonProperty("certificate")]
        public decimal Certificate { get; set; }

        /// <summary>
        /// Список с информационными объектами
        /// </summary> 
        [JsonProperty("itemList")]
        public List<SaleItem> ItemList { get; set; } = new List<SaleItem>();

        /// <summary>
        /// Признак скидки в процентном выражении
        /// </summary>
        [JsonProperty("isPercentDiscount")]
        public bool IsPercentDiscount { get; set; }

        /// <summary>
        /// Скидка или наценка на чек. Если параметр не указан, то при сохранении скидка или наценка не устанавливается.
        /// </summary>
        [JsonProperty("chequeDiscount")]
        public decimal? ChequeDiscount { get; set; }

        /// <summary>
        /// Признак печати чека. Если false, то чек будет напечатан на ККМ, но не будет сохранен в БД
        /// </summary>
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;

        /// <summary>
        /// Метод платежа
        /// </summary>
        [JsonIgnore]
        public CashlessType? PaymentMethod { get; set; }

        /// <summary>
        /// Метод платежа
        /// </summary>
        [JsonProperty("payment_method", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentMethodStr { get { return PaymentMethod == null ? null : PaymentMethod.ToString(); } }

        /// <summary>
        /// Платежный пакет
        /// </summary>
        [JsonProperty("bank_package_name")]
        public string BankPackageName { get; set; }

        /// <summary>
        /// Адрес в чеке
        /// </summary>
        [JsonProperty("address")]
        public string Address { get; set; }

        /// <summary>
        /// Номер телефона в чеке
        /// </summary>
        [JsonProperty("phone_number")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Название отдаления в чеке
        /// </summary>
        [JsonProperty("name_of_outlet")]
        public string NameOfOutlet { get; set; }

        /// <summary>
        /// Рекламный текст под чеком
        /// </summary>
        [JsonProperty("advertising_text")]
        public string AdvertisingText { get; set; }
    }

    /// <summary>
    /// Базовый запрос
    /// </summary>
    public class BaseRequest
    {
        /// <summary>
        /// Unlike the Sale setter, this one goes through SafeSubstring with a limit of 16
        /// characters; whatever that extension does with null or short input decides whether
        /// assigning null here throws.
        /// </summary>
        string cashier = string.Empty;

        /// <summary>
        /// Кассир
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get { return cashier; } set { cashier = value.SafeSubstring(0, 16); } }

        /// <summary>
        /// Признак печати чека. Если false, то чек будет напечатан на ККМ, но не будет сохранен в БД
        /// </summary>
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
    }

    /// <summary>
    /// Сумма, со стоимостью до 100000000
    /// </summary>
    public class Sum
    {
        /// <summary>
        /// The setter reads value.Length before trimming, so assigning null throws a
        /// NullReferenceException instead of clearing the field; an empty string is the only way to
        /// clear it. A 20-character name is stored as its first 16 characters.
        /// </summary>
        string cashier = string.Empty;

        /// <summary>
        /// Кассир. Необязательный параметр. Пустая строка очищает ранее переданное значение.
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get { return cashier; } set { cashier = value.Length > 16 ? value.Substring(0, 16) : value; } }

        /// <summary>
        /// Сумма. Должна быть положительной. От 0 до 99999999.
        /// </summary>
        [JsonProperty("sum")]
        public string SumValue { get; set; }

        /// <summary>
        /// Иностранная валюта
        /// </summary>
        [JsonIgnore]
        public Currency Currency { get; set; }

        /// <summary>
        /// Serialized only, computed from Currency on every write; there is no setter, so an
        /// incoming "currency" value is dropped on deserialization.
        /// </summary>
        [JsonProperty("currency")]
        public string CurrencyStr { get { return Currency.ToString(); } }

        /// <summary>
        /// Признак печати чека. Если false, то чек будет напечатан на ККМ, но не будет сохранен в БД
        /// </summary>
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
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
        /// The response fields below are all strings, including sums and counts, so amounts reach
        /// the caller in the register's own text format and must be parsed before arithmetic.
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
        /// A long, not a string, so a non-numeric "resultCode" in the JSON makes deserialization
        /// fail rather than leaving the field empty.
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
        [JsonProperty("amountOfPaymentsDocInCurrencyOne")]
        public string AmountOfPaymentsDocInCurrencyOne { get; set; }
        /// <summary>
        /// The JSON key here is "sumSalePaymentsPerShift", not the "sumSalePerShift" named in the
        /// summary above, and this version carries no card, other, cash-refund or card-refund sums;
        /// a response that uses the newer keys leaves those values unread.
        /// </summary>
        [JsonProperty("sumSalePaymentsPerShift")]
        public string SumSalePaymentsPerShift { get; set; }
        [JsonProperty("sumSaleCashlessPerShift")]
        public string SumSaleCashlessPerShift { get; set; }
        [JsonProperty("sumSaleCashPerShift")]
        public string SumSaleCashPerShift { get; set; }
        [JsonProperty("amountMoneyBackPerShift")]
        public string AmountMoneyBackPerShift { get; set; }
        [JsonProperty("sumMoneyBackPerShift")]
        public string SumMoneyBackPerShift { get; set; }
        [JsonProperty("amountDepositPerShift")]
        public string AmountDepositPerShift { get; set; }
        [JsonProperty("sumDepositPerShift")]
        public string SumDepositPerShift { get; set; }
        [JsonProperty("amountWithdrawPerShift")]
        public string AmountWithdrawPerShift { get; set; }
        [JsonProperty("sumWithdrawPerShift")]
        public string SumWithdrawPerShift { get; set; }
        [JsonProperty("amountRollbackPerShift")]
        public string AmountRollbackPerShift { get; set; }
        [JsonProperty("sumRollbackPerShift")]
        public string SumRollbackPerShift { get; set; }
        [JsonProperty("amountCorrectionPerShift")]
        public string AmountCorrectionPerShift { get; set; }
        [JsonProperty("sumCorrectionPerShift")]
        public string SumCorrectionPerShift { get; set; }
        [JsonProperty("amountCancelPerShift")]
        public string AmountCancelPerShift { get; set; }
        [JsonProperty("sumCancelPerShift")]
        public string SumCancelPerShift { get; set; }
        /// <summary>
        /// Nullable so that a response without "isPrintSuccess" can be told apart from one that
        /// reports false.
        /// </summary>
        [JsonProperty("isPrintSuccess")]
        public bool? IsPrintSuccess { get; set; }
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
        /// DateTime is kept as the raw string, so no date format is imposed when deserializing and
        /// a malformed value cannot break parsing of the rest of the response.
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
        /// Non-nullable, so a missing "resultCode" reads as 0 and cannot be told apart from an
        /// explicit 0.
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
        /// Left null when the register omits the key, rather than defaulting to false.
        /// </summary>
        [JsonProperty("isPrintSuccess")]
        public bool? IsPrintSuccess { get; set; }
        [JsonProperty("total")]
        public string Total { get; set; }
        [JsonProperty("change")]
        public string Change { get; set; }
    }

    /// <summary>
    /// Request for opening or closing a shift; it carries its own cashier and print flags instead
    /// of deriving from BaseRequest.
    /// </summary>
    public class Shift
    {
        /// <summary>
        /// Initialized to empty so an unset cashier serializes as "" rather than null.
        /// </summary>
        string cashier = string.Empty;

        /// <summary>
        /// Assigning null throws because Length is read before the check; names longer than 16
        /// characters keep only the first 16.
        /// </summary>
        [JsonProperty("cashier")]
        public string Cashier { get { return cashier; } set { cashier = value.Length > 16 ? value.Substring(0, 16) : value; } }

        /// <summary>
        /// Defaults to true, so every shift request asks for the bank shift too unless the caller
        /// sets it to false.
        /// </summary>
        [JsonProperty("bankShiftRequired")]
        public bool BankShiftRequired { get; set; } = true;

        /// <summary>
        /// Признак печати чека. Если false, то чек будет напечатан на ККМ, но не будет сохранен в БД
        /// </summary>
        [JsonProperty("printCheque")]
        public bool PrintCheque { get; set; } = true;
    }

    /// <summary>
    /// Ответ  на запос аутентификации
    /// </summary>
    public class AuthResponse
    {
        /// <summary>
        /// Same message fields as the other responses, so error reporting can be handled uniformly.
        /// </summary>
        [JsonProperty("messageDetail")]
        public string MessageDetail { get; set; }
        [JsonProperty("messageTitle")]
        public string MessageTitle { get; set; }
        /// <summary>
        /// Non-nullable; a missing "resultCode" in the authentication reply becomes 0.
        /// </summary>
        [JsonProperty("resultCode")]
        public long ResultCode { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// Only meaningful when the request had ReturnToken set; otherwise expect it to be null.
        /// </summary>
        [JsonProperty("token")]
        public string Token { get; set; }
    }

    /// <summary>
    /// Запрос на аутентификацию (ПИН-код 12345 является стандартным)
    /// </summary>
    public class Auth
    {
        /// <summary>
        /// Pin, RememberPin and ReturnToken carry no JsonProperty, so they serialize under their
        /// PascalCase C# names, unlike the camelCase keys used elsewhere in this file.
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
}
