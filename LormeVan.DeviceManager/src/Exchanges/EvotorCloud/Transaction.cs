using Newtonsoft.Json;

namespace LormeVan.DeviceManager.Exchanges.EvotorCloud
{
    /// <summary>
    /// Выручка в Evotor Cloud
    /// </summary>
    public class Transaction
    {
        
        /// <summary>
        /// Вид операции, имеющий строковый вид:
        /// <list type="Type">
        /// <item>
        /// <term>CashOperation</term>
        /// <description>Документ внесения/выдачи наличных</description>
        /// </item>
        /// <item>
        /// <term>CashReceipt</term>
        /// <description>Кассовый чек</description>
        /// </item>
        /// <item>
        /// <term>OpenSession</term>
        /// <description>Документ открытия/закрытия смены</description>
        /// </item>
        /// <item>
        /// <term>SelectGoods</term>
        /// <description>Выборка товарного остатка</description>
        /// </item>
        /// </list>
        /// </summary>
        [JsonProperty("type")] public string Type { get; set; }

        /// <summary>
        /// Универсальный уникальный идентификатор
        /// </summary>
        [JsonProperty("uuid")] public System.Guid? Uuid { get; set; }

        /// <summary>
        /// Порядковый номер
        /// </summary>
        [JsonProperty("id")] public long Id { get; set; }

        /// <summary>
        /// Код пользователя
        /// </summary>
        [JsonProperty("userCode")] public object UserCode { get; set; }

        /// <summary>
        /// Универсальный уникальный идентификатор пользователя
        /// </summary>
        [JsonProperty("userUuid")] public string UserUuid { get; set; }

        /// <summary>
        /// Дата создания в ISO 8601, например 2015-07-13T08:25:57.000
        /// </summary>
        [JsonProperty("creationDate")] public string CreationDate { get; set; }

        /// <summary>
        /// Часовой пояс
        /// </summary>
        [JsonProperty("timezone")] public long Timezone { get; set; }

        /// <summary>
        /// Номер базового документа. Может быть 0
        /// </summary>
        [JsonProperty("baseDocumentNumber")] public string BaseDocumentNumber { get; set; }

        /// <summary>
        /// Уникальный идентификатор базового документа. Может быть NULL
        /// </summary>
        [JsonProperty("baseDocumentUUID")] public string BaseDocumentUuid { get; set; }

        /// <summary>
        /// Имя клиента при возврате заказа
        /// </summary>
        [JsonProperty("clientName")] public string ClientName { get; set; }

        /// <summary>
        /// Телефон клиента при возврате заказа
        /// </summary>
        [JsonProperty("clientPhone")] public string ClientPhone { get; set; }

        /// <summary>
        /// Номер купона
        /// </summary>
        [JsonProperty("couponNumber")] public string CouponNumber { get; set; }

        /// <summary>
        /// крепость алкоголя
        /// </summary>
        [JsonProperty("alcoholByVolume", NullValueHandling = NullValueHandling.Ignore)] public long? AlcoholByVolume { get; set; }

        /// <summary>
        /// код вида продукции
        /// </summary>
        [JsonProperty("alcoholProductKindCode", NullValueHandling = NullValueHandling.Ignore)] public long? AlcoholProductKindCode { get; set; }

        /// <summary>
        /// Остаток
        /// </summary>
        [JsonProperty("balanceQuantity", NullValueHandling = NullValueHandling.Ignore)] public decimal? BalanceQuantity { get; set; }

        /// <summary>
        /// Штриккод
        /// </summary>
        [JsonProperty("barcode")] public string Barcode { get; set; }

        /// <summary>
        /// Код товара
        /// </summary>
        [JsonProperty("commodityCode")] public string CommodityCode { get; set; }

        /// <summary>
        /// Уникальный идентификатор товара в системе
        /// </summary>
        [JsonProperty("commodityUuid")] public string CommodityUuid { get; set; }

        /// <summary>
        /// Имя товара
        /// </summary>
        [JsonProperty("commodityName", NullValueHandling = NullValueHandling.Ignore)] public string CommodityName { get; set; }

        /// <summary>
        /// Тип товара
        /// </summary>
        [JsonProperty("commodityType", NullValueHandling = NullValueHandling.Ignore)] public string CommodityType { get; set; }

        /// <summary>
        /// Себестоимость товара
        /// </summary>
        [JsonProperty("costPrice", NullValueHandling = NullValueHandling.Ignore)] public double? CostPrice { get; set; }

        /// <summary>
        /// номер фискальной секции
        /// </summary>
        [JsonProperty("fprintSection", NullValueHandling = NullValueHandling.Ignore)] public string FprintSection { get; set; }

        /// <summary>
        /// Код маркировки
        /// </summary>
        [JsonProperty("mark")] public string Mark { get; set; }

        /// <summary>
        /// Тип единицы измерения
        /// </summary>
        [JsonProperty("measureName", NullValueHandling = NullValueHandling.Ignore)] public string MeasureName { get; set; }

