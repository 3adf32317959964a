using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Reads and writes the settings file, and also builds the connection string and the hot keys.
    /// </summary>
    public static partial class AppSettings
    {
        /// <summary>
        /// Файл с настройками
        /// </summary>
        static public System.Configuration.Configuration configFile = null;
        /// <summary>
        /// Путь до рабочей папки с настойками приложения
        /// </summary>
        static public string PathApp = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TeltaRex\\LormeVan\\";

        /// <summary>
        /// Имя файла с настройками
        /// </summary>
        static public string ConfigFile = string.IsNullOrWhiteSpace(CurrentSettings_v2.AppConfigName) ? "App.Config" : CurrentSettings_v2.AppConfigName + ".Config";
        /// <summary>
        /// Имя файла с даклтными настройками(резервное)
        /// </summary>
        static public string BackupConfigFile = string.IsNullOrWhiteSpace(CurrentSettings_v2.AppConfigName) ? "Backup_App.Config" : "Backup_" + CurrentSettings_v2.AppConfigName + ".Config";

        /// <summary>
        /// Проверка на наличие конфигов
        /// </summary>
        /// <returns>True - конфиг найден False файл не существует</returns>
        static public bool NotConnectionStrings()
        {
            // Needs configFile to be opened first by ConfigExists or another reader, otherwise it
            // is null.
            var configSection = AppSettings.configFile.ConnectionStrings;
            // Zero or one entry counts as having no connection strings, so the true result means
            // none were found, despite the summary.
            if (configSection.ConnectionStrings.Count == 0 || configSection.ConnectionStrings.Count == 1)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Проверка на наличие конфигов
        /// </summary>
        /// <returns>True - конфиг найден False файл не существует</returns>
        static public bool ConfigExists()
        {

            // RDP sessions keep the file in the user's profile, so each user keeps separate
            // settings; other sessions share the all-users folder.
            PathApp = CurrentSettings_v2.IsStartRDP ? Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) : Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            PathApp += "\\TeltaRex\\LormeVan\\";

            var configFileInfo = new FileInfo(PathApp + ConfigFile);
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap() { ExeConfigFilename = PathApp + ConfigFile };
            // Opening a path that does not exist gives an empty configuration, which the branch
            // below fills and saves.
            configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
            var _settings = configFile.AppSettings.Settings;

            // Every key the program expects, with its default value; a key added here reaches
            // existing files on the next start.
            Dictionary<string, string> _Default = new Dictionary<string, string>()
            {
                {"MainGUI","0"},
                {"ServerName","localhost"},
                {"DatabaseName","TeltaRexShop"},
                {"DataBaseLogin","sa"},
                {"DataBasePassword","Password"},
                {"Language","0"},//язык
                {"Country","0"},//настройки НДС
                {"Theme","1"},//цвет формы
                {"GroupColumnsCount","2"},
                {"MonitorImageSize","3" },
                {"EDOMarkProductionType",string.Empty},

                //Ценник
                {"PriceCheckerPriceGroup","2"},//Прайс-групаы
                {"PriceCheckerRefreshData","360"},//интервал обновления данных с сервера
                {"PriceCheckerImageSize","3" },

                {"FrontMode","1"},//Режим работы формы товары (1 - Одна колонка, 2 - Три колонки, 3 - Сетка))
                {"TablesGroups",string.Empty},//группы столов
                {"GoodButtonHeight","56"},//Высота кнопки товара
                {"EmployeesGroups",string.Empty},//группы сотрудников
                {"AutoUpdateFixVersion","1"},//1 - Тихое обновление, 0 - только уведомление

                {"EDODefinitionGoodGTIN","1"},//определять код товара по штрих-коду или использоват товар из документа (true - из документа, false  - по штрих-коду)
                {"UseLocalDB","0"},//использовать локальную базу данных (1- локальная 0 в строке подключения)
                {"OrderPanelVerticalInFront","0"},//расположение правой панели фронта вертикально

                {"AutoRefreshPrices","0"},
                {"GoodButtonPrice","0"},

                {"GoodButtonStyle","1"},
                {"PriceChangeOperation","1"},

                {"PrintAfterSelectGood","0"},//печататать чек после подверждения количесто товвара
                {"PayQR","0"},//способ оплаты по QR коду

                {"PayQrClientID",string.Empty},
                {"PayQrClientSecret",string.Empty},
                {"PayQrDeviceID",string.Empty},

                {"OrderPanelSizeInFront","50"},
                {"RoundPayCard","0"},
                {"NumberOfDecimal","2"},

                {"MenuTemplate","0"},
                {"Banknotes","5000;2000;1000;500;200;100;50"},
                {"ObjectFrontDefault","1"},
                {"PathOffline",Paths.GetPathOffline},

                {"QuantityMinus","1"},
                {"AlcoholMinus","0"},

                {"WindowStateShop","1"},//состояние формы при открытии(Maximie или Normal)
                {"GoodsGroupsVisible","0"},//Открывать ветку с группами товаров при открытие формы (1 - Да; 0 - нет)
                {"GoodsGroupsSearch","0"},//Искать группы товаров во время поиска в форме товары (1 - Да; 0 - нет)
                {"GoodsGroupsChangePrice","0"},//Разрешить менять цену группе товаров(Да 1, нет 0)
                {"GoodsGroupsNotQuantity","0"},//Разрешить ставить в документы группу товаров (переходить в раздел)

                {"GoodsGroupsPriceNotZero","0" },

                {"FirstSelectGood","1" },//Буфер для выбора товара - сохрянять Ean при первом выборе товара(0 - обычная логика; 1 - cохранять  выбор первого товар

                {"StartModule","0" },//Модуль при открытии программы

                { "UsedUTM","" },//ID активного УТМ

                { "PrefixWeight","28" },//Маска весовых стикеров 
                { "PrefixBarcode","20" },//Маска стикеров 

                { "RowGroupByDisplay","1" },//Отображать верхную строку группировки таблиц в Операций и товары (0 - Нет; 1 - Да)
                { "LevelLogging","1,1,1,1"},//[Основная программа, Конфиги и настройки приложения, Таблицы данных, Оборудование]
                { "DefaultQuantity","1" },//Количество товара по умолчанию, при добавлении товара (0-не выбирается, 1-по умолчанию или 2-спрашивать всегда)
                { "SecondMonitor","0" },//Наличие второго монитора
                { "MonitorIndex","1" },//Индекс второго монитора
                { "MonitorType","0" },//Тип монитора 0 - Дисплей колонок
                { "MonitorGridFont","Century Gothic; 10pt; style=Regular" },//Шрифт грида Дисплей колонок
                { "MonitorGridSize","35" },//Высота ячейки в гриде Дисплей колонок

                { "SimpleLogOn","1" },//0 - окно входа с выбором пользователя; 1 - только таб номер
                { "AlcoholeSaleNotUTM","0" },//Продажа алкоголя без УТМ (Да 1, нет 0)
                { "ShowImageButtonGoodsAndGroups","1" },//Отображение картинки на кнопках в форме Продажи товаров(0 - не отображать, 1 - отображать)
                { "HideGoodsZeroInObject","0" },//Скрывать остатки по объектам равные «Empty» (Да 1, нет 0)
                { "PaySumClient","1" },//отображать сумму к оплате с учетом скидки(0 - нет, 1 - да)
                { "SendMailErrorLog","2" },//0 - отправлять всегда; 1 - только с варнингами если начните работать; 2 - не отправлять 
                { "MethodRound","0" },//0 - с округ. вверх, 1 - вниз, 2 - мат алгоритм
                { "TopPrices","700;650;600;550;500;450;400;350;300;250;200;100" },//Верхние цифры кнопок среза
                { "NoteAtChangePrice","0" },//Показывать  окно комментарий при ценах вниз (Да 1 , Нет 0)
                { "AppNameSplashScreen","" },
                { "PathMiniLogoSplashScreen","" },
                { "UseOtherSounds","1" },//Использовать иные звуки в окончании отработки действия (Красный, Зеленый)(Да 1, нет 0)
                { "InventoryPrice","0" },//Цена при инвентарезации, по средней себестоимости, ручная цена (0 , 1 , 2)
                { "RefreshQuickReports","60" },//Частота пересчета данных для выборки быстрых отчетов (в минутах)
                { "IntervalRemoveReserved","0" },//интервал снятия зарезервированного товара после продажи и по таймеры  (в минутах) (0 - сразу после операции)
                { "UseBonuses","0" },//использовать бонусы дял расчетов
                { "NoteAtDeletePosition","0" },//запрос коментария при удалении позции с чека
                { "GoodPrint","1" },//Чек по стикеру ЧестныйЗнак(QR код(2)/Штрихкод (1) )
                { "MethodSelectPrice","1" },//Метод выборки цена 1 - Цена из партии, 2 - Согласно цене магазину, 3 - Цена товара
                {"TelegramChatID","" },//ID куда направлять уведомления
                { "SmtpHost",string.Empty},//предидущий сервер SMTP
                { "SmtpPort","25"},
                { "SmtpLogin",string.Empty},//логин для отправки сообщений
                { "SmtpPassword",string.Empty},//пароль для отправки сообщений
                { "SmtpEnableSSL","1"},//Политика безопасности для исходящих писем (0 - нет, 1 - да)

                { "TerminalZPrint","1" },//Печать терминальных чеков при Z отчете (1 - печатать, 0 - не печатать)
                { "EDOProvider","0" },//Провайдер ЭДО  0 - сбис, 1 - Диадок, 2 - Контур
                { "EDOCertificate","" },//Доступный компьютер для работы ЭДО(отпечаиток вашего серта)
                {"IntervalAutoSave","5" },//Интервал автосохранения (0-30 минут) 
                {"PollClient","0" },//Опрос покупателя после закрытия чека 0 - Нет, 1 - да
                {"EDOVatGroup","4" },//Ставка НДС в строке в документе
                {"EDOTaxSystem",ETaxSystem.Patent.ToString("d") },//Система налогообложения
                {"AddFirstRow","0" },////1 - добавлять новый документ в первую строку(0 - в конец)

                {"HelpMePath",".\\TeamViewerQS.exe" },
                {"AuthClient","0" },//требуется авторизация клиента при пробивки чека
                {"DefaultLabelPrinter","#Принтер в Windows по умолчанию" },//Принтер этикеток по умулчанию
                {"UsePricesRules","0" },//включить применение правил скидок для продажи товара
                {"CheckDateTimeFP","1" },//Проверка равенства даты и времени компьютера и фискального принтера (пробивать только после синхронизации)
                {"MessageNotFindGood","0" },//Сообщение при считывании штрихкода, которого нет в прайс-листе (1 - показывать)
                {"AlcoholeSaleTime","00:00-00:00" },//Интервалы времени продажи алкоголя
                {"FastSearchGood","0" },//Сразу открывать форму выбора товара при нажатии кнопки добавления(F2 или специальная кнопка), если в буфере ничего нет? Да 1, Нет 0
                {"MaximumAllowedQuantity","100" },//Максимально допустимое количество
                {"StateOfflinePOS","1" },//Состояние офлайн режима (включен "1" или отключен "0")
                {"MethodDiscountReceipt","1" },//Правило получения значения скидки 1 - Процент скидки, 2 - Фиксированая Цена 
                {"Foolproof","1" },//Защита от дурака (при оплате подтверждать операцию) 1 - вкл 0 - выкл
                {"AutoProduction","1" },//Справочник товаров -> Товары -> при создании изменять автоматически (Штрихкод, Артикул, Код), Да 1 , Нет 0
                {"OlegonAPI","" },//апи для входа на сайт

                { "LabelDefault","LabelDefault.frx" },
                {"PriceTagDefault","LabelDefault.frx" },//файл ценника по умолчанию

                {"AttributePriceTagDefault","AttributeLabelDefault.frx" },//документ атрибутов
                {"AttributeLabelDefault","AttributeLabelDefault.frx" },//этикетка атрибута

                {"SpecifyNote","0" },//Запрос коментария при возврате или скидке в общий чек (1 - да, 0 - нет)
                {"AdvancedInfoReceipt","0" },//Тип отображения номера чека на дисплее (0 - номер чека, 1 - номер смены, номер чека)
                {"AutoSearchDictionary","1" },//активация поиска по первому выбранному товару в справочнике (0 - нет, 1 - да)


                {"RecolorGrid","1"},//Перекрас грида Фронта (0-не красить, 1-Оригинальная логика)
                {"TotalSumInFP","0"},//При отдаче суммы после Итога (0 - запрашивать, 1 - отдавать сразу)

                {"VisualStyleFront","0"},//Стиль окна фронта (+)
                {"OrderGoodsInFront","0"},//Сортировка товаров на вкладках (0 - в общем порядке,1- только верхние которые)
                {"EDOIsNoProvider", "0"},//Работа без провайдеров ЭДО
                {"AdvancedNumPad", "0"},//Использовать отдельный дополнительный ввод кол-ва шт бутылок веса в весовом товаре при открытие окна с вводом кол-ва
                {"SeriousMode", "1"},//включите режим серьезности в сочетании с занятостью
                {"PartnerCardNumberPrefix","969" },
                {"StatusOrderAfterPay","5" },//заькзы после успешной оплаты получают статус «оплачено»
                {"ManualSelectionModifiers","0" }//Ручное выбор модификаторов

            };

            // A new file gets every default; an existing file gets only the keys it lacks, and
            // values already set are never overwritten.
            if (!configFileInfo.Exists)
            {
                // Save fails if the folder is missing, so it is created first.
                DirectoryInfo directory = new DirectoryInfo(PathApp);//файл не был сформирован, создаем папку(директорию)
                if (!directory.Exists)
                    directory.Create();

                try
                {
                    //Если файл не существует, создаем новый с дефолтными настройками
                    foreach (var keyValuePair in _Default)
                        _settings.Add(keyValuePair.Key, keyValuePair.Value);

                    configFile.Save(ConfigurationSaveMode.Modified);
                    // Refreshing makes the next read load the saved file instead of a cached copy.
                    ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                    return true;
                }
                catch (Exception)
                {
                    // Any failure while adding or saving is reported only as false.
                    return false;
                }
            }
            else
            {
                // Saving only when a key was added avoids rewriting the file on every start.
                bool IsSave = false;
                //Если файл существует, дополняем настройками по умолчанию
                foreach (var keyValuePair in _Default)
                    if (_settings[keyValuePair.Key] == null)
                    {
                        _settings.Add(keyValuePair.Key, keyValuePair.Value);
                        IsSave = true;//файл изменили, ставим флаг, чтобы потом сохранять
                    }

                //Если файл изменился при дополнении дефолтными значениами, сохранеяем
                if (IsSave)
                {
                    configFile.Save(ConfigurationSaveMode.Modified);
                    ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
                }
                return true;
            }
        }

        /// <summary>
        /// Возвращает массив всех ключей
        /// </summary>
        /// <returns></returns>
        static public string[] GetAllKeys()
        {
            // Reopens the file from disk, so it picks up changes written by other methods.
            var configFileMap = new ExeConfigurationFileMap();
            try
            {
                configFileMap.ExeConfigFilename = PathApp + ConfigFile;
                configFile = ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
                var _settings = configFile.AppSettings.Settings;
                return _settings.AllKeys;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Чтение всех ключей настроек");
                // Callers receive null on error, not an empty array.
                return null;
            }
        }

        //Метод для чтения и присвоения всех настроек из файла конфигурации
        static public void GetConnectionString_v2()
        {
            // DictSettings must already hold these keys; a missing key throws
            // KeyNotFoundException.
            var ServerName = CurrentSettings_v2.DictSettings["ServerName"];
            var DatabaseName = CurrentSettings_v2.DictSettings["DatabaseName"];
            var DataBaseLogin = CurrentSettings_v2.DictSettings["DataBaseLogin"];
            var DataBasePassword = CurrentSettings_v2.DictSettings["DataBasePassword"];
            // UseLocalDB is parsed as an integer, so any non-zero value selects LocalDB with
            // Windows authentication; 0 selects the server with SQL login.
            CurrentSettings_v2.ConnectionString = Convert.ToBoolean(Convert.ToInt32(CurrentSettings_v2.DictSettings["UseLocalDB"]))
                ? "Server = (localdb)\\MSSQLLocalDB; Database = " + DatabaseName + "; Integrated Security = true; Connection Timeout = 60"
                : "Data Source = " + ServerName + "; Initial Catalog = " + DatabaseName + "; User Id = " + DataBaseLogin + "; Password = " + DataBasePassword;
        }

        /// <summary>
        /// Добавление или Обновление настроек
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        static public void AddUpdateAppSettings(string key, string value)
        {
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            try
            {
                //Переложить файл значений настроек на диск
                configMap.ExeConfigFilename = PathApp + ConfigFile;
                configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
                var _settings = configFile.AppSettings.Settings;

                // A missing key is added; an existing key has its value replaced, so a key is
                // never written twice.
                if (_settings[key] == null)
                {
                    _settings.Add(key, value);
                }
                else
                {
                    _settings[key].Value = value;
                }
                //Применить сведения в файл
                configFile.Save(ConfigurationSaveMode.Modified);
                // The refresh lets the next read see the new value.
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the caller cannot tell whether the value was saved.
                AppLogs.MessageLog(ex, "Добавление/обновление настроек");
            }
        }

        static public Dictionary<string, string> GetSettings()
        {
            Dictionary<string, string> retDic = new Dictionary<string, string>();

            //Переложить файл значений настроек на диск
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = PathApp + ConfigFile;
            // Opening happens outside the try, so a failure to open reaches the caller instead of
            // returning null.
            configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);

            try
            {
                var _settings = configFile.AppSettings.Settings;
                foreach (KeyValueConfigurationElement key in _settings)//обновить устаревшие настройки на актуальные
                {
                    // Each key in the file appears once, so Add does not meet a duplicate.
                    retDic.Add(key.Key, key.Value);
                }

                return retDic;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Чтение всех настроек");
                return null;
            }
        }

        /// <summary>
        /// Чтение настроек
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        static public string ReadAppSettings(string key)
        {
            ExeConfigurationFileMap configMap = new ExeConfigurationFileMap();
            configMap.ExeConfigFilename = PathApp + ConfigFile;
            // Opening happens outside the try, so a failure to open reaches the caller.
            configFile = ConfigurationManager.OpenMappedExeConfiguration(configMap, ConfigurationUserLevel.None);
            try
            {
                var _settings = configFile.AppSettings.Settings;
                // A missing key gives null, the same result as a read error.
                if (_settings[key] == null)
                    return null;
                else
                    return _settings[key].Value;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Чтение настроек");
                return null;
            }
        }

        /// <summary>
        /// Adds a hot key to a file saved earlier only when no row has that Action yet, so the
        /// user's own bindings stay as they are.
        /// </summary>
        static void CheckNewKey(string hotKeyManagerPath, DataSet dsGlobalData, BindingSource bsTemp, int keyIndex, string keyName, string keyValue)
        {
            // Find returns -1 when there is no match.
            int keyPosition = bsTemp.Find("Action", keyName);

            if (keyPosition != -1) return;

            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { keyIndex, keyName, Translate.GetString(keyName, COUNTRY.Россия), keyValue });
            // The whole table is rewritten at once, so the new key is still in the file on the
            // next start.
            dsGlobalData.Tables["HotKeys"].WriteXml(hotKeyManagerPath);
        }

        /// <summary>
        /// Инициализация Горячих клавиш операций
        /// </summary>
        static public void GetHotKeys(bool IsDefault) => GetHotKeys(CurrentSettings_v2.dsGlobalData, IsDefault);

        static public void GetHotKeys(DataSet dsGlobalData, bool IsDefault = false)
        {
            string hotKeyManagerPath = Paths.PathDataApp + "HotKeysManager.xml";

            FileInfo fileInfo = new FileInfo(hotKeyManagerPath);
            // IsDefault skips the saved file and rebuilds the default set.
            if (fileInfo.Exists && !IsDefault)
            {
                dsGlobalData.ReadXml(hotKeyManagerPath);
                // An empty saved table also falls through to the defaults.
                if (dsGlobalData.Tables["HotKeys"].Rows.Count > 0)
                {
                    BindingSource bsTemp = new BindingSource() { DataSource = dsGlobalData.Tables["HotKeys"] };

                    // These late keys are added here, and again below, so that older files gain
                    // them too.
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.OpenBottle, "OpenBottle", "Alt+E");
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.WeightWithScales, "LoadScale", "Alt+U");
                    //ЕГАИС
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.EGAIS_DemoMode, "EGAIS_DemoMode", "Ctrl+Alt+A");
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.EGAIS_ViewDocUTM, "EGAIS_ViewDocUTM", "Ctrl+Alt+U");
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.EGAIS_SendDoc, "EGAIS_SendDoc", "Ctrl+Alt+F9");
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.EGAIS_DocSaveFiles, "EGAIS_DocSaveFiles", "Ctrl+Alt+C");
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.EGAIS_OpenViewMarks, "EGAIS_OpenViewMarks", "Ctrl+Alt+E");
                    ////
                    CheckNewKey(hotKeyManagerPath, dsGlobalData, bsTemp, (int)EFrontOperations.ShutdownPC, "ShutdownPC", "Ctrl+Alt+F12");
                    // Marks the rows as unchanged so that the added keys do not show up as pending
                    // edits.
                    dsGlobalData.Tables["HotKeys"].AcceptChanges();

                    return;
                }
            }

            // Clears any rows from the file or from an earlier call before the defaults are added.
            dsGlobalData.Tables["HotKeys"].Clear();

            // Column order is operation ID, action name, description and key; the description
            // stays empty here but is translated by CheckNewKey.
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.Discount, "Discount", string.Empty, "Ctrl+Subtract" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.DiscountReceipt, "DiscountReceipt", string.Empty, "Ctrl+Divide" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ChangePrice, "ChangePrice", string.Empty, "Ctrl+Add" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ChangeQuantity, "ChangeQuantity", string.Empty, "Ctrl+Multiply" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ClearOperation, "ClearOperation", string.Empty, "Ctrl+Delete" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.GetCatchReceipt, "GetCatchReceipt", string.Empty, "Ctrl+F5" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.MoneyIn, "MoneyIn", string.Empty, "Ctrl+F6" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.MoneyOut, "MoneyOut", string.Empty, "Ctrl+F8" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.NotFiscalPrint, "NotFiscalPrint", string.Empty, "Ctrl+F9" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.MultiPay, "MultiPay", string.Empty, "Ctrl+F11" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenFavourites, "OpenFavourites", string.Empty, "Ctrl+B" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenDrawer, "OpenDrawer", string.Empty, "Ctrl+D" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenClientEmailSMS, "OpenClientEmailSMS", string.Empty, "Ctrl+E" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenImage, "OpenImage", string.Empty, "Ctrl+I" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenDeviceManager, "OpenDeviceManager", string.Empty, "Ctrl+L" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenDocuments, "OpenDocuments", string.Empty, "Ctrl+M" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.SelectObject, "SelectObject", string.Empty, "Ctrl+O" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenNote, "OpenNote", string.Empty, "Ctrl+N" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.SelectPartner, "SelectPartner", string.Empty, "Ctrl+P" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.TerminalReportZ, "TerminalReportZ", string.Empty, "Ctrl+T" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ChangeUser, "ChangeUser", string.Empty, "Ctrl+U" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.GetScaleWeight, "GetScaleWeight", string.Empty, "Ctrl+W" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ReportX, "ReportX", string.Empty, "Ctrl+X" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ReportZ, "ReportZ", string.Empty, "Ctrl+Z" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.CloseShop, "CloseShop", string.Empty, "Alt+F8" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.RefundClient, "RefundClient", string.Empty, "Alt+F9" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.IsPrintFP, "IsPrintFP", string.Empty, "Alt+F10" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenAndNewDeferReceipt, "OpenAndNewDeferReceipt", string.Empty, "F2" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ViewPriceRules, "ViewPriceRules", string.Empty, "F3" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ChangeGoodName, "ChangeGoodName", string.Empty, "F4" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.RefreshData, "RefreshData", string.Empty, "F5" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.CashPay, "CashPay", string.Empty, "F9" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.CreditCartPay, "CreditCartPay", string.Empty, "F11" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.DeletePosition, "DeletePosition", string.Empty, "Delete" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenDictionaryGoods, "OpenDictionaryGoods", string.Empty, "Insert" });

            // Same keys as in the CheckNewKey calls above; the two lists have to change together.
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.OpenBottle, "OpenBottle", string.Empty, "Alt+E" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.WeightWithScales, "LoadScale", string.Empty, "Alt+U" });
            //ЕГАИС
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.EGAIS_DemoMode, "EGAIS_DemoMode", string.Empty, "Ctrl+Alt+A" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.EGAIS_ViewDocUTM, "EGAIS_ViewDocUTM", string.Empty, "Ctrl+Alt+U" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.EGAIS_SendDoc, "EGAIS_SendDoc", string.Empty, "Ctrl+Alt+F9" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.EGAIS_DocSaveFiles, "EGAIS_DocSaveFiles", string.Empty, "Ctrl+Alt+C" });
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.EGAIS_OpenViewMarks, "EGAIS_OpenViewMarks", string.Empty, "Ctrl+Alt+E" });
            ////
            dsGlobalData.Tables["HotKeys"].Rows.Add(new object[] { (int)EFrontOperations.ShutdownPC, "ShutdownPC", string.Empty, "Ctrl+Alt+F12" });

            // The defaults are only kept in memory here; this method does not write them to the
            // file.
            dsGlobalData.Tables["HotKeys"].AcceptChanges();
        }
    }
}
