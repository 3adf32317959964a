/*
 * Describes each application setting as a name and a string value, and keeps the catalogue of
 * default settings. The name drives every piece of editor metadata: which control to show, which
 * dropdown choices to offer, which on/off captions to use and which numeric range to allow. Only
 * Name and Value are written to JSON. Type, Group and Sort come back from DefaultSettings or code
 * after loading, so GetSort must run on CurrentSettings_v2.All once it is loaded. Save writes that
 * list atomically through a temp file. A separate small set of GlobalOptions lives in
 * Configuration_v2 rather than the file. PreparingGlobalOptions must fill it before SaveGlobal
 * writes it back and reloads it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Windows.Forms;
using ZalvaLio.Models;
using LormeVan.Resources;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using RestSharp;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// One instance per named setting. Value is always held as text, and the typed constructors
    /// decide how an int or a bool becomes that text. None of the instance helpers look at Value.
    /// They switch only on Name, so two settings with the same Name get identical editor metadata
    /// whatever they hold.
    /// </summary>
    public class Setting
    {
        #region Вспомогательные методы

        /// <summary>
        /// Translates by the raw setting Name, so the translation table must contain each name as a
        /// key.
        /// </summary>
        [JsonIgnore]
        public string TranslateName => Resources.Translate_v2.Get(Name);

        /// <summary>
        /// Returns true for TopPrices only while CurrentSettings_v2.IsSecondHand is false. For the
        /// seven names in the second group it returns true whenever CurrentSettings_v2.Country is
        /// not 0, and 0 is the Россия entry that GetValues offers for Country. For example, with
        /// Country set to 1 (Беларусь), AlcoholMinus and IsAskAgeMAX report true. With the default
        /// Country 0 they report false. Every other name is false regardless of state.
        /// </summary>
        [JsonIgnore]
        public bool IsSpecial
        {
            get
            {
                switch (Name)
                {
                    // Re-read on every access, so the result follows any later change to the
                    // current settings rather than being fixed when the object was built.
                    case "TopPrices": return !CurrentSettings_v2.IsSecondHand;
                    
                    case "AdvancedInfoReceipt":
                    case "AlcoholMinus":
                    case "AlcoholeSaleNotUTM":
                    case "AlcoholeSaleTime":
                    case "ReceiptBeforePay":
                    case "IsTaxSystemFromDevice":
                    case "IsAskAgeMAX":
                        return CurrentSettings_v2.Country != 0;
                }

                return false;
            }
        }

        /// <summary>
        /// A fixed list of five names that depends on neither Value nor any global state. Adding a
        /// name here is the only way to make another setting report true.
        /// </summary>
        [JsonIgnore]
        public bool IsFavorite
        {
            get
            {
                switch (Name)
                {
                    case "WindowStateShop":
                    case "FrontMode":
                    case "RowGroupByDisplay":
                    case "SecondMonitor":
                    case "StartModule":
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Maps specific names to a special editor control, and every other name, including all
        /// plain Boolean and Integer defaults, gets None. AlcoholeSaleTime is the only RangeTime
        /// entry, and its default text "00:00-00:00" holds two times joined by a dash. MAXToken and
        /// SmtpPassword are the masked entries. Button is returned for font, colour and group-list
        /// names even where their default is an empty string or a number.
        /// </summary>
        [JsonIgnore]
        public EControlType ControlType
        {
            get
            {
                switch (Name)
                {
                    // The two names whose values are shown through a masked text box.
                    case "MAXToken":
                    case "SmtpPassword":
                        return EControlType.MaskedTextBox;

                    case "AlcoholeSaleTime":
                        return EControlType.RangeTime;

                    // The font settings here have defaults written as "family; size; style=..."
                    // text, and GoodButtonPriceForeColor holds an integer colour. A button control
                    // is chosen for all of them regardless of that text.
                    case "FontGridsFront":
                    case "GroupGoodButtonFont":
                    case "GoodButtonFont":
                    case "KeyboardFont":
                    case "MonitorGridFont":
                    case "GoodButtonPriceForeColor":
                    case "TablesGroups":
                    case "EmployeesGroups":
                    case "GoodsGroupsCookMonitor": return EControlType.Button;

                    // Both text and numeric settings fall in this group. SelfServiceObjectID
                    // defaults to 1 and CookMonitorObject to 0, yet both still get
                    // TextboxWithButton.
                    case "SelfServiceObjectID":
                    case "TelegramChatID":
                    case "MaxChatID":
                    case "MaxGroupChatID":
                    case "TelegramGroupChatID":
                    case "SupportTelegramChatID":
                    case "SmtpLogin":
                    case "HelpMePath":
                    case "OlegonAPI":
                    case "SupportInfo":
                    case "PathOffline":
                    case "PathDirectoryImages":
                    case "SupportLogoPath":
                    case "TelegramSchedulerForSending":
                    case "ActiveCdnChz":
                    case "ChZ_Certificate":
                    case "CookMonitorObject":
                    case "PayQrClientSecret": return EControlType.TextboxWithButton;
                }

                // The fallback for every name not matched above.
                return EControlType.None;
            }
        }

        /// <summary>
        /// -1 means "not yet ordered"; GetSort replaces it from the defaults. It is JsonIgnore, so
        /// every deserialised setting starts at -1.
        /// </summary>
        [JsonIgnore]
        public int Sort { get; set; } = -1;

        #endregion

        #region Интерфейс

        /// <summary>
        /// The key for every lookup in this class. DefaultSettings and GetSort match it with string
        /// ==, which is an exact, case-sensitive comparison, so a name saved with different casing
        /// finds no default. Serialised to JSON.
        /// </summary>
        public string Name { get; set; } = string.Empty;

        /// <summary>
        /// Always text. Integers are stored in decimal, booleans as "1" or "0", and lists such as
        /// TopPrices, Banknotes and NumPadButtons as semicolon-separated numbers. Serialised to
        /// JSON alongside Name.
        /// </summary>
        public string Value { get; set; } = string.Empty;

        /// <summary>
        /// Not serialised, so a setting read from the file keeps the String default until something
        /// assigns the type again.
        /// </summary>
        [JsonIgnore]
        public ESettingType Type { get; set; } = ESettingType.String;

        /// <summary>
        /// Left empty by constructors called without a group argument, which is the case for the
        /// defaults listed under the "Не выводится" comment. Not serialised.
        /// </summary>
        [JsonIgnore]
        public string Group { get; set; } = string.Empty;

        #endregion

        /// <summary>
        /// Leaves every property at its initialiser: Sort -1, empty Name and Value, Type String and
        /// empty Group. Newtonsoft.Json uses this public parameterless constructor when it reads
        /// the settings file, which is how loaded settings end up with Sort -1.
        /// </summary>
        public Setting()
        {
        }

        /// <summary>
        /// The Type is left as the String default, so a setting built from a string value is
        /// treated as text unless the eType overload is used.
        /// </summary>
        public Setting(int sort, string name, string value, string group = "")
        {
            // An explicit sort number here means GetSort leaves this setting's position alone.
            // Only -1 is replaced from the defaults.
            Sort = sort;
            Name = name;
            Value = value;
            Group = group;
        }
        /// <summary>
        /// The int is stored as its decimal string, and Type is Integer.
        /// </summary>
        public Setting(int sort, string name, int value, string group = "")
        {
            // For example, a value of 56 becomes the text "56". A negative value such as -1 keeps
            // its minus sign.
            Sort = sort;
            Name = name;
            Value = value.ToString();
            Type = ESettingType.Integer;
            Group = group;
        }
        /// <summary>
        /// A boolean is stored as "1" or "0" rather than "True" or "False", and Type is Boolean.
        /// </summary>
        public Setting(int sort, string name, bool value, string group = "")
        {
            Sort = sort;
            Name = name;
            Value = Convert.ToInt32(value).ToString();
            Type = ESettingType.Boolean;
            Group = group;
        }
        /// <summary>
        /// The value is stored exactly as given, with no conversion. The caller must therefore pass
        /// text already in the form the chosen type uses, such as "1" rather than "True" for a
        /// Boolean.
        /// </summary>
        public Setting(int sort, string name, string value, ESettingType eType, string group = "")
        {
            Sort = sort;
            Name = name;
            Value = value;
            Type = eType;
            Group = group;
        }

        /// <summary>
        /// Null until PreparingGlobalOptions first runs. Each reload replaces the whole list, so a
        /// caller that kept a reference to the previous list keeps the old instances and sees none
        /// of the reloaded values.
        /// </summary>
        public static List<Setting> GlobalOptions { get; private set; }

        /// <summary>
        /// Group names reused across many defaults are held as constants. The other group names are
        /// written inline, so the Group text is the literal string in both cases.
        /// </summary>
        private const string FRONT_QUERY = "FrontQuery";
        private const string FRONT = "Front";
        private const string MAIN = "Main";
        private const string CHESTNY_ZNAK = "ChestnyZnak";

        /// <summary>
        /// Stays null until the first read of DefaultSettings, which both fills and returns it.
        /// </summary>
        private static List<Setting> defaultSettings;

        /// <summary>
        /// Values built from Paths.GetPathOffline and Lang.ПринтерВWindowsПоУмолчанию are read
        /// once, when the list is first built. A later change of language or path is not reflected
        /// in these defaults.
        /// </summary>
        public static List<Setting> DefaultSettings
        {
            get
            {
                // The list is built lazily on first access and then reused. All callers share the
                // same Setting instances, so changing one changes the defaults for everyone.
                if (defaultSettings != null)
                    return defaultSettings;

                // The Sort number restarts in each group and is only used for ordering inside that
                // group, which is why duplicates occur (for example two entries with 19 in Front).
                // Entries with the same number keep their listed order through GetSort's stable
                // sort.
                defaultSettings = new List<Setting>
                {
                    // Основные настройки
                    new Setting(0, "GeneralMethodOfWork", 0, MAIN),
                    new Setting(1, "PriceChangeOperation", true, MAIN),
                    new Setting(2, "MethodRound", 0, MAIN),
                    new Setting(3, "RoundPayCard", false, MAIN),
                    new Setting(4, "NumberOfDecimal", 2, MAIN),
                    new Setting(5, "QuantityMinus", true, MAIN),
                    new Setting(6, "DefaultQuantity", 1, MAIN),
                    new Setting(7, "PrefixBarcode", 20, MAIN),
                    new Setting(8, "RowGroupByDisplay", 1, MAIN),
                    new Setting(9, "TopPrices", "700;650;600;550;500;450;400;350;300;250;200;100", MAIN),
                    new Setting(10, "InventoryPrice", 0, MAIN),
                    new Setting(11, "UseBonuses", false, MAIN),
                    new Setting(12, "UsePricesRules", false, MAIN),
                    new Setting(13, "MessageNotFindGood", 0, MAIN),
                    new Setting(14, "AutoProduction", true, MAIN),
                    new Setting(15, "AutoSearchDictionary", true, MAIN),
                    new Setting(16, "RecolorGrid", true, MAIN),
                    new Setting(17, "PartnerCardNumberPrefix", "969", MAIN),
                    new Setting(18, "SearchByProperties", false, MAIN),
                    new Setting(19, "FastSearchGood", false, MAIN),
                    new Setting(20, "HideSymbolCardNumber", string.Empty, MAIN),
                    new Setting(21, "CutSymbol", "~S", MAIN),
                    new Setting(22, "RangePrefixWeight", "28", MAIN),
                    new Setting(23, "DublicationGoodByBarcode", true, MAIN),
                    new Setting(24, "ShippedWork", 0, MAIN),
                    new Setting(25, "IsReSaleCertificate", false, MAIN),
                    new Setting(26, "UseDefaultPartnerForBackOffice", false, MAIN),
                    new Setting(27, "EnterQuantityBack", false, MAIN),
                    new Setting(28, "IsSelectPropertyPartner", false, MAIN),

                    // Расписания
                    new Setting(0, "RefreshQuickReports", 60, "MainSchedule"),
                    new Setting(1, "IntervalRemoveReserved", 0, "MainSchedule"),
                    new Setting(2, "IntervalAutoSave", 5, "MainSchedule"),

                    // Прайс-чекер
                    new Setting(0, "PriceCheckerPriceGroup", 2, "MainPriceChecker"),
                    new Setting(1, "PriceCheckerRefreshData", 360, "MainPriceChecker"),
                    new Setting(2, "PriceCheckerImageSize", 3, "MainPriceChecker"),

                    // Опции фронта
                    new Setting(0, "FrontMode", 1, FRONT),
                    new Setting(1, "FastSearchGoodFront", 3, FRONT),
                    new Setting(2, "FastSearchGoodActiveRow", false, FRONT),
                    new Setting(2, "MaximumNumberMatchesFound", 100, FRONT),
                    new Setting(3, "AtGameRateMode", false, FRONT),
                    new Setting(4, "Banknotes", "5000;2000;1000;500;200;100;50", FRONT),
                    new Setting(5, "PaySumClient", 1, FRONT),
                    new Setting(6, "HideGoodsZeroInObject", false, FRONT),
                    new Setting(7, "FirstSelectGood", true, FRONT),
                    new Setting(8, "GoodPrint", 1, FRONT),
                    new Setting(9, "MethodSelectPrice", 1, FRONT),
                    new Setting(10, "AllowUncheckedMarks", false, FRONT),
                    new Setting(11, "TerminalZPrint", true, FRONT),
                    new Setting(12, "AuthClient", false, FRONT),
                    new Setting(13, "MaximumAllowedQuantity", 100, FRONT),
                    new Setting(14, "StateOfflinePOS", true, FRONT),
                    new Setting(15, "IsStateOrderAfterPayInShop", false, FRONT),
                    new Setting(16, "MethodDiscountReceipt", 1, FRONT),
                    new Setting(17, "MenuTemplate", 0, FRONT),
                    new Setting(18, "Foolproof", true, FRONT),
                    new Setting(19, "CheckDateTimeFP", 1, FRONT), // 0 - проверка выключена, 1 - запрещены операции, 2 - только уведомление, 3 - уведомление с подтверждением
                    new Setting(19, "CheckFP", false, FRONT),
                    new Setting(20, "ValidTimeDifference", 1, FRONT),
                    new Setting(21, "ManualSelectionModifiers", false, FRONT),
                    new Setting(22, "EnterQuantity", 0, FRONT),
                    new Setting(23, "AmountToQuantity", false, FRONT),
                    new Setting(24, "AdvancedInfoReceipt", false, FRONT),
                    new Setting(25, "AutoRefreshPrices", 0, FRONT),
                    new Setting(26, "AutoRefreshPricesInterval", 60, FRONT),
                    new Setting(27, "PrintAfterSelectGood", 0, FRONT),
                    new Setting(28, "StatusOrderAfterPay", 5, FRONT),
                    new Setting(29, "IsRemotePayDelivery", false, FRONT),
                    new Setting(30, "IsNewSecondNumberByDate", false, FRONT),
                    new Setting(31, "MaxSecondNumber", 99, FRONT),
                    new Setting(32, "RefreshOrdersTimeout", 0, FRONT),
                    new Setting(33, "FiscalReportShow", 1, FRONT),
                    new Setting(34, "SendMarkGoodWeightInFP", true, FRONT),
                    new Setting(35, "TablesGroups", string.Empty, FRONT),
                    new Setting(36, "EmployeesGroups", string.Empty, FRONT),
                    new Setting(37, "IsCreateOrderAfterPayInShop", false, FRONT),
                    new Setting(38, "DeliveryLocation", string.Empty, FRONT),
                    new Setting(39, "IsRefreshWeight", false, FRONT),
                    new Setting(40, "IsCommonGoodsGroupSettings", false, FRONT),
                    new Setting(41, "IsCheckQuantityAlwaysBase", false, FRONT),
                    new Setting(42, "IsPartialSaveOperation", false, FRONT),
                    new Setting(43, "AutoLogOff", 0, FRONT),
                    new Setting(44, "IsPosTransactionRollback", true, FRONT),
                    new Setting(45, "PhoneMask", "+9(999)99 99 999", FRONT),
                    new Setting(46, "ReceiptBeforePay", 0, FRONT), // 0 - нефискальный чек, 1 - фискальный чек (кредит)
                    new Setting(47, "MaxCountMarksInOperation", 100, FRONT),
                    new Setting(48, "MaxCountItemsInOperation", 1000, FRONT),
                    new Setting(49, "IsCheckDrawerOpen", false, FRONT),
                    new Setting(50, "IsDelayedRequestPos", false, FRONT),
                    new Setting(51, "IsVisibleNotConnectedBeerTap", true, FRONT),

                    // Визуальные настройки
                    new Setting(0, "WindowStateShop", true, "FrontVisual"),
                    new Setting(1, "AddFirstRow", false, "FrontVisual"),
                    new Setting(2, "GroupColumnsCount", 2, "FrontVisual"),
                    new Setting(3, "GoodsGroupsColumnsCount", 1, "FrontVisual"),
                    new Setting(4, "ShowImageButtonGoodsAndGroups", 1, "FrontVisual"),
                    new Setting(5, "TotalSumInFP", false, "FrontVisual"),
                    new Setting(6, "VisualStyleFront", 0, "FrontVisual"),
                    new Setting(7, "OrderGoodsInFront", 0, "FrontVisual"), // 0 - по Коду, 1 - по имени.
                    new Setting(8, "AdvancedNumPad", 0, "FrontVisual"),
                    new Setting(9, "GoodButtonHeight", 56, "FrontVisual"),
                    new Setting(10, "GroupGoodButtonHeight", 56, "FrontVisual"),
                    new Setting(11, "BeerTapButtonHeight", 56, "FrontVisual"),
                    new Setting(11, "BeerTapButtonStyle", 0, "FrontVisual"),
                    new Setting(12, "GoodButtonPrice", false, "FrontVisual"),
                    new Setting(13, "GoodButtonStyle", 1, "FrontVisual"),
                    new Setting(14, "GoodCountButtons", 100, "FrontVisual"),
                    new Setting(15, "NumPadButtons", "0.25;0.75;0.33;1.25;0.4;1.5;0.5;1.75", "FrontVisual"),
                    new Setting(16, "NumPadSize", 56, "FrontVisual"),
                    new Setting(17, "GoodButtonPriceForeColor", 16777215, "FrontVisual"),
                    new Setting(18, "FontGridsFront", "Century Gothic; 12pt; style=Regular", "FrontVisual"),
                    new Setting(19, "PlanTables", false, "FrontVisual"),
                    new Setting(20, "TypeKeyboard", 0, "FrontVisual"),
                    new Setting(21, "KeyboardSize", 30, "FrontVisual"),
                    new Setting(22, "KeyboardFont", "Century Gothic; 9,75pt; style=Regular", "FrontVisual"),
                    new Setting(23, "GoodButtonFont", "Verdana; 8,25pt; style=Regular", "FrontVisual"),
                    new Setting(24, "GroupGoodButtonFont", "Verdana; 8,25pt; style=Regular", "FrontVisual"),
                    new Setting(25, "ExternalKeyboard", false, "FrontVisual"),
                    new Setting(26, "PartnerSelectionWindow", false, "FrontVisual"),

                    // Настройки фронта (окна)
                    new Setting(0, "NoteAtChangePrice", false, FRONT_QUERY),
                    new Setting(1, "NoteAtDeletePosition", false, FRONT_QUERY),
                    new Setting(2, "PollClient", false, FRONT_QUERY),
                    new Setting(3, "SpecifyNote", false, FRONT_QUERY),
                    new Setting(4, "NoteMask", string.Empty, FRONT_QUERY),
                    new Setting(5, "NoteCountButtons", -1, FRONT_QUERY),
                    new Setting(6, "RequeryEnterGuests", false, FRONT_QUERY),
                    new Setting(7, "IsAskAge", true, FRONT_QUERY),
                    new Setting(8, "IsAskAgeMAX", false, FRONT_QUERY),

                    // Второй монитор
                    new Setting(0, "SecondMonitor", false, "Display"),
                    new Setting(1, "MonitorIndex", 1, "Display"),
                    new Setting(2, "MonitorType", 0, "Display"),
                    new Setting(3, "MonitorGridFont", "Century Gothic; 10pt; style=Regular", "Display"),
                    new Setting(4, "MonitorGridSize", 35, "Display"),
                    new Setting(5, "MonitorImageSize", 3, "Display"),
                    new Setting(6, "MonitorShowCountOrders", 0, "Display"),

                    // Касса самообслуживания
                    new Setting(0, "SelfServiceObjectID", 1, "SelfService"),
                    new Setting(1, "SelfServiceStyle", 0, "SelfService"),
                    new Setting(2, "SelfServiceGoodPanelHeight", 162, "SelfService"),
                    new Setting(3, "SelfServiceMarketingPanel", false, "SelfService"),

                    // SMTP
                    new Setting(0, "SmtpHost", string.Empty, "SMTP"),
                    new Setting(1, "SmtpPort", 25, "SMTP"),
                    new Setting(2, "SmtpLogin", string.Empty, "SMTP"),
                    new Setting(3, "SmtpPassword", string.Empty, "SMTP"),
                    new Setting(4, "SmtpEnableSSL", true, "SMTP"),

                    // Модуль ЕГАИС
                    new Setting(0, "AlcoholMinus", false, "EGAIS"),
                    new Setting(1, "AlcoholeSaleNotUTM", false, "EGAIS"),
                    new Setting(2, "AlcoholeSaleTime", "00:00-00:00", "EGAIS"),
                    new Setting(3, "IsEgaisSlipPrint", true, "EGAIS"),
                    new Setting(4, "IsEgaisWorkR2", true, "EGAIS"),

                    // Мессенджеры
                    new Setting(0, "TelegramChatID", string.Empty, "Messengers"),
                    new Setting(1, "TelegramGroupChatID", string.Empty, "Messengers"),
                    new Setting(2, "TelegramWorkAlways", 2, "Messengers"),
                    new Setting(3, "TelegramSchedulerForSending", "* */1 * * *", "Messengers"),
                    new Setting(4, "MAXToken", string.Empty, "Messengers"),
                    new Setting(5, "MaxChatID", string.Empty, "Messengers"),
                    new Setting(6, "MaxGroupChatID", string.Empty, "Messengers"),

                    // Прочие настройки
                    new Setting(0, "Language", 0, "Other"),
                    new Setting(1, "Country", 0, "Other"),
                    new Setting(2, "PathOffline", Paths.GetPathOffline, "Other"),
                    new Setting(3, "PathDirectoryImages", string.Empty, "Other"),
                    new Setting(4, "StartModule", 0, "Other"),
                    new Setting(5, "SimpleLogOn", true, "Other"),
                    new Setting(6, "UseOtherSounds", true, "Other"),
                    new Setting(7, "HelpMePath", ".\\AnyDesk.exe", "Other"),
                    new Setting(8, "AutoUpdateFixVersion", true, "Other"),
                    new Setting(9, "IsOpenMasterDatabase", true, "Other"),
                    new Setting(10, "SeriousMode", true, "Other"),
                    new Setting(16, "DefaultLabelPrinter", Lang.ПринтерВWindowsПоУмолчанию, "Other"),
                    new Setting(17, "BarcodeScannerPort", string.Empty, "Other"),
                    new Setting(18, "BarcodeScannereSuffix", 0, "Other"),
                    new Setting(19, "AppNameSplashScreen", string.Empty, "Other"),
                    new Setting(20, "IsCashServices", false, "Other"),
                    new Setting(21, "IsUniversalSplashScreen", 0, "Other"),
                    new Setting(22, "IsCheckServices", false, "Other"),
                    new Setting(23, "IsCommonDesignFront", true, "Other"),
                    new Setting(24, "IsHangfire", false, "Other"),
                    new Setting(25, "IsTaxSystemFromDevice", false, "Other"),
                    new Setting(26, "PrintProductNameType", 1, "Other"),

                    // Сервисы
                    new Setting(1, "OlegonAPI", string.Empty, "Services"),
                    new Setting(2, "ApiTokenDadata", string.Empty, "Services"),

                    // Техническая поддержка
                    new Setting(1, "SupportInfo", string.Empty, "Support"),
                    new Setting(2, "SupportLogoPath", string.Empty, "Support"),
                    new Setting(3, "SupportTelegramChatID", string.Empty, "Support"),

                    // Монитор повара
                    new Setting(0, "TimeQueryOrderDone", 0, "CookMonitor"),
                    new Setting(1, "CookMonitorShowStatusOrder", 0, "CookMonitor"),
                    new Setting(2, "CookMonitorShowCountOrders", 0, "CookMonitor"),
                    new Setting(3, "GoodsGroupsCookMonitor", 0, "CookMonitor"),
                    new Setting(4, "CookMonitorObject", 0, "CookMonitor"),

                    //Честный знак.
                    new Setting(0, "ChZ_AuthKey", string.Empty, CHESTNY_ZNAK),
                    new Setting(1, "ChZ_INN", string.Empty, CHESTNY_ZNAK),
                    new Setting(2, "ChZTimeout", 1500, CHESTNY_ZNAK),
                    new Setting(3, "ChZTimeoutCDN", -1, CHESTNY_ZNAK),
                    new Setting(4, "TypeCheckMarkChZ", -1, CHESTNY_ZNAK),
                    new Setting(5, "IsBlockNotCheckMarkChz", true, CHESTNY_ZNAK),
                    new Setting(6, "IsCheckMarkData", true, CHESTNY_ZNAK),
                    new Setting(7, "DaysBeforeExpirationDate", 0, CHESTNY_ZNAK),
                    new Setting(8, "IsCheckOwnerChz", false, CHESTNY_ZNAK),
                    new Setting(9, "IsSendCloseBeerTapChZ", false, CHESTNY_ZNAK),
                    new Setting(10, "IsSendExpirationDateBeerTapChZ", true, CHESTNY_ZNAK),
                    new Setting(11, "IsCheckEmptyMark", false, CHESTNY_ZNAK),
                    new Setting(12, "HostCdnChz", "https://cdn.crpt.ru", CHESTNY_ZNAK),
                    new Setting(13, "ActiveCdnChz", string.Empty, CHESTNY_ZNAK),
                    new Setting(14, "ChZ_Certificate", string.Empty, CHESTNY_ZNAK),
                    
                    // Не выводится
                    new Setting(0, "ActiveUserID", 1),
                    new Setting(0, "MainGUI", "1"),
                    new Setting(0, "ServerName", "localhost"),
                    new Setting(0, "DatabaseName", "TeltaRexShop"),
                    new Setting(0, "DataBaseLogin", "sa"),
                    new Setting(0, "DataBasePassword", "<DATABASE_PASSWORD>"),
                    new Setting(0, "UseLocalDB", false),
                    new Setting(0, "IsAuthWindowUser", false),
                    new Setting(0, "Theme", 1),
                    new Setting(0, "SendMailErrorLog", 2),
                    new Setting(0, "EDODefinitionGoodGTIN", true),
                    new Setting(0, "ObjectFrontDefault", 1),
                    new Setting(0, "GoodsGroupsVisible", "0"),
                    new Setting(0, "GoodsGroupsSearch", "0"),
                    new Setting(0, "GoodsGroupsChangePrice", "0"),
                    new Setting(0, "GoodsGroupsNotQuantity", "0"),
                    new Setting(0, "GoodsGroupsPriceNotZero", "0"),
                    new Setting(0, "UsedUTM", string.Empty),
                    new Setting(0, "UsedEDO", string.Empty),
                    new Setting(0, "EDOGuid", string.Empty),
                    new Setting(0, "LevelLogging", "1,1,1,1"),
                    new Setting(0, "LabelDefault", "LabelDefault.frx"),
                    new Setting(0, "PriceTagDefault", "LabelDefault.frx"),
                    new Setting(0, "AttributePriceTagDefault", "AttributeLabelDefault.frx"),
                    new Setting(0, "AttributeLabelDefault", "AttributeLabelDefault.frx"),
                    new Setting(0, "EDOCertificate", string.Empty),
                    new Setting(0, "TelraTixApiKey", string.Empty),
                    new Setting(0, "TelraTixApiUrl", string.Empty),
                    // Date of the last start of the second-hand discount cycle (FTelraTix); "-1" lets the first start go
                    new Setting(0, "TelraTixDiscount", "-1"),
                    new Setting(0, "IsCheckingMarkBeforeAdding", true),
                    new Setting(0, "IsCheckMarkForChZ", false),
                    new Setting(0, "RknLastCheck", new DateTime(1900, 1, 1).Date.ToString()),
                    new Setting(0, "RknIsActive", true),


                    // Уведомления резерв 
                    new Setting(0, "ListenMessageAddress", "localhost:5003", "Notifications"),
                    new Setting(1, "IsListenNewMessage", false, "Notifications"),
                    new Setting(2, "IsShowNewMessage", true, "Notifications"),
                    new Setting(3, "IsListenNewPrint", false, "Notifications"),
                };

                // The same cached list is returned on every call, so a caller that adds or removes
                // entries changes the catalogue that GetSort searches.
                return defaultSettings;
            }
        }

        /// <summary>
        /// Handles only three database-backed options, WorkMethod, PriceInMethod and
        /// ProductionMethod. Their dropdown choices are the 0/1 pairs in GetValues. They are not
        /// part of CurrentSettings_v2.All and never reach the JSON file written by Save.
        /// </summary>
        public static void PreparingGlobalOptions(bool isRefresh = false)
        {
            // GlobalOptions is built once and then cached. Passing isRefresh true forces a reload,
            // and SaveGlobal uses this to re-read what it just wrote.
            if (GlobalOptions != null && !isRefresh)
                return;

            // Rebuilt from scratch on every call, so any value edited in the previous list and not
            // yet written through SaveGlobal is discarded by a refresh.
            GlobalOptions = new List<Setting>
            {
                new Setting(0,"WorkMethod", 0, "Main"),
                new Setting(1,"PriceInMethod", 0, "Main"),
                new Setting(2, "ProductionMethod", 0, "Main"),
            };

            // Each option is read with the same trailing 0 that SaveGlobal passes when writing, so
            // both calls address the same stored entry.
            foreach (var option in GlobalOptions)
            {
                // "NotConf" is the marker for an option not yet stored in the database. In that
                // case the hard-coded default above is kept, for example WorkMethod stays "0".
                var result = Configuration_v2.Get(option.Name, 0);
                // The marker check is an exact, case-sensitive string comparison. Any other
                // result, including an empty string, replaces the default as it stands.
                option.Value = result == "NotConf"
                    ? option.Value
                    : result;

                // Each value, whether loaded or default, is also pushed to a static variable of
                // the same name, so that copy only changes on a reload.
                GlobalCommon.SetStaticVariable(option.Name, option.Value);
            }
        }

        /// <summary>
        /// Builds the dropdown choices for this setting. The item's number is the value that is
        /// stored, not its position, so gaps and out-of-order numbers (for example 0, 4, 1, 2, 3
        /// for VisualStyleFront) are intentional. A name with no case here gives an empty list.
        /// </summary>
        public List<ItemSimple> GetValues()
        {
            // A fresh list is built on every call, so callers may change it freely. Choices that
            // come from the database, the printer list or the serial ports are re-queried each
            // time as well.
            List<ItemSimple> list = new List<ItemSimple>();
            // Each case adds ItemSimple entries in display order. The order of Add calls is what
            // the user sees, while the number is what ends up in Value.
            switch (Name)
            {
                case "GeneralMethodOfWork":
                    list.Add(new ItemSimple(0, Lang.Стандартный));
                    list.Add(new ItemSimple(1, "Секонд Хенд"));
                    break;

                // Also reached for a GlobalOptions entry, because the switch only looks at Name
                // and not at where the setting came from.
                case "WorkMethod":

                    list.Add(new ItemSimple(0, Lang.Стандартный));
                    list.Add(new ItemSimple(1, "FIFO для характеристик"));
                    break;

                case "PriceInMethod":

                    list.Add(new ItemSimple(0, "Последняя приходная цена"));
                    list.Add(new ItemSimple(1, "Средняя приходная цена"));
                    break;

                case "ProductionMethod":

                    list.Add(new ItemSimple(0, "Стандартный"));
                    list.Add(new ItemSimple(1, "Без вложенных рецептов"));
                    break;

                case "AutoRefreshPrices":

                    list.Add(new ItemSimple(0, Lang.Отключено));
                    list.Add(new ItemSimple(1, Lang.ПослеОперации));
                    list.Add(new ItemSimple(2, Lang.ПереодичноВМоментПростоя));
                    list.Add(new ItemSimple(3, Lang.ПриВходеПользователя));
                    break;

                case "RowGroupByDisplay":

                    list.Add(new ItemSimple(0, Lang.Выключена));
                    list.Add(new ItemSimple(1, Lang.Включена));
                    list.Add(new ItemSimple(2, Lang.ВключенаКромеВесовых));
                    break;

                case "InventoryPrice":

                    list.Add(new ItemSimple(0, Lang.ПриходнаяЦена));
                    list.Add(new ItemSimple(1, Lang.ПродажнаяЦена));
                    break;

                case "MethodRound":

                    list.Add(new ItemSimple(0, Lang.БезОкругления));
                    list.Add(new ItemSimple(1, "1.00"));
                    list.Add(new ItemSimple(2, "0.5"));
                    list.Add(new ItemSimple(3, "0.1"));
                    break;

                case "MessageNotFindGood":

                    list.Add(new ItemSimple(0, Lang.ОткрыватьСправочник));
                    list.Add(new ItemSimple(1, Lang.ВывестиСообщение));
                    list.Add(new ItemSimple(2, Lang.БыстроеСозданиеТовара));
                    break;

                case "NumberOfDecimal":

                    list.Add(new ItemSimple(0, "0"));
                    list.Add(new ItemSimple(1, "0.0"));
                    list.Add(new ItemSimple(2, "0.00"));
                    list.Add(new ItemSimple(3, "0.000"));
                    list.Add(new ItemSimple(4, "0.0000"));
                    break;

                // The default PriceCheckerPriceGroup value of 2 matches an entry here only if a
                // price group with ID 2 exists.
                case "PriceCheckerPriceGroup":

                    // The price groups are reloaded each time, and then the list is read from the
                    // shared TeltaRexData.PriceGroups.
                    PriceGroup.GetAll();
                    // Must follow PriceGroup.GetAll. This loop reads only the shared collection
                    // that call refreshes, so without it the list would reflect whatever was
                    // loaded earlier.
                    foreach (var priceGroup in TeltaRexData.PriceGroups)
                    {
                        list.Add(new ItemSimple(priceGroup.ID, priceGroup.Name));
                    }
                    break;

                // Two settings share one list. Their defaults, 3 for both, select the ПоЦентру
                // entry.
                case "PriceCheckerImageSize":
                case "MonitorImageSize":
                    
                    list.Add(new ItemSimple(0, Lang.Стандартное));
                    list.Add(new ItemSimple(1, Lang.РастянутьИзображение));
                    list.Add(new ItemSimple(3, Lang.ПоЦентру));
                    list.Add(new ItemSimple(4, Lang.ПоПропорциям));
                    break;

                // The numbering here starts at 1, and the default PaySumClient of 1 selects
                // АвтоматическийВвод.
                case "PaySumClient":

                    list.Add(new ItemSimple(1, Lang.АвтоматическийВвод));
                    list.Add(new ItemSimple(2, Lang.РучнойВвод));
                    break;

                case "GoodPrint":

                    list.Add(new ItemSimple(1, Lang.ПечатьНаФР));
                    list.Add(new ItemSimple(2, Lang.ОбычныйПринтер));
                    break;

                case "MethodSelectPrice":

                    list.Add(new ItemSimple(1, Lang.ПоВыбору));
                    list.Add(new ItemSimple(2, Lang.ЦенаВсегдаИзМРЦ));
                    list.Add(new ItemSimple(3, Lang.ЦенаВсегдаИзТовара));
                    break;

                case "MethodDiscountReceipt":

                    list.Add(new ItemSimple(1, Lang.ИзменениеЦеныТовара));
                    list.Add(new ItemSimple(2, Lang.ИзменениеПроцентаСкидки));
                    list.Add(new ItemSimple(3, Lang.ИзменениеЦеныНаПроцентСкидкиОтСуммы));
                    break;

                case "CheckDateTimeFP":

                    list.Add(new ItemSimple(0, Lang.ПроверкаВыключена));
                    list.Add(new ItemSimple(1, Lang.ЗапрещеныОперации));
                    list.Add(new ItemSimple(2, Lang.ТолькоУведомление));
                    list.Add(new ItemSimple(3, Lang.УведомлениеСВопросом));
                    list.Add(new ItemSimple(4, Lang.АвтоматическаяСменаВремениДаты));
                    break;

                // The default FrontMode of 1 selects Shop. The same numbers 1 to 4 reappear as the
                // shop, delivery, restaurant and game choices of IsUniversalSplashScreen.
                case "FrontMode":

                    list.Add(new ItemSimple(1, Lang.Shop));
                    list.Add(new ItemSimple(2, Lang.OnDelivery));
                    list.Add(new ItemSimple(3, Lang.Restaurant));
                    list.Add(new ItemSimple(4, Lang.AtGame));
                    break;

                case "PrintAfterSelectGood":

                    list.Add(new ItemSimple(0, Lang.Отключена));
                    list.Add(new ItemSimple(1, Lang.АвтоматическиПослеИзменения));
                    list.Add(new ItemSimple(2, Lang.ПослеПромежуточногоОкончания));
                    break;

                // With the default of 5, the first entry is the selected one when the editor
                // opens.
                case "StatusOrderAfterPay":

                    // Both the default 5 and the second choice 2 appear here, so the first entry
                    // matches the default value of StatusOrderAfterPay.
                    list.Add(new ItemSimple(5, Lang.Завершён));
                    list.Add(new ItemSimple(2, Lang.Готовится));
                    break;

                case "FiscalReportShow":

                    list.Add(new ItemSimple(0, Lang.Отключен));
                    list.Add(new ItemSimple(1, Lang.ВключенСПечатьюЧека));
                    list.Add(new ItemSimple(2, Lang.ВключенСВопросом));
                    break;

                case "ShowImageButtonGoodsAndGroups":

                    list.Add(new ItemSimple(1, Lang.ИзображениеИТекст));
                    list.Add(new ItemSimple(2, Lang.ТолькоТекст));
                    list.Add(new ItemSimple(3, Lang.ТолькоИзображение));
                    break;

                // The default VisualStyleFront of 0 selects Стандартный. Save raises a 0 here to 1
                // when GroupColumnsCount is 0.
                case "VisualStyleFront":

                    list.Add(new ItemSimple(0, Lang.Стандартный));
                    list.Add(new ItemSimple(4, Lang.СтандартныйСИзбраннымиТоварами));
                    list.Add(new ItemSimple(1, Lang.БезПанелиСТоварами));
                    list.Add(new ItemSimple(2, Lang.Минимальный));
                    list.Add(new ItemSimple(3, Lang.МинимальныйБезДопКнопок));
                    break;

                case "OrderGoodsInFront":

                    list.Add(new ItemSimple(0, Lang.ПоКоду));
                    list.Add(new ItemSimple(1, Lang.ПоИмени));
                    break;

                // The default AdvancedNumPad of 0 selects Расширенный. The fourth choice is stored
                // as 8, not 3.
                case "AdvancedNumPad":

                    list.Add(new ItemSimple(0, Lang.Расширенный));
                    list.Add(new ItemSimple(1, Lang.СПоиском));
                    list.Add(new ItemSimple(2, Lang.Минимальный));
                    list.Add(new ItemSimple(8, Lang.Тонкий));
                    break;

                case "GoodButtonStyle":

                    list.Add(new ItemSimple(1, Lang.Стандартная));
                    list.Add(new ItemSimple(2, Lang.СтандартнаяСФономТекста));
                    list.Add(new ItemSimple(3, Lang.Большая));
                    list.Add(new ItemSimple(4, Lang.БольшаяСФономТекста));
                    break;

                case "BeerTapButtonStyle":

                    list.Add(new ItemSimple(0, "Стандартный"));
                    list.Add(new ItemSimple(1, "Простой"));
                    break;

                case "MenuTemplate":

                    // The choices come from whatever rows the template table currently holds, so
                    // the default MenuTemplate of 0 matches an entry only if a template with ID 0
                    // exists.
                    var templatesTable = MenuTemplate.GetTemplates();
                    foreach (DataRow row in templatesTable.Rows)
                    {
                        // Convert.ToInt32 throws if the ID column holds DBNull or text that is not
                        // a number, and that exception leaves GetValues without returning a list.
                        list.Add(new ItemSimple(Convert.ToInt32(row["ID"]), row["Name"].ToString()));
                    }
                    break;

                case "MonitorType":

                    list.Add(new ItemSimple(0, Lang.Стандартный));
                    list.Add(new ItemSimple(1, Lang.БезРекламы));
                    list.Add(new ItemSimple(2, Lang.ДвеКолонки));
                    list.Add(new ItemSimple(3, Lang.ЗаказыВРесторане));
                    break;

                case "SmtpHost":

                    // Every host shares the number 999. These entries act as text suggestions
                    // rather than coded values, so the number cannot tell them apart.
                    list.Add(new ItemSimple(999, "smtp.yandex.ru"));
                    list.Add(new ItemSimple(999, "smtp.gmail.com"));
                    list.Add(new ItemSimple(999, "smtp.mail.ru"));
                    break;

                case "TypeKeyboard":

                    list.Add(new ItemSimple(0, Lang.Полная));
                    list.Add(new ItemSimple(1, Lang.БезF1F12ESC));
                    list.Add(new ItemSimple(2, Lang.БезF1F12ESCЦифр));
                    list.Add(new ItemSimple(3, Lang.МинимальныйБуквы));
                    break;

                // The entries are listed in display order, not by number. The text is the LANGUAGE
                // enum member name, with a suffix on every choice except Русский, which is number
                // 0 and the default Language.
                case "Language":

                    list.Add(new ItemSimple(4, LANGUAGE.Azərbaycan + " (AI Translated)"));
                    list.Add(new ItemSimple(1, LANGUAGE.Български + " (AI Translated)"));
                    list.Add(new ItemSimple(3, LANGUAGE.ქართული + " (AI Translated)"));
                    list.Add(new ItemSimple(0, LANGUAGE.Русский.ToString()));
                    list.Add(new ItemSimple(2, LANGUAGE.English + " (AI Translated)"));
                    break;

                // The default Country of 0 selects Россия. IsSpecial treats every other number
                // here as a reason to mark its alcohol, tax and receipt settings as special.
                case "Country":
                    
                    list.Add(new ItemSimple(1, Lang.Беларусь));
                    list.Add(new ItemSimple(4, Lang.Болгария));
                    list.Add(new ItemSimple(3, Lang.Грузия));
                    list.Add(new ItemSimple(2, Lang.Казахстан));
                    list.Add(new ItemSimple(0, Lang.Россия));
                    list.Add(new ItemSimple(5, Lang.Узбекистан));
                    break;

                // The default StartModule of 0 selects НачальныйЭкран. The ЕГАИС module is stored
                // as 100, not 4.
                case "StartModule":

                    list.Add(new ItemSimple(0, Lang.НачальныйЭкран));
                    list.Add(new ItemSimple(1, Lang.Фронт));
                    list.Add(new ItemSimple(2, Lang.МониторПовара));
                    list.Add(new ItemSimple(3, Lang.КассаСамообслуживания));
                    list.Add(new ItemSimple(100, Lang.МодульЕГАИС));
                    break;

                case "DefaultLabelPrinter":

                    // The entries here also share one number (998), so the printer name text is
                    // the value that matters. The first entry matches the default value of
                    // DefaultLabelPrinter.
                    list.Add(new ItemSimple(998, Lang.ПринтерВWindowsПоУмолчанию));

                    // The installed printers are asked for anew on each call, so a printer added
                    // while the program runs shows up the next time the dropdown is built. Their
                    // names follow the default entry in the order the system returns them.
                    var printerNames = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
                    foreach (string printer in printerNames)
                    {
                        list.Add(new ItemSimple(998, printer));
                    }
                    break;

                case "BarcodeScannerPort":

                    // The empty first entry matches the empty default of BarcodeScannerPort. The
                    // ports found are added after it, and a machine with no serial ports gives
                    // only this entry.
                    list.Add(new ItemSimple(998, string.Empty));

                    // An empty array leaves only the empty first entry in the list.
                    var portNames = System.IO.Ports.SerialPort.GetPortNames();
                    for (int i = 0; i < portNames.Length; i++)
                    {
                        var portName = portNames[i];
                        list.Add(new ItemSimple(998, portName));
                    }
                    break;

                case "ShippedWork":

                    list.Add(new ItemSimple(0, Lang.Отключена));
                    list.Add(new ItemSimple(1, Lang.ВключенаВсегдаОтгружено));
                    list.Add(new ItemSimple(2, Lang.ВключенаВсегдаНеОтгружено));
                    break;

                case "EnterQuantity":

                    list.Add(new ItemSimple(0, Lang.Отключена));
                    list.Add(new ItemSimple(1, Lang.ВключеноВсеТовары));
                    list.Add(new ItemSimple(2, Lang.ВключеноТолькоВесовые));
                    break;

                case "FastSearchGoodFront":

                    list.Add(new ItemSimple(0, Lang.Отключен));
                    list.Add(new ItemSimple(1, Lang.СписокПоПервымСимволам));
                    list.Add(new ItemSimple(2, Lang.СписокСЦенойКолВомПоСовпадению));
                    list.Add(new ItemSimple(4, Lang.СписокСЦенойКолВомПоПервымСимволам));
                    list.Add(new ItemSimple(3, Lang.КнопкиТоваровПоСовпадению));
                    break;

                case "CookMonitorShowStatusOrder":

                    list.Add(new ItemSimple(0, Lang.Все));
                    list.Add(new ItemSimple(1, Lang.Готовится));
                    list.Add(new ItemSimple(2, Lang.NewAndPreparing));
                    break;

                // Two settings share one list. Their defaults of 0 select Все.
                case "CookMonitorShowCountOrders":
                case "MonitorShowCountOrders":

                    // Negative values are date windows (-2 means the last 2 days, -1 means today
                    // only), 0 means all, and positive values are a count limit.
                    list.Add(new ItemSimple(-2, Lang.Последние2дня));
                    list.Add(new ItemSimple(-1, Lang.ТолькоСегодня));
                    list.Add(new ItemSimple(0, Lang.Все));
                    list.Add(new ItemSimple(10, "10"));
                    list.Add(new ItemSimple(100, "100"));
                    list.Add(new ItemSimple(200, "200"));
                    break;

                // Values 1 to 4 use the same numbering as FrontMode's shop, delivery, restaurant
                // and game entries. The extra choices are numbered 98 and 99, and the default 0
                // follows the work mode.
                case "IsUniversalSplashScreen":

                    list.Add(new ItemSimple(0, Lang.ВЗависимостиОтРежимаРаботы));
                    list.Add(new ItemSimple(1, Lang.ВМагазине));
                    list.Add(new ItemSimple(2, Lang.НаДоставке));
                    list.Add(new ItemSimple(3, Lang.ВРесторане));
                    list.Add(new ItemSimple(4, Lang.НаИгре));
                    list.Add(new ItemSimple(98, Lang.ВБутике));
                    list.Add(new ItemSimple(99, Lang.Универсальная));
                    break;

                case "AutoLogOff":

                    list.Add(new ItemSimple(0, Lang.Отключен));
                    list.Add(new ItemSimple(1, Lang.Включен));
                    break;

                // The default BarcodeScannereSuffix of 0 selects CR+LF.
                case "BarcodeScannereSuffix":

                    list.Add(new ItemSimple(0, "CR+LF"));
                    list.Add(new ItemSimple(1, "CR"));
                    list.Add(new ItemSimple(2, "LF"));
                    break;

                case "ReceiptBeforePay":

                    list.Add(new ItemSimple(0, "Нефискальный"));
                    list.Add(new ItemSimple(1, "Фискальный чек (Кредит)"));
                    break;

                // The default PrintProductNameType of 1 selects Lang.PrintName.
                case "PrintProductNameType":

                    list.Add(new ItemSimple(0, Lang.Name));
                    list.Add(new ItemSimple(1, Lang.PrintName));
                    list.Add(new ItemSimple(2, "Код + Наименование"));
                    list.Add(new ItemSimple(3, "Код + Наименование для печати"));
                    break;

                case "SelfServiceStyle":
                    
                    list.Add(new ItemSimple(0, Lang.Горизонтальный));
                    list.Add(new ItemSimple(1, Lang.Вертикальный));
                    break;

                // The default TelegramWorkAlways of 2 selects Выключена, which is listed last.
                case "TelegramWorkAlways":

                    list.Add(new ItemSimple(0, Lang.ТолькоВБэке));
                    list.Add(new ItemSimple(1, Lang.БэкИФронт));
                    list.Add(new ItemSimple(2, Lang.Выключена));
                    break;

                case "TypeCheckMarkChZ":

                    list.Add(new ItemSimple(0, "Выключена"));
                    list.Add(new ItemSimple(1, "Перед оплатой"));
                    list.Add(new ItemSimple(2, "Перед оплатой и при добавлении товара"));
                    break;
            }

            // Empty for every name without a case, including all boolean settings, whose captions
            // come from GetBoolText instead.
            return list;
        }

        /// <summary>
        /// Returns the on/off caption in the grammatical form that fits each setting's label. Names
        /// not listed fall back to Запрещена/Разрешена.
        /// </summary>
        public string GetBoolText(bool isStatus)
        {
            // Each pair is written as a false caption then a true caption. For example,
            // SmtpEnableSSL gives Lang.Нет for false and Lang.Да for true, while UseOtherSounds
            // gives Lang.Отключены or Lang.Включены.
            switch (Name)
            {
                case "UseOtherSounds":
                    return (isStatus == false) ? Lang.Отключены : Lang.Включены;

                case "SearchByProperties":
                case "WindowStateShop":
                case "SecondMonitor":
                case "SimpleLogOn":
                case "SeriousMode":
                case "IsAskAgeMAX":
                case "IsNewSecondNumberByDate":
                case "IsSelectPropertyPartner":
                case "ManualSelectionModifiers":
                case "IsPosTransactionRollback":
                case "PartnerSelectionWindow":
                case "IsBlockNotCheckMarkChz":
                case "IsHangfire":
                case "EnterQuantityBack":
                case "IsAskAge":
                case "SelfServiceMarketingPanel":
                case "IsCashServices":
                    return (isStatus == false) ? Lang.Отключен : Lang.Включен;

                case "UsePricesRules":
                case "TerminalZPrint":
                case "AtGameRateMode":
                case "Foolproof":
                case "IsRemotePayDelivery":
                case "AutoSearchDictionary":
                case "AutoUpdateFixVersion":
                case "IsCheckDrawerOpen":
                case "IsSendExpirationDateBeerTapChZ":
                case "IsSendCloseBeerTapChZ":
                case "IsCheckOwnerChz":
                case "IsCheckQuantityAlwaysBase":
                case "AllowUncheckedMarks":
                case "IsEgaisSlipPrint":
                case "IsCheckMarkData":
                case "IsCheckEmptyMark":
                case "IsCheckServices":
                case "ExternalKeyboard":
                case "CheckFP":
                    return (isStatus == false) ? Lang.Отключена : Lang.Включена;

                case "PriceChangeOperation":
                case "AutoProduction":
                case "RecolorGrid":
                case "AddFirstRow":
                case "IsRefreshWeight":
                case "SpecifyNote":
                case "FastSearchGoodActiveRow":
                case "AuthClient":
                case "PlanTables":
                case "IsOpenMasterDatabase":
                case "AdvancedInfoReceipt":
                case "IsDelayedRequestPos":
                case "IsListenNewMessage":
                case "IsShowNewMessage":
                case "IsListenNewPrint":
                case "EDODefinitionGoodGTIN":
                case "RequeryEnterGuests":
                case "RoundPayCard":
                case "TotalSumInFP":
                case "IsCreateOrderAfterPayInShop":
                case "IsCommonGoodsGroupSettings":
                case "IsPartialSaveOperation":
                    return (isStatus == false) ? Lang.Отключено : Lang.Включено;

                // True means hiding here. HideGoodsZeroInObject true yields Скрывать, while the
                // next case maps true to Показывать.
                case "HideGoodsZeroInObject":
                    return (isStatus == false) ? Lang.Показывать : Lang.Скрывать;
                
                // The reverse of the HideGoodsZeroInObject case: true means showing, so the
                // default IsVisibleNotConnectedBeerTap true yields Показывать.
                case "GoodButtonPrice":
                case "IsVisibleNotConnectedBeerTap":
                    return (isStatus == false) ? Lang.Скрывать : Lang.Показывать;

                case "FastSearchGood":
                    return (isStatus == false) ? Lang.Запрещен : Lang.Разрешен;

                // Two separate cases return the same Пропускать/Указывать pair.
                case "NoteAtChangePrice":
                    return (isStatus == false) ? Lang.Пропускать : Lang.Указывать;

                case "NoteAtDeletePosition":
                    return (isStatus == false) ? Lang.Пропускать : Lang.Указывать;

                case "PollClient":
                    return (isStatus == false) ? Lang.Скрыт : Lang.Доступен;

                case "SmtpEnableSSL":
                    return (isStatus == false) ? Lang.Нет : Lang.Да;

                case "AlcoholeSaleNotUTM":
                case "IsReSaleCertificate":
                case "AlcoholMinus":
                    return (isStatus == false) ? Lang.Запрещена : Lang.Разрешена;

                case "FirstSelectGood":
                    return (isStatus == false) ? Lang.ОткрываетсяПодбор : Lang.ВыбираетсяПервый;

                case "StateOfflinePOS":
                case "IsStateOrderAfterPayInShop":
                    return (isStatus == false) ? Lang.СбрасыватьОпцию : Lang.ЗапоминатьОпцию;

                case "DublicationGoodByBarcode":
                    return (isStatus == false) ? Lang.Запрещено : Lang.Разрешено;

                case "UseDefaultPartnerForBackOffice":
                    return (isStatus == false) ? "Не использовать" : "Использовать";
            }

            // Names without a case fall through to here. Among them are UseBonuses, IsAskAge's
            // neighbour SmtpEnableSSL's group-mates and any new boolean setting.
            return (isStatus == false) ? Lang.Запрещена : Lang.Разрешена;
        }

        /// <summary>
        /// Returns the allowed numeric range by Name. Unlisted names get 0..100, so any new integer
        /// setting with larger values needs its own case here.
        /// </summary>
        public int GetMinMax(bool isMinValue)
        {
            // Called once for each bound, with isMinValue true for the minimum and false for the
            // maximum. Both bounds are inclusive numbers only. Nothing here checks Value against
            // them.
            switch (Name)
            {
                case "GoodCountButtons":
                case "NoteCountButtons":
                    // The minimum -1 matches the -1 default used by NoteCountButtons.
                    return isMinValue ? -1 : 1000;

                // The range is 0 to 1, so the default DefaultQuantity of 1 already sits at the
                // maximum.
                case "DefaultQuantity":
                    return isMinValue ? 0 : 1;

                // A minimum of 0 lets the editor store 0 here. Save then lifts it to 1 and adjusts
                // VisualStyleFront.
                case "GroupColumnsCount":
                    return isMinValue ? 0 : 5;

                case "GoodsGroupsColumnsCount":
                // The default ValidTimeDifference of 1 sits at the lower bound of this shared 1 to
                // 5 range.
                case "ValidTimeDifference":
                    return isMinValue ? 1 : 5;

                case "IntervalRemoveReserved":
                    // The default IntervalRemoveReserved of 0 sits at the lower bound.
                    return isMinValue ? 0 : 168;

                case "TimeQueryOrderDone":
                    return isMinValue ? 0 : 300;

                case "IntervalAutoSave":
                    // 10080 is the number of minutes in a week (60 × 24 × 7).
                    return isMinValue ? 1 : 10080;

                case "SmtpPort":
                    return isMinValue ? 1 : 65535;

                case "PriceCheckerRefreshData":
                    // 525600 is the number of minutes in a 365-day year (60 × 24 × 365).
                    return isMinValue ? 1 : 525600;

                // The default MaximumAllowedQuantity is 100, well inside the range of 1 to
                // 99999999.
                case "MaximumAllowedQuantity":
                    return isMinValue ? 1 : 99999999;

                case "RefreshQuickReports":
                // Both names share the 5 to 525600 range. Their defaults, 60 for both, lie inside
                // it.
                case "AutoRefreshPricesInterval":
                    return isMinValue ? 5 : 525600;

                case "PrefixBarcode":
                    // The range 20..29 covers the default PrefixBarcode value of 20.
                    return isMinValue ? 20 : 29;

                // The default KeyboardSize of 30 lies inside 20 to 60.
                case "KeyboardSize":
                    return isMinValue ? 20 : 60;

                case "GoodButtonHeight":
                case "GroupGoodButtonHeight":
                case "BeerTapButtonHeight":
                case "NumPadSize":
                    // The lower bound 56 equals the default height of these buttons and of
                    // NumPadSize, so the defaults sit at the minimum.
                    return isMinValue ? 56 : 224;

                case "ChZTimeout":
                case "ChZTimeoutCDN":
                    // The minimum -1 matches the default ChZTimeoutCDN of -1.
                    return isMinValue ? -1 : 99999999;

                // The default MaxSecondNumber of 99 lies inside 9 to 999.
                case "MaxSecondNumber":
                    return isMinValue ? 9 : 999;

                case "MaximumNumberMatchesFound":
                // Four settings share the range 1 to 1000. MaxCountItemsInOperation's default of
                // 1000 sits exactly at the maximum.
                case "SelfServiceGoodPanelHeight":
                case "MaxCountMarksInOperation":
                case "MaxCountItemsInOperation":
                    return isMinValue ? 1 : 1000;
            }

            // For example, MonitorGridSize (default 35) and MonitorIndex (default 1) fall here and
            // are held to 0 to 100.
            return (isMinValue == false) ? 100 : 0;
        }

        /// <summary>
        /// GlobalOptions must have been prepared first. If it is still null, the foreach throws.
        /// </summary>
        public static void SaveGlobal()
        {
            // Every global option is written back with the same 0 and false arguments used for
            // reading. The reload then makes the in-memory list and the static copies match the
            // stored values.
            foreach (var option in GlobalOptions)
            {
                // Every option is written, even one whose value was never loaded and is still the
                // hard-coded default. After the first save the "NotConf" path is therefore no
                // longer taken for these names.
                Configuration_v2.AddUpdate(option.Name, option.Value, 0, false);
            }
            // Rebuilds GlobalOptions as a new list, so a reference to the list iterated above now
            // points at the old instances.
            PreparingGlobalOptions(true);
        }

        /// <summary>
        /// Returns true once the file is in place. Any exception, from the GroupColumnsCount
        /// adjustment through the final move, is logged and turned into false instead of being
        /// thrown, so callers must check the result.
        /// </summary>
        public static bool Save()
        {
            try
            {
                // Снять по возможности принудительную группировку
                if (CurrentSettings_v2.ToSetting("GroupColumnsCount") == 0)
                {
                    // Applied to the in-memory settings before serialisation, so the adjusted
                    // values are both written to the file and kept for the rest of the session.
                    // For example, GroupColumnsCount 0 with VisualStyleFront 0 is saved as 1 and
                    // 1.
                    CurrentSettings_v2.SetSetting("GroupColumnsCount", 1, false);

                    // Only a VisualStyleFront of 0 is changed, to 1. Any other value, such as 4,
                    // is written back unchanged.
                    int visualStyleFront = CurrentSettings_v2.ToSetting("VisualStyleFront");
                    // The third argument false is passed to both SetSetting calls inside Save.
                    CurrentSettings_v2.SetSetting("VisualStyleFront", visualStyleFront == 0 ? 1 : visualStyleFront, false);
                }

                // Only Name and Value reach the file. Type, Group, Sort and the display helpers
                // carry JsonIgnore, so they come from DefaultSettings or code at runtime.
                var fileContent = JsonConvert.SerializeObject(CurrentSettings_v2.All, Formatting.Indented);

                // The two strings are joined as they are, with nothing inserted between them, so
                // any directory separator must already be part of one of them.
                var path = Paths.PathDataApp + AppSettings.configFile_v2;
                // The temp file sits beside the target in the same directory, which keeps the
                // source and destination on one volume, as File.Replace requires.
                var tempPath = path + ".tmp";
                // The whole JSON is written to a sibling ".tmp" file first. If this write fails,
                // the real settings file has not been touched yet.
                System.IO.File.WriteAllText(tempPath, fileContent);

                if (System.IO.File.Exists(path))
                {
                    // An existing settings file is swapped for the fully written temp file in one
                    // replace step, so a crash during the write leaves the old file intact instead
                    // of a truncated one. Passing null means no backup copy is kept.
                    System.IO.File.Replace(tempPath, path, null);
                }
                else
                {
                    // On first save there is no target for File.Replace, which would throw, so the
                    // temp file is simply renamed into place.
                    System.IO.File.Move(tempPath, path);
                }

                // Reached only after the replace or move has completed, so true means the new
                // content is the file on disk.
                return true;
            }
            catch (Exception ex)
            {
                // If the failure happens after the temp file was written, the ".tmp" file may be
                // left behind. The next Save overwrites it with WriteAllText before trying again.
                AppLogs.MessageLog(ex, Lang.НеУдалосьВыполнитьСохранениеНастроек, ELogStatus.Critical, true, true);
                return false;
            }
        }

        /// <summary>
        /// Fills in a sort order for settings that lack one, then reorders CurrentSettings_v2.All
        /// by it. The settings are changed in place, and All is replaced with a new list, so
        /// references to the old list keep the old order.
        /// </summary>
        public static void GetSort()
        {
            // Settings created in code with an explicit sort number are skipped below. Only those
            // still carrying -1, which includes everything deserialised from the file, are looked
            // up.
            foreach (var setting in CurrentSettings_v2.All)
            {
                // Sort values already assigned (anything but -1) are kept as they are.
                if (setting.Sort != -1)
                    continue;

                // Sort is JsonIgnore, so settings loaded from the file arrive with the default -1.
                // Their order is taken from the matching default by name, and names absent from
                // DefaultSettings get 0.
                var isSort = DefaultSettings.FirstOrDefault(s => s.Name == setting.Name);
                // For example, a loaded NumPadSize takes 16 and FrontMode takes 0. A name no
                // longer in the defaults also takes 0, so it sorts among the first entry of every
                // group.
                setting.Sort = isSort == null ? 0 : isSort.Sort;
            }

            // OrderBy is a stable sort, so settings with equal Sort values keep their current
            // relative order. Sort numbers restart in every group, so the list is not grouped by
            // this step.
            CurrentSettings_v2.All = CurrentSettings_v2.All.OrderBy(s => s.Sort).ToList();
        }
    }
}
