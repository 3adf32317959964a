namespace LormeVan.TeltaRex
{
    /// <summary>
    /// Действия панели дополнительных функций фронта (FPanelAdv)
    /// </summary>
    public enum EAdvPanelAction
    {
        Banquet,
        BonusesInOut,
        ChangeUser,
        ClearOperation,
        Close,
        DeletePosition,
        DeviceManager,
        Keyboard,
        OpenBeerControl,
        OpenBooking,
        OpenBottle,
        OpenDeferReceipts,
        OpenDocuments,
        OpenDrawer,
        OpenEmployee,
        OpenInformation,
        OpenNote,
        OpenOrders,
        OpenReports,
        OpenSets,
        OpenStopList,
        Order,
        PrintGoodRecipt,
        ReceiptExpens,
        RefreshData,
        RefundClient,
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