        /// <summary>
        /// Объем тары
        /// </summary>
        [JsonProperty("tareVolume", NullValueHandling = NullValueHandling.Ignore)] public decimal TareVolume { get; set; }

        /// <summary>
        /// Цена
        /// </summary>
        [JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)] public decimal Price { get; set; }

        /// <summary>
        /// Количество
        /// </summary>
        [JsonProperty("quantity", NullValueHandling = NullValueHandling.Ignore)] public decimal Quantity { get; set; }

        /// <summary>
        /// Результирующая цена позиции с учетом скидок, надбавок, налогов
        /// Код ошибки E:
        /// <list type="error">
        /// <item>
        /// <term>E401</term>
        /// <description>Количество позиции не равно произведению ее цены и количества</description>
        /// </item>
        /// <item>
        /// <term>E401</term>
        /// <description>ResultPrice указан при типе документа, отличного от CashReceipt</description>
        /// </item>
        /// </list>
        /// </summary>
        [JsonProperty("resultPrice", NullValueHandling = NullValueHandling.Ignore)] public decimal? ResultPrice { get; set; }

        /// <summary>
        /// Результирующая сумма с учетом СКИДОК, НАДБАВОК и НАЛОГОВ
        /// Код ошибки E:
        /// <list type="error">
        /// <item>
        /// <term>E406</term>
        /// <description>Не заполнены simes производителя и типа упаковки ЕГАИС</description>
        /// </item>
        /// <item>
        /// <term>E404</term>
        /// <description>
        /// simes производителя и типа упаковки ЕГАИС не является числом с заранее определенным форматом.
        /// Должно быть НЧ(19)
        /// </description>
        /// </item>
        /// <item>
        /// <term>E401</term>
        /// <description>ResultSum указан при типе документа, отличного от CashReceipt</description>
        /// </item>
        /// </list>
        /// </summary>
        [JsonProperty("resultSum", NullValueHandling = NullValueHandling.Ignore)] public decimal? ResultSum { get; set; }

        /// <summary>
        /// Сумма
        /// </summary>
        [JsonProperty("sum", NullValueHandling = NullValueHandling.Ignore)] public decimal Sum { get; set; }

        /// <summary>
        /// Результирующая сумма налогов в позиции
        /// </summary>
        [JsonProperty("resultTaxSum", NullValueHandling = NullValueHandling.Ignore)] public decimal? ResultTaxSum { get; set; }
        
        /// <summary>
        /// Тип платежа
        /// </summary>
        [JsonProperty("paymentType", NullValueHandling = NullValueHandling.Ignore)] public string PaymentType { get; set; }


        /// <summary>
        /// Документ выручки. Пример: "Z97",
        /// Код ошибки E:
        /// <list type="error">
        /// <item>
        /// <term>E405</term>
        /// <description>Чек не может быть нулевым. Должен содержать минимум один ненулевой товар</description>
        /// </item>
        /// </list>
        /// </summary>
        [JsonProperty("documentNumber", NullValueHandling = NullValueHandling.Ignore)] public string DocumentNumber { get; set; }

        /// <summary>
        /// Выручки. Пример: "120183244966"
        /// <remarks notes="Кассовый чек; максимальная длина 20">
        /// Если тип документа отличен от кассового чека, то параметр не обязателен к заполнению.
        /// </remarks>
        /// </summary>
        [JsonProperty("receiptNumber", NullValueHandling = NullValueHandling.Ignore)] public string ReceiptNumber { get; set; }

        /// <summary>
        /// Обязательно к заполнению для чеков Выручки. Пример: "3234082"
        /// </summary>
        [JsonProperty("sessionNumber", NullValueHandling = NullValueHandling.Ignore)] public string SessionNumber { get; set; }

        /// <summary>
        /// Выручки
        /// </summary>
        [JsonProperty("total", NullValueHandling = NullValueHandling.Ignore)] public decimal Total { get; set; }
        
        /// <summary>
        /// Поступления
        /// </summary>
        [JsonProperty("proceeds", NullValueHandling = NullValueHandling.Ignore)] public decimal? Proceeds { get; set; }

        /// <summary>
        /// Наличные
        /// </summary>
        [JsonProperty("cash", NullValueHandling = NullValueHandling.Ignore)] public decimal? Cash { get; set; }
        
        /// <summary>
        /// Внесения по закрывающему документу
        /// </summary>
        [JsonProperty("cashIn", NullValueHandling = NullValueHandling.Ignore)] public decimal? CashIn { get; set; }
        
        /// <summary>
        /// Выдачи по закрывающему документу
        /// </summary>
        [JsonProperty("cashOut", NullValueHandling = NullValueHandling.Ignore)] public decimal? CashOut { get; set; }
        
        /// <summary>
        /// Количество внесений по закрывающему документу
        /// </summary>
        [JsonProperty("cashInQuantity", NullValueHandling = NullValueHandling.Ignore)] public decimal? CashInQuantity { get; set; }
        
