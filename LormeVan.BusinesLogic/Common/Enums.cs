namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Типы операций ([Operations].[OperType]); номера - как в OperationsTypes и OperationType.All
    /// </summary>
    public enum ECodeOperationType
    {
        /// <summary>Приход</summary>
        Purchase = 1,
        /// <summary>Продажа</summary>
        Sale = 2,
        /// <summary>Брак</summary>
        Waste = 3,
        /// <summary>Переучет</summary>
        Inventory = 4,
        /// <summary>Производство</summary>
        Production = 5,
        /// <summary>Перемещение</summary>
        Transfer = 7,
        /// <summary>Перемещение (приём на объект)</summary>
        TransferIn = 8,
        /// <summary>Списание</summary>
        WriteOff = 11,
        /// <summary>Заказ поставщику</summary>
        RequestSupplier = 12,
        /// <summary>Счёт на оплату</summary>
        Invoice = 13,
        /// <summary>Клиентский заказ</summary>
        OrderClient = 19,
        /// <summary>Резерв продажи</summary>
        ReserveSale = 22,
        /// <summary>Разукомплектация</summary>
        Cutting = 24,
        /// <summary>Возврат от покупателя</summary>
        RefundClient = 34,
        /// <summary>Расход (чек расхода)</summary>
        Expense = 35,
        /// <summary>Возврат поставщику</summary>
        RefundSupplier = 39,
        /// <summary>ЕГАИС. Перемещение с объекта</summary>
        ActMoveEgaisFrom = 77,
        /// <summary>ЕГАИС. Перемещение на объект</summary>
        ActMove = 88,
        /// <summary>Переоценка</summary>
        PriceChange = 101,
        /// <summary>Приходный кассовый ордер</summary>
        Cash = 102,
        /// <summary>Расходный кассовый ордер</summary>
        CashOut = 103,
        /// <summary>КУДиР</summary>
        KUDiR = 104,
        /// <summary>Банкет</summary>
        Banquet = 105,
        /// <summary>Подключение кеги к крану</summary>
        BeerTapOn = 106,

        // Виды операций, которые называют вызывающие модули и которых нет в списке OperationsTypes
        ActApply = 200,
        Bonus = 201,
        CANCEL = 202,
        COD_TYPE_OPER_REMITTANCE = 203,
        COST_ITEM_TURNOVER = 204,
        CREATION = 205,
        CaptureLoss = 206,
        ChangePrepay = 207,
        // The till's refund lines (OperationDataCollection) come under this name: the refund it runs as 34 (RefundClient)
        CommissionsPartnerPayment = 34,
        CommitReturn = 209,
        CorrectionIncome = 210,
        CostsByCurrency = 211,
        CreateDublicat = 212,
        Credit = 213,
        Debit = 214,
        DeviceService = 215,
        EgaisTransfer = 216,
        EnterPartner = 217,
        Giveout = 218,
        HalfShipments = 219,
        ImprotFromExcel = 220,
        IncomeErrorAccount = 221,
        InventZeroing = 222,
        LoadBalances = 223,
        MoveReturn = 224,
        OT_Selection = 225,
        OT_Table = 226,
        OrderExpense = 227,
        OrderImport = 228,
        Out = 229,
        Outgoing = 230,
        Output = 231,
        Payment = 232,
        PaymentsView = 233,
        Posting = 234,
        PreparationProductionMove = 235,
        Prepay = 236,
        Prepayment = 237,
        Pruffing = 238,
        REG = 239,
        RESORT = 240,
        ReceiptOrder = 241,
        Regrading = 242,
        ReplaceEgais = 243,
        ReturnComitent = 244,
        SaleIn = 245,
        ScrapDelivery = 246,
        ScrapRefund = 247,
        Select = 248,
        Service = 249,
        ShiftEvaluation = 250,
        TIN = 251,
        TRANSFER_OF_MONEY = 252,
        TestPurchasesOperation = 253,
        WaybillOfServices = 254,
        ZReport_10 = 255,
        ВозвратТары = 256,
        Выдачадагента = 257,
        КорректировкаДвиженийТоваров = 258,
        НеПроведенный = 259,
        ПереносВПрочемПриход = 260,
        ПереносВПрочемРасход = 261,
        Прихранивание = 262,
        РанжированиеНаСпи = 263,
        Acceptance = 264,
        TradeReceiptFromCounterparty = 265,
        ProductionReceiptMaterials = 266,
        Приход_Ранний = 267,
        Приход_Ранний2 = 268,
        IncomingPrihod = 269,
        RevaluationItem = 270,
        RevaluationPrice = 271,
        Assembly = 272,
        Verifying = 273,
        TransferGoods = 274,
        ReturnVending = 275,
        ВерсийноеПеремещение = 276,
        OPER_STORAGE_MOV = 277,
        TransferBranchOfficeWarehouse = 278,
        Defect = 279,
        Outlay = 280,

        // Виды операций, которые называют только старые формы операций 009 (FormsOperations, вне сборки)
        RemainCorrectCutting = 281,
        Markup = 282,
        Revaluation = 283,
        Оприходование = 284,
        COMING_SERVICE_GOODS = 285,
        USER_RECEPTION = 286,
        SALE_SERVICE_GOODS = 287,
        SaleOutlet = 288,
        Retail = 289,
        SaleComitent = 290,
        TOut = 291,
        Передача = 292,
        MoveToUser = 293,
        ConsumptionLowCost = 294,
    }

    /// <summary>
    /// Типы данных справочников; имя члена - имя таблицы в dsGlobalData
    /// </summary>
    public enum ECodeDataType
    {
        Users = 1,
        Goods = 2,
        Partners = 3,
        Objects = 4,
        Organizations = 5,
        Currencies = 6,
        /// <summary>Столы: the database wizard's restaurant step opens them as TypeData 9 (FStepMaster)</summary>
        Tables = 9,
        PricesRules = 8,
        Type_SettingApp = 7,
        VatsGroups = 10,
        PricesGroups = 11,
        PropertiesTypes = 12,
        GoodsGroups = 13,
        Devices = 14,
        Exchanges = 15,
        DeviceOptions = 16,
        PaymentsTypes = 17,
        Menu_ServiceGoods = 18,
        Articles = 19,
        Any = 20,
        ГруппыМеню = 21,
        ГруппыСотрудников = 22,
        ЗоныОбслуживания = 23,
        ПользовательскиеЭлементы = 24,
        Equipment = 25,
        BeerTaps = 26,
    }

    /// <summary>
    /// Статус документа
    /// </summary>
    /// <remarks>Written as [Operations].[Status]: a posted document is saved with Pay, which the Store view counts (Status = 1); Draft is 2, Reserve 3.</remarks>
    public enum EDocStatusType
    {
        /// <summary>A document with no other status (the till's sale): stored as 1, as Document.StatusType reads it</summary>
        NotDefined = 1,
        New = 5,
        Draft = 2,
        Reserve = 3,
        Revoked = 4,
        Pay = 1,
        NotPay = 6,
        PartPay = 7,
        Overpay = 8,
        NotNeedPay = 9,
        PayLoss = 10,
        InventoryDoc = 11,
        /// <summary>A document EGAIS made from an accepted act (SaveOperation's purchase, return, sale): posted, stored as 1 as the Store view counts it</summary>
        PurchaseDoc = 1,
        Корректный = 13,
        DraftEDO = 14,
    }

    /// <summary>
    /// Тип товара ([Goods].[TypeID])
    /// </summary>
    public enum EGoodType
    {
        GoodBase = 1,
        GoodService = 2,
        Production = 3,
        /// <summary>Товар с рецептурой (составной, TypeID 4)</summary>
        Recipe = 4,
        /// <summary>Набор (комплект)</summary>
        GoodsSets = 5,
        Card = 6,
        Certificate = 7,
        Complex = 8,
        ComplexComponent = 9,
        Computed = 10,
        Discount = 11,
        DoubleEntryServices = 12,
        GameCard = 13,
        GoodAttribute = 14,
        Subscription = 15,
        WithAttributes = 16,
        Активация = 17,
        Пополнение = 18,
        Серт_Посуд = 19,
        ТоварСХарактеристикой = 20,
        /// <summary>Тариф (время): количество не меняется на кассе</summary>
        Tariff = 21,
        /// <summary>Работа сотрудника (услуга с исполнителем)</summary>
        WorkForAnEmployee = 22,
    }

    /// <summary>
    /// Подтип товара
    /// </summary>
    public enum EGoodSubType
    {
        Common = 0,
        Alcohol = 1,
        Beer = 2,
        Tabacco = 3,
        Shoes = 4,
        MilkByHand = 5,
        AlcoholicBeverage = 7,
        AlcoholicBeverageByBatch = 8,
        BeerExcise = 9,
        BeerWithExcise = 10,
        BeerWithoutExcise = 11,
        Cigarette = 12,
        Dairy = 13,
        DraftBeer = 14,
        DraftNonAlcohol = 16,
        HeatNotBurn = 18,
        KKT = 19,
        LongWater = 20,
        MarkedGood = 21,
        MarkedGoodFractional = 22,
        MedicationExcise = 23,
        None = 24,
        Other = 25,
        PhotoCopy_FR10F = 26,
        ShortWater = 27,
        SmokingMix = 28,
        VeterinaryDrug = 29,
        VeterinaryFodder = 30,
        Wool = 31,
        ПродажаПоМариновке = 32,
        СуллоПродажаоПоVIP = 33,
        Усладка = 34,
        ALK_PIECED = 35,
        FOOTWEAR = 36,
        HMLocal = 37,
        IfNotMark = 38,
        Medicine1520 = 39,
        OnlineTobacco = 40,
        PROD = 41,
        ProIvnoeProizvedenieTabachnayaProduktsiya = 42,
        TOBACCO = 43,
        Ware = 44,
        Weight = 45,
        WeightBarcode = 46,
        WeightnMarked = 47,
    }

    /// <summary>
    /// Тип кода маркировки
    /// </summary>
    public enum EMarkCodeType
    {
        None = 0,
        Common = 1,
        Excise = 2,
        ExciseOld = 3,
        Mark = 4,
        MarkBox = 5,
        MarkBoxNotSymbol = 6,
        MarkShoes = 7,
        MarkShoesFull = 8,
        MarkShoesNotSymbol = 9,
        Fur = 10,
        Jewelry = 11,
        Alcohol = 12,
        Cheese = 13,
        DataMatrix = 14,
        Milk = 16,
        OrdinaryPerfumery = 17,
        SetPackagedWater = 19,
        CattleTrace = 22,
        Cigarette = 23,
        DataMatrix150 = 24,
        DataMatrix2X2 = 25,
        Footwear = 26,
        MACHINERIES = 27,
        Marking = 28,
        Medicines = 29,
        Section = 30,
        TOBACCO = 31,
        UKZ = 32,
        WaterUltraPure = 33,
        X3Marking = 34,
        X8_2d_150 = 35,
        X8_2d_16 = 36,
        X8_2d_68 = 37,
        eGS1_DataBar = 38,
        eGS1_M = 39,
    }

    /// <summary>
    /// Страна (настройка Country)
    /// </summary>
    public enum COUNTRY
    {
        Россия = 0,
        Беларусь = 1,
        Казахстан = 2,
        Грузия = 3,
        Болгария = 4,
        Узбекистан = 5,
        Armenia = 6,
        Kyrgyzstan = 7,
    }

    /// <summary>
    /// Язык (настройка Language); имя члена выводится в списке выбора
    /// </summary>
    public enum LANGUAGE
    {
        Русский = 0,
        Български = 1,
        English = 2,
        ქართული = 3,
        Azərbaycan = 4,
    }

    /// <summary>
    /// Роли пользователей ([RolesUsers].[ID])
    /// </summary>
    public enum ERoleName
    {
        Поддержка = 1,
        Собственник = 2,
        Администратор = 3,
        Оператор = 4,
        Консультант = 5,
    }

    /// <summary>
    /// Тема оформления (настройка Theme)
    /// </summary>
    public enum THEME
    {
        Light = 0,
        Blue = 1,
        Dark = 2,
    }

    /// <summary>
    /// Модуль при открытии программы (настройка StartModule)
    /// </summary>
    public enum EStartModule
    {
        StartScreen = 0,
        Front = 1,
        CookMonitor = 2,
        SelfService = 3,
        Egais = 100,
    }

    /// <summary>
    /// Статус элемента справочника
    /// </summary>
    public enum EDictionaryStatus
    {
        Deleted = 0,
        Available = 1,
        Interim = 2,
        Використовується = 3,
        Вебкаталог = 4,
        Отключен = 5,
    }

    /// <summary>
    /// Статус бонусов
    /// </summary>
    public enum EBonuseStatus
    {
        Active = 1,
        AsCurrentBonuse = 2,
        ERROR = 3,
        OK = 4,
    }

    /// <summary>
    /// Статус истории абонемента
    /// </summary>
    public enum ESubscriptionHistoryStatus
    {
        Created = 1,
        Activated = 2,
        Revoked = 3,
        shsVisit = 4,
    }

    /// <summary>
    /// Тип значения настройки
    /// </summary>
    public enum ESettingType
    {
        String = 0,
        Integer = 1,
        Boolean = 2,
        Double = 3,
    }

    /// <summary>
    /// Элемент управления для редактирования настройки
    /// </summary>
    public enum EControlType
    {
        None = 0,
        TextBox = 1,
        /// <summary>Настройка без особого элемента (None): список, флажок, поле или число - по типу значения (FOptions)</summary>
        ComboBox = None,
        MaskedTextBox = 3,
        Button = 4,
        TextboxWithButton = 5,
        RangeTime = 6,
    }

    /// <summary>
    /// Знак движения
    /// </summary>
    public enum ESign
    {
        Minus = -1,
        None = 0,
        Plus = 1,
    }
}
