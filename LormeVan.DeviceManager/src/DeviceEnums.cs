namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Группа устройства (Devices.json / Devices.xml: GroupID). Номера групп - как в справочнике оборудования.
    /// </summary>
    public enum EDeviceType
    {
        Default = 0,
        /// <summary>Фискальные регистраторы</summary>
        FiscalPrinter = 1,
        /// <summary>Весы</summary>
        Scale = 2,
        /// <summary>POS терминалы</summary>
        Pos = 3,
        /// <summary>Принтеры (нефискальные, кухонные)</summary>
        NotFiscalPrinter = 4,
        /// <summary>Сканеры, ТСД</summary>
        Scanner = 5,
        /// <summary>УТМ</summary>
        Utm = 6,
        /// <summary>Дисплеи покупателя</summary>
        DisplayClient = 7,
        /// <summary>Оператор ЭДО</summary>
        EDO = 8,
        /// <summary>Контроллеры</summary>
        Controller = 9,
        VETIS = 10,
        /// <summary>Локальный модуль ЧЗ</summary>
        LocalChz = 11,
        DMDK = 12,
        /// <summary>Оператор ЭПД</summary>
        EPD = 13,
        /// <summary>Связанные (платёжные) принтеры</summary>
        LinkedDevice = 14,
        TSPIOT = 15,
        Kds = 16,
        PrintServer = 17,
        TradeStore = 18,
        Camera = 19,
    }

    public partial class ItemType
    {
        /// <summary>
        /// Типы шаблонов чека устройства (FDevicesEdit_v3: шаблоны, которые сохраняются в полях устройства)
        /// </summary>
        public static System.Collections.Generic.List<ItemType> GetReceiptTemplateTypes() => new System.Collections.Generic.List<ItemType>
        {
            new ItemType((int)DeviceManager.EReceiptTemplateType.Sale, "Фискальный чек"),
            new ItemType((int)DeviceManager.EReceiptTemplateType.NotFiscal, "Нефискальный чек"),
            new ItemType((int)DeviceManager.EReceiptTemplateType.Precheque, "Пречек"),
            new ItemType((int)DeviceManager.EReceiptTemplateType.ServiceApplicationPOS, "Служебный документ"),
            new ItemType((int)DeviceManager.EReceiptTemplateType.FixationSlip, "Фиксация"),
            new ItemType((int)DeviceManager.EReceiptTemplateType.GoodReceipt, "Товарный чек"),
        };
    }
}

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Тип шаблона чека (TemplateReceipt.Type).
    /// </summary>
    public enum EReceiptTemplateType
    {
        Default = 0,
        /// <summary>Фискальный чек продажи</summary>
        Sale = 1,
        NotFiscal = 2,
        Precheque = 3,
        /// <summary>Сервисный документ (заявка на POS)</summary>
        ServiceApplicationPOS = 4,
        FixationSlip = 5,
        GoodReceipt = 6,
        BankSlip = 7,
        NotFiscalWMedicalProducts = 8,
        MoneyIn = 9,
        MoneyOut = 10,
        EgaisSlip = 11,
        Prepayment = 12,
        /// <summary>Отчёт (текст) из строки</summary>
        ReportFromString = 13,
        CloseShiftReport = 14,
        TestCheck = 15,
        /// <summary>QR-код (печатается только первая строка заголовка)</summary>
        QRCode = 16,
        Gift = 17,
        /// <summary>Служебный документ по итогам POS-терминала (FDeviceManager: сверка итогов, X/Z отчёт терминала)</summary>
        ВнесениеВыплатаСуммы = 18,
        /// <summary>Заказ на кухню при открытии заказа (FShopStatic)</summary>
        Prepare = 19,
        /// <summary>Чек на виртуальный принтер (ресторан, FShopStatic)</summary>
        virtualPrint = 20,
        /// <summary>Кухонный чек по заказу (FShopStatic)</summary>
        KitchenReceipt = 21,
        /// <summary>Сервисная печать позиций заказа в ресторане (FShopStatic, PrintAfterSelectGood)</summary>
        RestaurantPrintReceipt = 22,
        /// <summary>Чек до оплаты (FShopStatic)</summary>
        Receipt = 23,
        /// <summary>Печать позиций заказа, присланных сервером уведомлений (FShopStatic.AppendToPrint)</summary>
        KitchenOrder = 24,
    }

    /// <summary>
    /// Тип сообщения на дисплее покупателя.
    /// </summary>
    public enum EMessageType
    {
        NORMAL_MESSAGE = 0,
        ADVERTISING = 1,
        END_OF_THE_CHEQUE = 2,
    }

    /// <summary>
    /// Сервис обмена (ExchangeOptions.TypeExchangeDevice), номера - как в ExchangeCommon.GetServicesDevices.
    /// </summary>
    public enum EExchangeDevice
    {
        LOYVERSEPOS = 1,
        PORT = 2,
        ATOLEXCEL = 3,
        EVOTOR = 4,
        UNICOAPTEKA = 5,
        MINIDAYSRN = 6,
        /// <summary>Mobile SMARTS (Клеверенс)</summary>
        Cleverence = 7,
        BarcodeHarvester_2 = 8,
    }

    /// <summary>
    /// Версия протокола сервиса ТСПИоТ.
    /// </summary>
    public enum ETspiotProtocol
    {
        V2 = 2,
        V3 = 3,
    }

    /// <summary>
    /// Режим выдачи данных HID-сканера.
    /// </summary>
    public enum ScannerHidMode
    {
        Windows = 0,
        Selected = 1,
        Auto = 2,
    }

    /// <summary>
    /// Элемент справочника драйверов (для списков выбора).
    /// </summary>
    public class DeviceItem
    {
        public DeviceItem(int id, string name, int index = 0)
        {
            ID = id;
            Name = name;
            Index = index;
        }

        public int ID { get; set; }
        public string Name { get; set; }
        public int Index { get; set; }
    }
}

namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Модель (драйвер) фискального регистратора или принтера (Devices_v2.Model, PrinterDevice.Driver);
    /// номера - как в списке PrinterService.ModelFP.
    /// </summary>
    public enum EModelDevice
    {
        ATOL_DTO_8 = 1,
        /// <summary>Штрих драйвер</summary>
        Shtrih_Light = 2,
        Port = 3,
        /// <summary>Меркурий 119Ф</summary>
        Incotex = 4,
        Titan_A = 5,
        /// <summary>Вики Принт (Пирит)</summary>
        Viki_Print_57_ENG = 6,
        ATOL_DTO_10 = 7,
        Standart_57 = 8,
        /// <summary>Меркурий 115Ф/130Ф/180Ф/185Ф</summary>
        TP18KD = 9,
        /// <summary>АЛЬФА-TK-Ф (ФФД 1.2)</summary>
        Альфа_TK_Ф = 10,
        Feliks_RMF = 11,
        ATOL_Web_Server = 12,
        Standart_80 = 13,
        Epson_ESCPOS = 14,
        /// <summary>Фиктивная касса</summary>
        Custom = 15,
        Port_KZ = 16,
        iKassa_Tsrv = 17,
        TeltaRexPDF = 18,
        Alpha_TK_s_FFD_1_05 = 19,
        /// <summary>Кассатка (Штрих)</summary>
        vchs201 = 20,
        NEVA_03F = 21,
        iKassa_SmartX = 22,
        Daisy = 23,
        Онлайн_Касса_4ек = 24,
        /// <summary>Вики Принт (VikiDriver)</summary>
        Vega = 25,
        Shtrih_SmartPOS = 26,
        iKassa_KassaCloud = 27,
        Онлайн_Касса_4ек_v2 = 28,
        iKassa_Tsrv_v2 = 29,
        iKassa_SmartX_v2 = 30,
        РР_Электро = 31,
        ПРИМ = 32,
        EPOS = 33,
        // Модели из старого списка Devices (нет в списке ModelFP)
        КОРД = 101,
        Штрих_ComPort = 102,
        СПАРК = 103,
        RISCOM_online = 104,
        RISCOM_Drayver = 105,
        СлужебныйПринтер = 106,
        ЭтикеточныйПринтер = 107,
        // Модели из формы настройки FDevicesEdit_v3 / FDeviceManager (номеров нет в коде: следующие свободные)
        /// <summary>Онлайн касса 4ек (АТОЛ), localhost:8080</summary>
        OnlineKassa4ek_Atol = 108,
        /// <summary>Онлайн касса 4ек (Штрих), localhost:18081</summary>
        OnlineKassa4ek_Shtrih = 109,
        /// <summary>Мультисофт, COM</summary>
        AS7_KKL = 110,
        /// <summary>Мультисофт, COM</summary>
        AS8_KKL_TIII = 111,
        /// <summary>Виртуальный ФР АТОЛ (сеть, без теста связи)</summary>
        FPrintVirtual = 112,
        /// <summary>ПОРТ (Штрих-М, 54-ФЗ)</summary>
        PortShtrihM_fz54 = 113,
        /// <summary>ПОРТ (Штрих, 57-ФЗ)</summary>
        PortShtrih_fz57 = 114,
        /// <summary>Инкотекс (сеть, 127.0.0.1:49152)</summary>
        Felix_R4F = 115,
        /// <summary>Печать в файл</summary>
        FilePrinter = 116,
        /// <summary>iKassa, localhost:1828</summary>
        M = 117,
        /// <summary>iKassa, localhost:1828</summary>
        XReport = 118,
        /// <summary>iKassa, 192.168.1.2:37015</summary>
        InfoKassa = 119,
        /// <summary>iKassa, 192.168.1.2:37015</summary>
        InfoKassa2 = 120,
        /// <summary>Счетмаш, COM</summary>
        Scheme = 121,
        /// <summary>Вики Мини (сеть, кодовая страница)</summary>
        Viki_Mini_FZ = 122,
        /// <summary>Эмулятор ФР (сканер чеков)</summary>
        Viki_Skaner = 123,
        /// <summary>Эмулятор ФР (папка с чеками)</summary>
        MKassa1_scaner = 124,
        /// <summary>Онлайн касса, COM</summary>
        OnlineKassa = 125,
        /// <summary>Касса с выгрузкой чеков смены (FShiftInfo после X/Z отчёта при IsUnloadDriver)</summary>
        КассаЭлвес_MK2_Ф = 126,
    }
}

