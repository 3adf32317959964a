using ZalvaLio.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Класс настроек
    /// </summary>
    static public partial class CurrentSettings_v2
    {
        /// <summary>
        /// Токен API сервиса подсказок DaData
        /// </summary>
        public const string ApiTokenDadata = "<dadata-api-token>";

        /// <summary>
        /// Адрес API сервиса подсказок DaData
        /// </summary>
        public const string ApiUrlDadata = "https://suggestions.dadata.ru/suggestions/api/4_1/rs";

        /// <summary>
        /// Этикетка по-умолчанию для TelraTix
        /// </summary>
        public const string TelraTixLabelDefault = "TelraTixLabelDefault.frx";

        /// <summary>
        /// Ключ API
        /// </summary>
        public const string ApiKeyTeltaRex = "<api-key>";

        /// <summary>
        /// Информация перед стартом приложения
        /// </summary>
        static public bool IsDeviceInfo { get; set; } = false;

        /// <summary>
        /// Полный Dataset
        /// </summary>
        static public DataSet dsGlobalData { get; set; }

        static public Dictionary<string, string> DictSettings { get; set; }

        /// <summary>
        /// Значение в формате Int
        /// </summary>
        /// <param name="value">Входящее значение</param>
        /// <returns>Ответ</returns>
        static public Int32 GetValueInt(string value)
        {
            Int32.TryParse(DictSettings[value], out Int32 val);
            return val;
        }

        /// <summary>
        /// Значение в формате Bool
        /// </summary>
        /// <param name="value">Входящее значение</param>
        /// <returns>Ответ</returns>
        static public Boolean GetValueBool(string value)
        {
            Int32.TryParse(DictSettings[value], out Int32 val);
            return Convert.ToBoolean(val);
        }

        static public List<MenuGUI> MenuGUI { get; set; }

        /// <summary>
        /// Программа в режиме оффлайн
        /// </summary>
        static public Boolean IsOfflineMode { get; set; } = false;

        /// <summary>
        /// Разделитель разрядов
        /// </summary>
        static public String Separator { get; set; }

        /// <summary>
        /// Тема
        /// </summary>
        static public int Theme { get; set; }

        /// <summary>
        /// Страна
        /// </summary>
        static public Int32 Country { get; set; }

        /// <summary>
        /// Язык
        /// </summary>
        static public Int32 Language { get; set; }

        /// <summary>
        /// Строка соединения
        /// </summary>
        static public String ConnectionString { get; set; }

        /// <summary>
        /// База данных
        /// </summary>
        static public String DatabaseName { get; set; }

        /// <summary>
        /// Активный пользователь
        /// </summary>
        static public User_v3 ActiveUser { get; set; }

        /// <summary>
        /// ID активного пользователя
        /// </summary>
        static public Int32 ActiveUserID { get; set; }

        /// <summary>
        /// Упрощенный вход
        /// </summary>
        static public Boolean SimpleLogOn { get; set; }

        /// <summary>
        /// Имя конфигурации приложения, /Configs_v2/
        /// </summary>
        static public string AppConfigName { get; set; } = string.Empty;

        /// <summary>
        /// Уровень логирования
        /// </summary>
        static public String LevelLogging { get; set; }

        /// <summary>
        /// Количество колонок групп
        /// </summary>
        static public int GroupColumnsCount { get; set; }

        /// <summary>
        /// Номиналы расчета для кассира
        /// </summary>
        static public String Banknotes { get; set; }

        /// <summary>
        /// Запретить продажу в минус
        /// </summary>
        static public Boolean QuantityMinus { get; set; }

        /// <summary>
        /// С алкогольной продукцией в минус запрещено
        /// </summary>
        static public Boolean AlcoholMinus { get; set; }

        /// <summary>
        /// Продажа и оплата алкоголя разрешена только, если есть УТМ
        /// </summary>
        static public Boolean AlcoholeSaleNotUTM { get; set; }

        /// <summary>
        /// Состояние окна магазина
        /// </summary>
        static public Boolean WindowStateShop { get; set; }

        /// <summary>
        /// Группы видимые для пользователя
        /// </summary>
        static public String GoodsGroupsVisible { get; set; }

        /// <summary>
        /// Выбранные группы для поиска (Диалоговое окно поиска)
        /// </summary>
        static public String GoodsGroupsSearch { get; set; }

        /// <summary>
        /// Группы для изменения цен
        /// </summary>
        static public String GoodsGroupsChangePrice { get; set; }

        /// <summary>
        /// Группы для которых не учитывается кол-во товаров при добавлении
        /// </summary>
        static public String GoodsGroupsNotQuantity { get; set; }

        /// <summary>
        /// Проверка на нулевую цену в чеке
        /// </summary>
        static public String GoodsGroupsPriceNotZero { get; set; }

        /// <summary>
        /// Оперативно изменять открытый заказ при выборе товара
        /// </summary>
        static public Boolean FirstSelectGood { get; set; }

        /// <summary>
        /// Расположение офлайн чеков
        /// </summary>
        static public System.String PathOffline { get; set; }

        /// <summary>
        /// Используемые УТМ (для отображения в FrontOffice)
        /// </summary>
        static public String UsedUTM { get; set; }

        /// <summary>
        /// Диапазоны префиксов для весовой продукции
        /// </summary>
        static public String RangePrefixWeight { get; set; }

        /// <summary>
        /// Префикс первого диапазона (который нужно использовать по умолчанию)
        /// </summary>
        static public String PrefixWeightMain
        {
            get
            {
                string[] RangeValues = CurrentSettings_v2.RangePrefixWeight.Split(';');
                if (RangeValues.Length == 0) return "28";
                if (RangeValues[0].Length < 2) return "28";
                if (!int.TryParse(RangeValues[0], out int I)) return "28"; else return RangeValues[0];
            }
        }

        /// <summary>
        /// Префикс первого штрихкода
        /// </summary>
        static public Int32 PrefixBarcode { get; set; }

        /// <summary>
        /// Количество строк товара, после которых будет выводиться сумма товара на экран покупателя
        /// </summary>
        static public Int32 RowGroupByDisplay { get; set; }

        /// <summary>
        /// Количество добавляемое по-умолчанию
        /// </summary>
        static public Int32 DefaultQuantity { get; set; }

        /// <summary>
        /// Использовать второй монитор
        /// </summary>
        static public Boolean SecondMonitor { get; set; }

        /// <summary>
        /// Индекс монитора для покупателя
        /// </summary>
        static public Int32 MonitorIndex { get; set; }

        /// <summary>
        /// Из предложенных стилей
        /// </summary>
        static public Int32 MonitorType { get; set; }

        /// <summary>
        /// Шрифт на мониторе покупателя
        /// </summary>
        static public String MonitorGridFont { get; set; }

        /// <summary>
        /// Размер шрифта
        /// </summary>
        static public Int32 MonitorGridSize { get; set; }

        /// <summary>
        /// Размер изображения
        /// </summary>
        static public Int32 MonitorImageSize { get; set; }

        /// <summary>
        /// Показывать изображения на кнопках товаров, групп и операций
        /// </summary>
        static public Int32 ShowImageButtonGoodsAndGroups { get; set; }

        /// <summary>
        /// Скрыть товары с нулевым на складе в диалоговом окне объектов
        /// </summary>
        static public Boolean HideGoodsZeroInObject { get; set; }

        /// <summary>
        /// Округления в 5 копеек для наличного расчета заказов
        /// </summary>
        static public Int32 PaySumClient { get; set; }

        /// <summary>
        /// Отправлять письма об ошибках в сервисную службу
        /// </summary>
        static public Int32 SendMailErrorLog { get; set; }

        /// <summary>
        /// На какие группы действует скидка
        /// </summary>
        static public String TelraTixDiscount { get; set; }

        /// <summary>
        /// Метод округлений
        /// </summary>
        static public Int32 MethodRound { get; set; }

        /// <summary>
        /// Безналичный расчет округлять до целого
        /// </summary>
        static public Boolean RoundPayCard { get; set; }

        /// <summary>
        /// Группы товаров для топа цен
        /// </summary>
        static public String TopPrices { get; set; }

        /// <summary>
        /// Обязывать указывать примечание при изменении цены
        /// </summary>
        static public Boolean NoteAtChangePrice { get; set; }

        /// <summary>
        /// Использовать другие звуки для сканирования
        /// </summary>
        static public Boolean UseOtherSounds { get; set; }

        /// <summary>
        /// Закладка для ввода инвентаризации
        /// </summary>
        static public Int32 InventoryPrice { get; set; }

        /// <summary>
        /// Частота обновления данных на главном окне, после которой приложение делает запрос на сервер
        /// </summary>
        static public Int32 RefreshQuickReports { get; set; }
        /// <summary>
        /// Интервал в минутах периодического удаления заказов (сборка) в статусе "Резерв", на которые нет возможности нажать кнопку
        /// </summary>
        static public Int32 IntervalRemoveReserved { get; set; }

        /// <summary>
        /// Обязывать указать причину удаления строки из заказа
        /// </summary>
        static public Boolean NoteAtDeletePosition { get; set; }

        /// <summary>
        /// Отображаемые поля при печати ценнику и этикетки
        /// </summary>
        static public Int32 GoodPrint { get; set; }

        /// <summary>
        /// Метод выбора цены по умолчанию при добавлении строки в заказ
        /// </summary>
        static public Int32 MethodSelectPrice { get; set; }

        /// <summary>
        /// ID логового чата
        /// </summary>
        static public String TelegramChatID { get; set; }

        /// <summary>
        /// Сервер для доставки почты
        /// </summary>
        static public String SmtpHost { get; set; }

        /// <summary>
        /// Порт
        /// </summary>
        static public Int32 SmtpPort { get; set; }

        /// <summary>
        /// Пользователь
        /// </summary>
        static public String SmtpLogin { get; set; }

        /// <summary>
        /// Пароль
        /// </summary>
        static public String SmtpPassword { get; set; }

        /// <summary>
        /// Шифрование?
        /// </summary>
        static public Boolean SmtpEnableSSL { get; set; }

        /// <summary>
        /// Режим работы для Storm 8
        /// </summary>
        static public Boolean TerminalZPrint { get; set; }

        /// <summary>
        /// Провайдер ЭДО
        /// </summary>
        static public Int32 EDOProvider { get; set; }

        /// <summary>
        /// Отсутствует провайдер ЭДО
        /// </summary>
        static public Boolean EDOIsNoProvider { get; set; }

        /// <summary>
        /// Сертификат ЭДО
        /// </summary>
        static public System.String EDOCertificate { get; set; }

        /// <summary>
        /// Интервал авто-сохранения чеков в офлайн
        /// </summary>
        static public Int32 IntervalAutoSave { get; set; }

        /// <summary>
        /// Опрашивать при старте приложения выбор клиента
        /// </summary>
        static public Boolean PollClient { get; set; }

        /// <summary>
        /// Единая ставка НДС по умолчанию для ЭДО
        /// </summary>
        static public Int32 EDOVatGroup { get; set; }

        /// <summary>
        /// Формат ответа от прошивки
        /// </summary>
        static public Int32 CheckDateTimeFP { get; set; }

        /// <summary>
        /// Определение СНО для ЭДО
        /// </summary>
        static public Int32 EDOTaxSystem { get; set; }

        /// <summary>
        /// Используемые типы производства
        /// </summary>
        static public String EDOMarkProductionType { get; set; }

        /// <summary>
        /// Определять наименование товара при обработке ШК, используя GLOBAL GTIN
        /// </summary>
        static public Boolean EDODefinitionGoodGTIN { get; set; }

        /// <summary>
        /// Метод работы
        /// </summary>
        static public Int32 WorkMethod { get; set; }

        /// <summary>
        /// Добавить первую строку, если заказ пустой
        /// </summary>
        static public Boolean AddFirstRow { get; set; }

        /// <summary>
        /// Путь к руководству пользователя
        /// </summary>
        static public String HelpMePath { get; set; }

        /// <summary>
        /// Авторизация клиентов (при отсутствии данных по клиенту - не будут продаваться алкогольные товары и применяться промоакции)
        /// </summary>
        static public Boolean AuthClient { get; set; }

        /// <summary>
        /// Презентация ценника по-умолчанию (для печати на этикеточном принтере)
        /// </summary>
        static public String DefaultLabelPrinter { get; set; }

        /// <summary>
        /// Применять правила для ценообразования
        /// </summary>
        static public Boolean UsePricesRules { get; set; }

        static public Int32 MessageNotFindGood { get; set; }

        /// <summary>
        /// Номер объекта
        /// </summary>
        static public Int32 ObjectID { get; set; } = 0;

        /// <summary>
        /// Имя объекта
        /// </summary>
        static public String ObjectDisplayName { get; set; }

        /// <summary>
        /// Префикс документов
        /// </summary>
        static public String ObjectDocPrefix { get; set; }

        /// <summary>
        /// Номер организации
        /// </summary>
        static public Int32 OrganizationID { get; set; } = 0;

        /// <summary>
        /// Группа цен
        /// </summary>
        static public Int32 PriceGroupID { get; set; } = 0;

        /// <summary>
        /// Роль активного пользователя
        /// </summary>
        static public Int32 RoleID
        {
            get
            {
                if (ActiveUser == null) return 1;
                return ActiveUser.RoleID;
            }
        }

        /// <summary>
        /// Идентификатор редактируемой записи
        /// </summary>
        static public Int32 RecordID { get; set; }

        /// <summary>
        /// Имя редактируемой записи
        /// </summary>
        static public String RecordDisplayName { get; set; }

        /// <summary>
        /// DemoVersion
        /// </summary>
        static public Int32 DemoLicense { get; set; } = 0;

        /// <summary>
        /// Произвольный текст
        /// </summary>
        static public String UserText { get; set; }

        /// <summary>
        /// Маленькое лого
        /// </summary>

        static public Bitmap MiniLogoSplashScreen { get; set; }

        /// <summary>
        /// Время старта продаж алкогольной продукции
        /// </summary>
        static public String AlcoholeSaleTime { get; set; }

        /// <summary>
        /// Версия текущего приложения
        /// </summary>
        static public String SoftwareVersion { get; set; }

        /// <summary>
        /// URL обновления по фикс-версии
        /// </summary>
        static public String UrlUpdateSoftwareFixVersion
        {
            get
            {
                string[] versionBuffer = SoftwareVersion.Split('.');
                return $"https://services.vendor.example/AutoUpdate/{versionBuffer[0]}.{versionBuffer[1]}.{versionBuffer[2]}.X/Info.xml";
            }
        }

        /// <summary>
        /// URL обновления по последней версии
        /// </summary>
        static public String UrlUpdateSoftwareLastVersion => "https://services.vendor.example/AutoUpdate/LastVersion/Info.xml";

        /// <summary>
        /// Вызывать поиск точных товаров
        /// </summary>
        static public Boolean FastSearchGood { get; set; }

        /// <summary>
        /// Максимально разрешенное на добавление кол-во
        /// </summary>
        static public Int32 MaximumAllowedQuantity { get; set; }

        /// <summary>
        /// Действует только если основная база недоступна
        /// </summary>
        static public Boolean StateOfflinePOS { get; set; }

        /// <summary>
        /// Метод скидок
        /// </summary>
        static public Int32 MethodDiscountReceipt { get; set; }

        /// <summary>
        /// Защитить от ошибок при фискализации документа
        /// </summary>
        static public Boolean Foolproof { get; set; }

        /// <summary>
        /// Производство
        /// </summary>
        static public Boolean AutoProduction { get; set; }

        /// <summary>
        /// API ключ Олегон
        /// </summary>
        static public String OlegonAPI { get; set; }

        /// <summary>
        /// Указывать примечание: "Причина продажи по цене меньше допустимой"
        /// </summary>
        static public Boolean SpecifyNote { get; set; }

        /// <summary>
        /// Расширенная информация в чеке о товарах
        /// </summary>
        static public Boolean AdvancedInfoReceipt { get; set; }

        /// <summary>
        /// Вызывать поиск товаров по буквам на клавиатуре
        /// </summary>
        static public Boolean AutoSearchDictionary { get; set; }

        /// <summary>
        /// Перекрашивать позиции (в зеленый, при оплате)
        /// </summary>
        static public Boolean RecolorGrid { get; set; }

        /// <summary>
        /// Сумма товаров в чеке
        /// </summary>
        static public Boolean TotalSumInFP { get; set; }

        /// <summary>
        /// Дизайн frontmodule
        /// </summary>
        static public Int32 VisualStyleFront { get; set; }

        /// <summary>
        /// Закладка для добавления товаров в чек
        /// </summary>
        static public Int32 OrderGoodsInFront { get; set; }

        /// <summary>
        /// Кнопки для расширенного числовой панели
        /// </summary>
        static public Int32 AdvancedNumPad { get; set; }

        /// <summary>
        /// Режим работы frontmodule
        /// </summary>
        static public Int32 FrontMode { get; set; }

        /// <summary>
        /// Расположение панели чеков
        /// </summary>
        static public Boolean OrderPanelVerticalInFront { get; set; }

        /// <summary>
        /// Авто-обновление товаров, если истекло время действия цены на сегодня
        /// </summary>
        static public Int32 AutoRefreshPrices { get; set; }

        /// <summary>
        /// Выводить на кнопки цены товаров
        /// </summary>
        static public Boolean GoodButtonPrice { get; set; }

        /// <summary>
        /// Вид на кнопках товаров
        /// </summary>
        static public Int32 GoodButtonStyle { get; set; }

        /// <summary>
        /// Доступна операция изменения цены товаров
        /// </summary>
        static public Boolean PriceChangeOperation { get; set; }

        /// <summary>
        /// Печать после выбора товара
        /// </summary>
        static public Int32 PrintAfterSelectGood { get; set; }

        /// <summary>
        /// Режим работы модуля Upload
        /// </summary>
        static public Int32 StartModule { get; set; } = -1;

        /// <summary>
        /// Количество знаков после запятой дробной части в numericUpDown (кассир, начинающий текст и т.д.)
        /// </summary>
        static public Int32 NumberOfDecimal { get; set; }

        /// <summary>
        /// Шаблон меню
        /// </summary>
        static public Int32 MenuTemplate { get; set; }

        /// <summary>
        /// Приставка для карточки партнера
        /// </summary>
        static public String PartnerCardNumberPrefix { get; set; }

        /// <summary>
        /// Отчет по-умолчанию для заказа и для SimpleLogOn (экспресс-вход)
        /// </summary>
        static public String LabelDefault { get; set; } = "LabelDefault.frx";

        /// <summary>
        /// Презентация ценника по-умолчанию (для печати на лазерном принтере) 
        /// </summary>
        static public String PriceTagDefault { get; set; } = "LabelDefault.frx";

        /// <summary>
        /// Презентация этикетки по-умолчанию, для печати атрибутированных товаров
        /// </summary>
        static public String AttributeLabelDefault { get; set; } = "AttributeLabelDefault.frx";

        /// <summary>
        /// Отчеты доступные для печати на застеклении
        /// </summary>
        static public List<TemplateReport> FrontReports { get; set; }

        /// <summary>
        /// Расчет бонусов
        /// </summary>
        static public bool UseBonuses { get; set; }

        /// <summary>
        /// Активная организация
        /// </summary>
        static public Organization_v3 Egais_CurrentOrganization { get; set; }

        static public bool MainGUI { get; set; }

        /// <summary>
        /// Проведен после закрытия заказа
        /// </summary>
        static public int StatusOrderAfterPay { get; set; }

        /// <summary>
        /// ИД ЕГАИС
        /// </summary>
        static public String Egais_FsrarID { get; set; }

        /// <summary>
        /// Объект ЕГАИС
        /// </summary>
        static public Int32 Egais_ObjectID { get; set; }

        /// <summary>
        /// УТМ ЕГАИС
        /// </summary>
        static public String Egais_UTM { get; set; }

        /// <summary>
        /// Демо-режим ЕГАИС
        /// </summary>
        static public Boolean Egais_Demo { get; set; }

        /// <summary>
        /// Префикс ЕГАИС
        /// </summary>
        static public String Egais_DocPrefix { get; set; }

        /// <summary>
        /// Система налогообложения ЕГАИС
        /// </summary>
        static public Int32 Egais_SNO { get; set; }

        /// <summary>
        /// Значение ставки НДС ЕГАИС
        /// </summary>
        static public Decimal Egais_VatValue { get; set; } = 0;

        /// <summary>
        /// Ставка НДС в ЕГАИС
        /// </summary>
        static public Int32 Egais_VAT { get; set; }

        /// <summary>
        /// Группа цен ЕГАИС
        /// </summary>
        static public Int32 Egais_PriceGroup { get; set; }

        /// <summary>
        /// Панель чеков (размр)
        /// </summary>
        static public Int32 OrderPanelSizeInFront { get; set; }

        /// <summary>
        /// Использовать расчет по QR
        /// </summary>
        static public bool PayQR { get; set; }

        /// <summary>
        /// Идентификатор TSP для расчета по QR
        /// </summary>
        static public string PayQrClientID { get; set; }

        /// <summary>
        /// Секретный ключ TSP для расчета по QR
        /// </summary>
        static public string PayQrClientSecret { get; set; }
        
        /// <summary>
        /// Идентификатор устройства для расчета по QR
        /// </summary>
        static public string PayQrDeviceID { get; set; }

        /// <summary>
        /// Отображение характеристик товаров
        /// </summary>
        static public bool IsTelraTix = false;

        /// <summary>
        /// RDP был запущен
        /// </summary>
        static public bool IsStartRDP = false;

        /// <summary>
        /// Сервис проверки цен запущен
        /// </summary>
        static public bool IsPriceChecker = false;

        /// <summary>
        /// Группа цен
        /// </summary>
        static public Int32 PriceCheckerPriceGroup { get; set; }

        /// <summary>
        /// Каждые N минут обновляет данные
        /// </summary>
        static public Int32 PriceCheckerRefreshData { get; set; }

        /// <summary>
        /// Размер изображения в pt
        /// </summary>
        static public Int32 PriceCheckerImageSize { get; set; }

        /// <summary>
        /// Разрешить приставку бонусной платформы
        /// </summary>
        static public Int32 BonusesService { get; set; } = 0;

        /// <summary>
        /// Ключ API бонусной платформы
        /// </summary>
        static public string BonusesServiceAPIKey { get; set; } = string.Empty;

        /// <summary>
        /// Идентификатор компании бонусной платформы
        /// </summary>
        static public string BonusesServiceCompanyID { get; set; } = string.Empty;

        /// <summary>
        /// Автообновление по фикс-версии
        /// </summary>
        static public bool AutoUpdateFixVersion { get; set; }

        /// <summary>
        /// Отчет по-умолчанию для печати ценника атрибутированных товаров
        /// </summary>
        static public string AttributePriceTagDefault { get; set; } = "AttributeLabelDefault.frx";

        /// <summary>
        /// Вывод товаров по всем группам в первой закладке в столах
        /// </summary>
        static public string TablesGroups { get; set; }

        /// <summary>
        /// Высота кнопок товаров
        /// </summary>
        static public Int32 GoodButtonHeight { get; set; }

        /// <summary>
        /// Группы сотрудников
        /// </summary>
        static public String EmployeesGroups { get; set; }
    }
}