        /// <summary>
        /// Количество выдач по закрывающему документу
        /// </summary>
        [JsonProperty("cashOutQuantity", NullValueHandling = NullValueHandling.Ignore)] public decimal? CashOutQuantity { get; set; }

        /// <summary>
        /// Инкассации
        /// </summary>
        [JsonProperty("collection", NullValueHandling = NullValueHandling.Ignore)] public decimal? Collection { get; set; }

        /// <summary>
        /// Выручка
        /// </summary>
        [JsonProperty("revenue", NullValueHandling = NullValueHandling.Ignore)] public decimal? Revenue { get; set; }

        /// <summary>
        /// Результат работы со скидками и наценками по отношению к сессии
        /// </summary>
        [JsonProperty("sessionSalesResults", NullValueHandling = NullValueHandling.Ignore)] public decimal? SessionSalesResults { get; set; }

        /// <summary>
        /// Результат работы со скидками и наценками по отношению к сессии
        /// </summary>
        [JsonProperty("sessionPurchasesResults", NullValueHandling = NullValueHandling.Ignore)] public decimal? SessionPurchasesResults { get; set; }

        /// <summary>
        /// Unlike the block after it, this property and the next one are left out of the JSON when
        /// null, instead of being written as an explicit null.
        /// </summary>
        [JsonProperty("nonzeroSumSales", NullValueHandling = NullValueHandling.Ignore)] public decimal? NonzeroSumSales { get; set; }
        
        /// <summary>
        /// Uses the same null handling as the line above. Removing the attribute option would make
        /// a null value appear as "nonzeroSumPurchases": null in the output.
        /// </summary>
        [JsonProperty("nonzeroSumPurchases", NullValueHandling = NullValueHandling.Ignore)] public decimal? NonzeroSumPurchases { get; set; }

        /// <summary>
        /// From here to the end of the class no property sets NullValueHandling. Newtonsoft
        /// therefore writes every unset counter below as an explicit JSON null rather than omitting
        /// it.
        /// </summary>
        [JsonProperty("quantitySalesQuantity")]
        public decimal? QuantitySalesQuantity { get; set; }

        /// <summary>
        /// Nullable so that a missing key reads as null rather than zero. A real zero and an absent
        /// value stay distinguishable after deserialization.
        /// </summary>
        [JsonProperty("quantitySalesReversal")]
        public decimal? QuantitySalesReversal { get; set; }
        
        [JsonProperty("quantitySalesBack")] 
        public decimal? QuantitySalesBack { get; set; }

        [JsonProperty("quantitySalesReversalBack")]
        public decimal? QuantitySalesReversalBack { get; set; }

        [JsonProperty("quantityPurchasesQuantity")]
        public decimal? QuantityPurchasesQuantity { get; set; }

        [JsonProperty("quantityPurchasesReversal")]
        public decimal? QuantityPurchasesReversal { get; set; }

        [JsonProperty("quantityPurchasesBack")]
        public decimal? QuantityPurchasesBack { get; set; }

        [JsonProperty("quantityPurchasesReversalBack")]
        public decimal? QuantityPurchasesReversalBack { get; set; }

        /// <summary>
        /// The sums below share the quantity counters' null behaviour. A null is written as an
        /// explicit null, so the receiving side sees the key with no value.
        /// </summary>
        [JsonProperty("salesSumm")]
        public decimal? SalesSumm { get; set; }

        [JsonProperty("salesReversal")]
        public decimal? SalesReversal { get; set; }

        /// <summary>
        /// Typed as a nullable decimal like the other totals. A JSON value that is not a number
        /// fails deserialization of the whole Transaction.
        /// </summary>
        [JsonProperty("salesSections")]
        public decimal? SalesSections { get; set; }

        [JsonProperty("salesBackSumm")]
        public decimal? SalesBackSumm { get; set; }

        [JsonProperty("salesBackReversal")]
        public decimal? SalesBackReversal { get; set; }

        [JsonProperty("salesBackSections")]
        public decimal? SalesBackSections { get; set; }

        [JsonProperty("purchasesSumm")]
        public decimal? PurchasesSumm { get; set; }

        [JsonProperty("purchasesReversal")]
        public decimal? PurchasesReversal { get; set; }

        [JsonProperty("purchasesSections")]
        public decimal? PurchasesSections { get; set; }

        [JsonProperty("purchasesBackSumm")]
        public decimal? PurchasesBackSumm { get; set; }

        [JsonProperty("purchasesBackReversal")]
        public decimal? PurchasesBackReversal { get; set; }

        /// <summary>
        /// Last of the nullable totals. Any new property added here must choose its null handling
        /// explicitly to match either this block or the omitted-when-null fields above.
        /// </summary>
        [JsonProperty("purchasesBackSections")]
        public decimal? PurchasesBackSections { get; set; }

    }
}