namespace LormeVan.DeviceManager
{
    /// <summary>Модель весов; номера - как в списке ScaleService.ModelScales.</summary>
    public enum EModelScale
    {
        Fictitious = 0,
        CAS_AD = 1,
        MK_PROTOCOL_2 = 2,
        SHTRIH_M = 3,
        MARTA = 4,
        /// <summary>МАССА-К ВПМ</summary>
        Massa_K_VPM = 5,
        MERCURY_315 = 6,
        /// <summary>CAS LP 1.6</summary>
        CasLP = 7,
        /// <summary>Digi (CSV)</summary>
        Digi = 8,
        /// <summary>ШТРИХ ПРИНТ</summary>
        Shtrih_PRINT = 9,
        /// <summary>МАССА-К R</summary>
        Massa_R = 10,
        /// <summary>Mettler Toledo Tiger (двухстрочные)</summary>
        MetlerToledoII_2 = 11,
        MK_PROTOCOL_1C = 12,
        /// <summary>Mettler Toledo Tiger (однострочные)</summary>
        MetlerToledoII_1_MARTA_DP = 13,
        CasCl5000 = 14,
        /// <summary>ШТРИХ ПРИНТ (ВЕС)</summary>
        Shtrih_Print_Weight = 15,
        CasCl5000j_static = 16,
        CasCl5000j_dynamic = 17,
        CasCl3000_5000D = 18,
        MAS_MR1 = 19,
        Shtrih_Print_PC200 = 20,
        IKC_Market = 21,
        /// <summary>Mertech M-ER 725</summary>
        Mertech = 22,
        /// <summary>Rongta RLS1100</summary>
        Rongta = 23,
        // Модели из формы настройки FScalesEdit_v2 (номеров нет в коде: следующие свободные)
        /// <summary>Получение веса, COM</summary>
        Massa_T = 24,
        /// <summary>Получение веса, COM</summary>
        Massa_K = 25,
        /// <summary>Получение веса, COM</summary>
        VIBE = 26,
        /// <summary>Получение веса, COM</summary>
        CAS = 27,
        /// <summary>Получение веса, COM</summary>
        CAS_AP = 28,
        /// <summary>Получение веса, COM</summary>
        Shtrih_MAG10 = 29,
        /// <summary>Получение веса, 192.168.0.254:5001</summary>
        DP_150P = 30,
        /// <summary>LAN, код в PLU</summary>
        Massa_CL5200_B = 31,
        /// <summary>LAN, адрес из свойств драйвера</summary>
        MassaR_P = 32,
        Massa_D = 33,
        CAS_CL5000_LP = 34,
        /// <summary>LAN, экспорт в файл, 192.168.0.254:3001</summary>
        Atol_V30 = 35,
        /// <summary>LAN, экспорт в файл, 192.168.0.254:3001</summary>
        Aura_LP_13 = 36,
        /// <summary>Обмен только через файл</summary>
        CAS_CL5200_P_A_B = 37,
        /// <summary>Через драйвер, COM</summary>
        Shtrih_Flash = 38,
    }

