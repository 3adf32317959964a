using System;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Типы свойств товара ([PropertiesTypes].[ID], заполняются в DatabaseManager)
    /// </summary>
    public enum EPropertyType
    {
        Colors = 1,
        Material = 2,
        Size = 3,
        Country = 4,
        AskAge = 5,
        CodeUnique = 6,
        AlcoVolume = 7,
        Importer = 8,
        Producer = 9,
        GoodType = 10,
        Capacity = 11,
        CodeAP = 12,
        GoodFPID = 13,
        NotPrintGood = 14,
        TaxSystem = 15,
        ShelfLife = 16,
        ButtonColor = 17,
        ButtonFont = 18,
        ButtonFontColor = 19,
        Organization = 20,
        AttachFile = 21,
        GUID = 22,
        Partner = 23,
        RatePrepayment = 24,
        Template = 25,
        Other = 99,
    }

    /// <summary>
    /// Операции фронта, назначаемые на горячие клавиши (HotKeysManager.xml, столбец ID)
    /// </summary>
    public enum EFrontOperations
    {
        Discount = 1,
        DiscountReceipt,
        ChangePrice,
        ChangeQuantity,
        ClearOperation,
        GetCatchReceipt,
        MoneyIn,
        MoneyOut,
        NotFiscalPrint,
        MultiPay,
        OpenFavourites,
        OpenDrawer,
        OpenClientEmailSMS,
        OpenImage,
        OpenDeviceManager,
        OpenDocuments,
        SelectObject,
        OpenNote,
        SelectPartner,
        TerminalReportZ,
        ChangeUser,
        GetScaleWeight,
        ReportX,
        ReportZ,
        CloseShop,
        RefundClient,
        IsPrintFP,
        OpenAndNewDeferReceipt,
        ViewPriceRules,
        ChangeGoodName,
        RefreshData,
        CashPay,
        CreditCartPay,
        DeletePosition,
        OpenDictionaryGoods,
        OpenBottle,
        WeightWithScales,
        EGAIS_DemoMode,
        EGAIS_ViewDocUTM,
        EGAIS_SendDoc,
        EGAIS_DocSaveFiles,
        EGAIS_OpenViewMarks,
        ShutdownPC,
    }

    /// <summary>
    /// Тип чека ([Receipts].[ReceiptType])
    /// </summary>
    public enum EReceiptType
    {
        Payment = 1,
        Payment34 = 2,
        Expense = 3,
        ExpenseReturn = 4,
        InputReturn = 5,
        ReportX = 6,
        ReportZ = 7,
        MoneyIn = 8,
        MoneyOut = 9,
        /// <summary>Шаблон печати с ActionType 2 (PrintManager: товарный чек, документы выбираются при печати)</summary>
        GoodsReceipt = 2,
    }

    /// <summary>
    /// Статус задачи планировщика ([Scheduler].[Status])
    /// </summary>
    public enum ETaskStatus
    {
        Create = 0,
        Done = 1,
        Delete = 2,
    }

    /// <summary>
    /// Статус документа Честного знака
    /// </summary>
    public enum EnumStatusChZ
    {
        New = 0,
        SendQuery = 1,
        ReplyQuery = 2,
        ReplyFile = 3,
        Accepted = 4,
        Decline = 5,
        Deleted = 6,
    }

    /// <summary>
    /// Коды вида алкогольной продукции (по ВЕТИС)
    /// </summary>
    public enum ECodeAP
    {
        AccordingToVeritis_261 = 261,
        AccordingToVeritis_262 = 262,
        AccordingToVeritis_263 = 263,
        AccordingToVeritis_500 = 500,
        AccordingToVeritis_510 = 510,
        AccordingToVeritis_520 = 520,
    }

    /// <summary>
    /// Разделы прав доступа: AccessValidating.CheckAccess gets the catalogue's ECodeDataType (FDictionary's TypeData) here,
    /// so each catalogue with a card in FDictionary has its section (users, type 1, are checked by role)
    /// </summary>
    public enum TypesRights
    {
        База = 9,
        Объекты = 2,
        Операции = 3,
        Анкета = 4,
        Акцизы = 5,
    }

    /// <summary>
    /// Статус позиции заказа
    /// </summary>
    public enum EOrderItemStatus
    {
        New = 0,
        Issued = 1,
        Close = 2,
        Cancel = 3,
    }

    /// <summary>
    /// Ценовые группы ([PricesGroups].[ID]: 1 - приходная, 2 - розничная)
    /// </summary>
    public enum EPriceGroup
    {
        PriceIn = 1,
        Retail = 2,
        OptDealerOpt2 = 3,
    }

    /// <summary>
    /// Период выборки
    /// </summary>
    public enum EPeriodType
    {
        OnlyCurrentMonth = 0,
        OnlyLastMonth = 1,
        WithLastMonth = 2,
    }

    /// <summary>
    /// Вид ответа сервиса оплаты
    /// </summary>
    public enum EResponseType
    {
        Confirm = 0,
        Warning = 1,
        QR_Image = 2,
    }

    /// <summary>
    /// Статус абонемента
    /// </summary>
    public enum ESubscriptionStatus
    {
        Available = 1,
        Revoked = 2,
        Lost = 3,
    }

    /// <summary>
    /// Статус записи
    /// </summary>
    public enum EStatus
    {
        Deleted = 0,
        Active = 1,
    }

    /// <summary>
    /// Способ подтверждения
    /// </summary>
    public enum EApproval
    {
        /// <summary>Черновик: строки, записанные со Status 2 (EDocStatusType.Draft)</summary>
        Draft = 2,
        /// <summary>Строки ревизии со Status 3, которые удаляет DeleteRevisionOperation</summary>
        Manual = 3,
    }

    /// <summary>
    /// Тип оборудования
    /// </summary>
    public enum EEquipmentType
    {
        ProductionBeerTaps = 1,
    }

    /// <summary>
    /// Система налогообложения
    /// </summary>
    public enum ETaxSystem
    {
        Osn = 1,
        UsnDown = 2,
        UsnDownExpenses = 3,
        Envd = 4,
        Esn = 5,
        Patent = 6,
    }

    /// <summary>
    /// Статус акцизной марки
    /// </summary>
    public enum EStatusExcise
    {
        WriteBeerTap = 1,
        // Статусы марок пива на кране (Честный знак): Docs.GetMaxStatusExcise читает 0, 11, 12, 13;
        // 13 — «Отправлено в ЧЗ».
        NotUploadedChZ = 0,
        ConnectedTap = 11,
        RemovedFromTeltaRex = 12,
        SendToChZ = 13,
        PlacedAtCheckout = 13,
        // 4 — марка в инвентаризации (032 FOperations.SaveApplyClick: «состояние акцизов 4-Инвентаризация»).
        InventoryRevision = 4,
        InInventoryProcessing = 4,
        /// <summary>Марка учтена за объектом; при проведении её статус меняют на 2 (032 FOperations.SaveAndPrint). Значение нигде не видно: следующее свободное.</summary>
        Учтён = 14,
        // Статусы марок ЕГАИС в EGAISExcise (DataBaseEgaisManager: 0 продана, 1 вскрыта, 2 на балансе)
        Sold = 0,
        Open = 1,
        OnBalance = 2,
        OpenAndSell = 3,
        InInventory = 4,
        FindOnIventory = 5,
    }

    /// <summary>
    /// Числовое значение члена перечисления
    /// </summary>
    public static class EnumExtensions
    {
        public static int ID(this Enum value) => Convert.ToInt32(value);
    }
}
