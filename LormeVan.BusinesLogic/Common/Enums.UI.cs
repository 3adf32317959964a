namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Что вводится в окне ввода значения (FCheckPrice)
    /// </summary>
    public enum ETypeEnterValue
    {
        Quantity = 0,
        /// <summary>Скидка на строку</summary>
        Discount = 1,
        /// <summary>Цена строки</summary>
        Price = 2,
        /// <summary>Сумма строки (FShopStatic)</summary>
        Sum = 3,
        /// <summary>Объём (количество) разливного товара (FShopStatic)</summary>
        Amount = 4,
        /// <summary>Номер сертификата (FShopStatic, FCheckPrice.NewValueSpecial)</summary>
        NumberCertificate = 5,
        /// <summary>Скидка на весь чек (FShopStatic)</summary>
        CommonDiscount = 6,
        /// <summary>Число с клавиатуры, результат в NewValueSpecial (скидка на чек по горячей клавише, FShopStatic)</summary>
        Numeric = 7,
        /// <summary>Дробное число (количество на кассе самообслуживания, SelfServiceBase)</summary>
        FloatingNumericInput = 8,
    }

    /// <summary>
    /// Назначение окна оплаты (FPay), открытого для контрагента
    /// </summary>
    public enum EPayFormAction
    {
        Prepayment = 0,
    }

    /// <summary>
    /// Режим справочника (FDictionary.TypeChange) без изменения записей: режим выбора (5), двойной щелчок или Enter возвращают выбранные записи
    /// </summary>
    public enum EChangeCodeType
    {
        Disabled = 5,
    }

    /// <summary>
    /// Действие, если товар не найден (CurrentSettings_v2.MessageNotFindGood: 1 - вывести сообщение, 0 - открыть справочник)
    /// </summary>
    public enum EOptionForNotFindGood
    {
        WindowOpen = 0,
        Alert = 1,
        /// <summary>0 - открывать справочник (Setting.cs)</summary>
        ShowDictionary = 0,
        /// <summary>1 - вывести сообщение и не добавлять (Setting.cs)</summary>
        Skip = 1,
        /// <summary>2 - быстрое создание товара (Setting.cs)</summary>
        ShowApiCreate = 2,
    }

    /// <summary>
    /// Виды оплаты в строках оплаты операции (Payment_v2.PayType, номера ECodeTypePay)
    /// </summary>
    public static class EPayType
    {
        public const int Наличный = (int)ECodeTypePay.Cash;
        public const int Терминал = (int)ECodeTypePay.Card;
        public const int Предоплата = (int)ECodeTypePay.Prepay;
        /// <summary>Бонусами с карты покупателя</summary>
        public const int ЛиснаяКартаПокупателя = (int)ECodeTypePay.Bonus;
        /// <summary>Оплата, подтверждённая кодом из СМС (номера в ECodeTypePay нет: следующий свободный)</summary>
        public const int СМС = 137;
        /// <summary>Расходы на учёт и скидка: в сумму чека не входят (PrinterService; номеров нет: следующие свободные)</summary>
        public const int AccountingExpenses = 138;
        public const int Discount = 139;
    }

    /// <summary>
    /// Данные выпадающего списка фильтра отчёта (TemplateFilters.Type списков ComboBoxListData, -Query, -Type)
    /// </summary>
    public enum ParamTypes
    {
        PriceGroup = EFilterType.ComboBoxListData,
        OperationType = EFilterType.ComboBoxListDataQuery,
        PaymentsType = EFilterType.ComboBoxListDataType,
    }

    /// <summary>
    /// Строка баланса для GetSign.SignDoc (row): 0 - расход (знак -1 у переучёта и перемещения)
    /// </summary>
    public enum EMainBalance
    {
        Out = 0,
    }

    /// <summary>
    /// Новый статус акцизных марок объекта после проведения (Excises.UpdateStatusExcises NewStatus):
    /// 2 - как в том же вызове формы операций 009 (FOperations.SaveAndPrint)
    /// </summary>
    public enum EExciseOperationType
    {
        ВПути = 2,
    }

    /// <summary>
    /// Тип товара строки (Operation.TypeID) в подсветке строк документа: 2 - с характеристикой (красным, если
    /// характеристика не выбрана), 3 - без остатка (количество не сверяется); как в форме операций 009 (FOperations.RowValidation)
    /// </summary>
    public enum ECategoryDocument
    {
        ГотоваяПродукция = 2,
        Ничего = 3,
    }

    /// <summary>
    /// Тип характеристики товара (GoodAttribute_v3.TypeID): 4 - введённая вручную с датой в Grouping,
    /// как в форме операций 009 (FOperations.PricesRulesAndMenuHandlers)
    /// </summary>
    public enum EGoodAttributeType
    {
        РучнойВводДата = 4,
    }
}
