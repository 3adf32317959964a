namespace LormeVan.TeltaRex
{
    /// <summary>
    /// Действия панели дополнительных функций фронта (FPanelAdv); номера 0-14 - Tag кнопок панели
    /// </summary>
    public enum EAdvPanelAction
    {
        Close = 0,
        OpenEmployee = 1,
        DeviceManager = 2,
        RefreshData = 3,
        OpenDeferReceipts = 4,
        OpenDocuments = 5,
        ClearOperation = 6,
        OpenBottle = 7,
        OpenStopList = 8,
        BonusesInOut = 9,
        OpenNote = 10,
        PrintGoodRecipt = 11,
        DeletePosition = 12,
        ChangeUser = 13,
        RefundClient = 14,
        Banquet,
        Keyboard,
        OpenBeerControl,
        OpenBooking,
        OpenDrawer,
        OpenInformation,
        OpenOrders,
        OpenReports,
        OpenSets,
        Order,
        ReceiptExpens,
        Settlement,
        Shutdown,
        Transfer,
        ViewLoyalitySystem
    }

    /// <summary>
    /// Вид примечания (FNote)
    /// </summary>
    public enum ENoteType
    {
        Common,
        DeletePosition,
        ChangedPositionPrice,
        PollClient,
        PositionNote,
        Check,
        payNote,
        Order,
        РазрешитьСкидку,
        ВведенаСкидка,
        ТоварОперация
    }

    /// <summary>
    /// Причина печати на кухню/бар
    /// </summary>
    public enum EPrintingReason
    {
        None,
        Sale,
        SoldGood,
        PrintOrder,
        Reprint,
        Refund,
        DeletingPosition
    }

    /// <summary>
    /// Папка отложенного чека
    /// </summary>
    public enum EDeferReceiptPath
    {
        None,
        Root,
        Сбор
    }
}

namespace LormeVan
{
    /// <summary>
    /// Вид панели сообщения фронта; ОжиданиеОтвета (FDeviceManager) - панель, которую закрывает ответ устройства, её FPanelBox
    /// ведёт как Question
    /// </summary>
    public enum EPanelType
    {
        Info,
        Question,
        Warning,
        GreenBlue,
        ВопросДаНет,
        ОжиданиеОтвета = Question
    }

    /// <summary>
    /// Клавиши-модификаторы горячих клавиш
    /// </summary>
    [System.Flags]
    public enum HotKeyModifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4
    }
}
