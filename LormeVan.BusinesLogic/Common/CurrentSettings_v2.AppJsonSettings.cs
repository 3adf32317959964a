using System;
using System.Collections.Generic;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Настройки приложения из App.json (CurrentSettings_v2.All) и их копии в статических свойствах
    /// </summary>
    static public partial class CurrentSettings_v2
    {
        public delegate void CommonEventHandler(object sender, EventArgs e);

        /// <summary>
        /// Настройки применены (OnChangeSettings)
        /// </summary>
        static public event CommonEventHandler ApplySettings;

        /// <summary>
        /// Запуск действия из другого окна
        /// </summary>
        static public event EventHandler<OperationEventArgs> Action;

        /// <summary>
        /// Режим работы фронта (настройка FrontMode)
        /// </summary>
        public enum EFrontMode
        {
            Shop = 1,
            Delivery = 2,
            Restaurant = 3,
            AtGame = 4,
            /// <summary>Компьютерный клуб (AtGame)</summary>
            NetClub = AtGame,
            BarOffice = 5,
            Cafe = 6,
            ClosedMenu = 7,
            Cooking = 8,
            DefaultMobile = 9,
            DefaultStatic = 10,
            Kiosk = 11,
            OrderingFood_v2 = 12,
            RegistryOnly = 13,
            RestaurantFilling = 14,
            RestaurantOffice = 15,
            RestaurantTableStatic = 16,
            Salon = 17,
            SuperMarketCashLend = 18,
            Tobacco = 19,
            WithoutFillingRestaurant = 20,
            Бар = 21,
            Покупка = 22,
            Продажа = 23,
            Регистрация = 24,
            Списание = 25,
            Столы = 26,
            /// <summary>Магазин (режим 1): окно фронта называет его так (Lang.Shop)</summary>
            Торговое_место_Без_кухни = Shop,
            /// <summary>Торговля: проверка права на изменение количества учитывает кэш печати</summary>
            Trading = 28,
            /// <summary>Продуктовый магазин: строки чека сразу пишутся в открытый заказ (FShopStatic)</summary>
            FoodStore = 29,
            /// <summary>Касса быстрого питания (FShopStatic)</summary>
            FastfoodStore = 30,
        }

        /// <summary>
        /// Все настройки файла App.json
        /// </summary>
        static public List<Setting> All { get; set; } = new List<Setting>();

        /// <summary>
        /// Значение настройки: bool, int или string по типу настройки; defaultValue - если настройки нет
        /// </summary>
        static public dynamic ToSetting(string name, object defaultValue = null)
        {
            Setting setting = All.FirstOrDefault(s => s.Name == name) ?? Setting.DefaultSettings.FirstOrDefault(s => s.Name == name);
            if (setting == null)
                return defaultValue;
            switch (setting.Type)
            {
                case ESettingType.Boolean:
                    return ConvertString.ToBool(setting.Value);
                case ESettingType.Integer:
                    return ConvertString.ToInt(setting.Value, false);
                default:
                    return setting.Value;
            }
        }

        /// <summary>
        /// Изменить настройку (и статическое свойство с тем же именем); isSave - сохранить App.json
        /// </summary>
        static public void SetSetting(string name, object value, bool isSave = true)
        {
            string valueText = value is bool b ? (b ? "1" : "0") : Convert.ToString(value);
            Setting setting = All.FirstOrDefault(s => s.Name == name);
            if (setting == null)
            {
                Setting defaultSetting = Setting.DefaultSettings.FirstOrDefault(s => s.Name == name);
                setting = new Setting(defaultSetting?.Sort ?? 0, name, valueText, defaultSetting?.Type ?? ESettingType.String, defaultSetting?.Group ?? string.Empty);
                All.Add(setting);
            }
            setting.Value = valueText;
            DictSettings = DictSettings ?? new Dictionary<string, string>();
            DictSettings[name] = valueText;
            GlobalCommon.SetStaticVariable(name, valueText);
            if (isSave)
                Setting.Save();
        }

        /// <summary>
        /// Сообщить окнам об изменении настроек
        /// </summary>
        static public void OnChangeSettings() => ApplySettings?.Invoke(null, EventArgs.Empty);

        /// <summary>
        /// Запустить действие в главном окне
        /// </summary>
        static public void OnAction(OperationEventArgs e) => Action?.Invoke(null, e);

        static public String ActiveUserPrintName => ActiveUser?.PrintName;

        static public String ActiveUserUniqueCode => ActiveUser?.UniqueCode;

        static public Object_v3 EDOObject { get; set; }

        static public String ActiveCdnChz { get; set; } = string.Empty;
        static public Boolean AllowUncheckedMarks { get; set; }
        static public Int32 AutoLogOff { get; set; }
        static public Int32 AutoRefreshPricesInterval { get; set; }
        static public String BarcodeScannerPort { get; set; } = string.Empty;
        static public Int32 BarcodeScannereSuffix { get; set; }
        static public Int32 BeerTapButtonHeight { get; set; }
        static public Int32 BeerTapButtonStyle { get; set; }
        static public Int32 ChZTimeout { get; set; }
        static public Int32 ChZTimeoutCDN { get; set; }
        static public String ChZ_AuthKey { get; set; } = string.Empty;
        static public String ChZ_Certificate { get; set; } = string.Empty;
        static public String ChZ_INN { get; set; } = string.Empty;
        static public Boolean CheckFP { get; set; }
        static public String DeliveryLocation { get; set; } = string.Empty;
        static public String EDOGuid { get; set; } = string.Empty;
        static public Int32 EnterQuantity { get; set; }
        static public Boolean EnterQuantityBack { get; set; }
        static public Boolean FastSearchGoodActiveRow { get; set; }
        static public Int32 FastSearchGoodFront { get; set; }
        static public Int32 FiscalReportShow { get; set; }
        static public String FontGridsFront { get; set; } = string.Empty;
        static public String GoodButtonFont { get; set; } = string.Empty;
        static public Int32 GoodButtonPriceForeColor { get; set; }
        static public Int32 GoodCountButtons { get; set; }
        static public Int32 GoodsGroupsColumnsCount { get; set; }
        static public Int32 GoodsGroupsCookMonitor { get; set; }
        static public String GroupGoodButtonFont { get; set; } = string.Empty;
        static public Int32 GroupGoodButtonHeight { get; set; }
        static public String HostCdnChz { get; set; } = string.Empty;
        static public Boolean IsAskAge { get; set; }
        static public Boolean IsAskAgeMAX { get; set; }
        static public Boolean IsBlockNotCheckMarkChz { get; set; }
        static public Boolean IsCashServices { get; set; }
        static public Boolean IsCheckDrawerOpen { get; set; }
        static public Boolean IsCheckEmptyMark { get; set; }
        static public Boolean IsCheckMarkData { get; set; }
        static public Boolean IsCheckQuantityAlwaysBase { get; set; }
        static public Boolean IsCheckServices { get; set; }
        static public Boolean IsCommonDesignFront { get; set; }
        static public Boolean IsCommonGoodsGroupSettings { get; set; }
        static public Boolean IsCreateOrderAfterPayInShop { get; set; }
        static public Boolean IsDelayedRequestPos { get; set; }
        static public Boolean IsEgaisSlipPrint { get; set; }
        static public Boolean IsHangfire { get; set; }
        static public Boolean IsListenNewMessage { get; set; }
        static public Boolean IsListenNewPrint { get; set; }
        static public Boolean IsOpenMasterDatabase { get; set; }
        static public Boolean IsPartialSaveOperation { get; set; }
        static public Boolean IsPosTransactionRollback { get; set; }
        static public Boolean IsReSaleCertificate { get; set; }
        static public Boolean IsRefreshWeight { get; set; }
        static public Boolean IsRemotePayDelivery { get; set; }
        static public Boolean IsSelectPropertyPartner { get; set; }
        static public Boolean IsSendCloseBeerTapChZ { get; set; }
        static public Boolean IsSendExpirationDateBeerTapChZ { get; set; }
        static public Boolean IsShowNewMessage { get; set; }
        static public Boolean IsTaxSystemFromDevice { get; set; }
        static public Int32 IsUniversalSplashScreen { get; set; }
        static public String KeyboardFont { get; set; } = string.Empty;
        static public String MaxChatID { get; set; } = string.Empty;
        static public Int32 MaxCountItemsInOperation { get; set; }
        static public Int32 MaxCountMarksInOperation { get; set; }
        static public String MaxGroupChatID { get; set; } = string.Empty;
        static public Int32 MaximumNumberMatchesFound { get; set; }
        static public Int32 NumPadSize { get; set; }
        static public Boolean PartnerSelectionWindow { get; set; }
        static public Int32 PriceInMethod { get; set; }
        static public Int32 PrintProductNameType { get; set; }
        static public Int32 ReceiptBeforePay { get; set; }
        static public Int32 RefreshOrdersTimeout { get; set; }
        static public Boolean RequeryEnterGuests { get; set; }
        static public Boolean SearchByProperties { get; set; }
        static public Int32 SelfServiceObjectID { get; set; }
        static public Int32 SelfServiceStyle { get; set; }
        static public Boolean SendMarkGoodWeightInFP { get; set; }
        static public Int32 ShippedWork { get; set; }
        static public String SupportTelegramChatID { get; set; } = string.Empty;
        static public String TelegramGroupChatID { get; set; } = string.Empty;
        static public String TelegramSchedulerForSending { get; set; } = string.Empty;
        static public String TelraTixApiUrl { get; set; } = string.Empty;
        static public Int32 TimeQueryOrderDone { get; set; }
        static public Int32 TypeCheckMarkChZ { get; set; }
        static public Boolean UseDefaultPartnerForBackOffice { get; set; }
        static public String UsedEDO { get; set; } = string.Empty;
        static public String ClientEmail { get; set; } = string.Empty;
        static public String DeviceInfo { get; set; } = string.Empty;
        static public Int32 EDOGoodGroup { get; set; }
        static public Int32 EDOMarkGoodGroup { get; set; }
        static public Int32 EDOCPriceGroupID { get; set; }
        static public Boolean EDOIsTestContur { get; set; }
        static public String EDOLogin { get; set; } = string.Empty;
        static public String EDOPassword { get; set; } = string.Empty;
        static public Int32 Egais_NewGoodGroup { get; set; }
        static public String INN_Org { get; set; } = string.Empty;
        static public Boolean IsAskBenefitMAX { get; set; }
        static public Boolean IsFiscalReportPrintResult { get; set; }
        static public Boolean IsMCHD { get; set; }
        static public Boolean IsReplication { get; set; }
        static public Boolean IsSecondHand { get; set; }
        static public String LicenseName { get; set; } = string.Empty;
        static public Boolean LicenseStatus { get; set; }
        static public String MethodTelraTixDiscount { get; set; } = string.Empty;
        static public String PayQrURL { get; set; } = string.Empty;
        static public Boolean TelraTixDelayedSending { get; set; }
        static public Int32 TypeOfflineCheckMarkChZ { get; set; }
        static public Boolean UseSBP { get; set; }
        static public String UsedEPD { get; set; } = string.Empty;
        static public Int32 CheckDeferReceipts { get; set; }
        static public Boolean CheckLastStart { get; set; }
        static public Int32 DatabaseType { get; set; }
        static public String MenuGuestMenu { get; set; } = string.Empty;
        static public String MenuUWaiter { get; set; } = string.Empty;
    }
}