    /// <summary>Модель дисплея покупателя; номера - как в списке DisplayClientService.</summary>
    public enum EModelDisplayClient
    {
        ATOL_PD2800_EPSON = 1,
        MERTECH_QR_PAY = 2,
        SHTRIH_T_D3 = 3,
        /// <summary>Фиктивный дисплей</summary>
        VIRTUAL_DISPLAY = 4,
        Flytech_FP73_DSP800 = 5,
        Posiflex_PD23xx_PDXX00 = 6,
        Nixdorf_BA63 = 7,
        PosCenter_PCP220 = 8,
        AURES_ADM_08C = 9,
        /// <summary>Дисплей Штрих-М (FDisplayClientEdit); номера в списке нет - следующий свободный</summary>
        SHTRIH_M_T13_PN_K = 10,
    }

    /// <summary>Модель POS-терминала (эквайринг, СБП); номера - как в списке PosService.PosTerminals.</summary>
    public enum EPosModel
    {
        Emulator = 0,
        Sberbank = 1,
        Ingenico = 2,
        INPASv1 = 3,
        INPASv2 = 4,
        UCS = 5,
        Http2Cashless = 6,
        AtolPay = 7,
        PBF = 8,
        TransLinkIQ = 9,
        SberbankSbp = 10,
        OplatiBy = 11,
        NspkSbp = 12,
        CashRegisterSbp = 13,
    }

    /// <summary>Драйвер контроллера столов.</summary>
    public enum EModelController
    {
        Microinvest = 0,
        Fictitious = 1,
    }

    /// <summary>Провайдер ТСПИоТ.</summary>
    public enum ETspiotDriver
    {
        ESP = 0,
    }

    /// <summary>Тип подключения устройства.</summary>
    public enum EConnectType
    {
        COM = 0,
        TCP = 1,
        /// <summary>Сеть: TCP под именем, которым его выбирает FControllerEdit.</summary>
        Ethernet = TCP,
    }

    /// <summary>Печатать ли чек на устройстве (PrinterDevice.AskPrint); 0 "Не спрашивать", the numbers of the device editor's list.</summary>
    public enum EAskPrint
    {
        Yes = 1,
        AskIf_PayNonCash = 2,
        AskIf_PayForeignCurrency = 3,
        DontPrint = 4,
    }

    /// <summary>Тип печати на принтере ПОРТ.</summary>
    public enum EPrinterServiceType
    {
        Fiscal = 1,
        Service = 2,
    }

    /// <summary>Состояние печати строки чека.</summary>
    public enum EStatusPrintItem
    {
        Printing = 0,
        PositionPrintedSuccessfully = 1,
        LineNotPrinted = 2,
        RequestTerminal = 3,
    }

    /// <summary>Код ответа устройства для IDeviceResponse.SetResponse.</summary>
    public enum EResponse
    {
        OK = 0,
        YesNo = 1,
    }

    /// <summary>Код события обмена (DevicesEventArgs.ResponseCode): вопрос - (int)DialogResult.OK, как спрашивает ExchangeUnicoApteka; сообщение - SetResponse(text) с кодом 0.</summary>
    public enum EResponseServer
    {
        Information = 0,
        Confirm = 1,
    }

    /// <summary>Вид вопроса обмена к пользователю (ExchangeOptions.SetResponse).</summary>
    public enum EResultMessBox
    {
        YesNo = EResponseServer.Confirm,
    }

    /// <summary>Тип записи служебной операции устройства в Receipts (ReceiptType; 1-9 заняты EReceiptType).</summary>
    public enum EDeviceServices
    {
        /// <summary>Сверка итогов POS-терминала</summary>
        CheckTotalsBank = 10,
    }

    /// <summary>Отбор товаров для выгрузки в весы (FScalesEdit_v2); Devices.cs выгружает весы с тем же значением 1.</summary>
    public enum EModelGoods
    {
        Весовой_товар = 1,
    }

    /// <summary>Ставка НДС (тег 1199).</summary>
    public enum EVatGroupCode
    {
        Vat18 = 1,
        Vat10 = 2,
        Vat18_118 = 3,
        Vat10_110 = 4,
        Vat0 = 5,
        VatNo = 6,
    }
}
