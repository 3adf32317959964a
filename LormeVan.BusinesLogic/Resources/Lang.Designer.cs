namespace LormeVan.Resources {
    
    
    /// <summary>
    ///   Класс ресурса со строгим типом для поиска локализованных строк и т.д.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Lang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Lang() {
        }
        
        /// <summary>
        ///   Возвращает кэшированный экземпляр ResourceManager, использованный этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("LormeVan.Resources.Lang", typeof(Lang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгим типом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Ищет локализованную строку "Адрес".
        /// </summary>
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Применить".
        /// </summary>
        public static string Apply {
            get {
                return ResourceManager.GetString("Apply", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Игра".
        /// </summary>
        public static string AtGame {
            get {
                return ResourceManager.GetString("AtGame", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автозаказ".
        /// </summary>
        public static string AutoOrder {
            get {
                return ResourceManager.GetString("AutoOrder", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Штрихкод".
        /// </summary>
        public static string Barcode {
            get {
                return ResourceManager.GetString("Barcode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отмена".
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплата наличными".
        /// </summary>
        public static string CashPay {
            get {
                return ResourceManager.GetString("CashPay", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Смена пользователя".
        /// </summary>
        public static string ChangeUser {
            get {
                return ResourceManager.GetString("ChangeUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Закрыть смену".
        /// </summary>
        public static string CloseShop {
            get {
                return ResourceManager.GetString("CloseShop", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Код".
        /// </summary>
        public static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Страна".
        /// </summary>
        public static string Country {
            get {
                return ResourceManager.GetString("Country", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создать".
        /// </summary>
        public static string Create {
            get {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "C айт".
        /// </summary>
        public static string Cайт {
            get {
                return ResourceManager.GetString("Cайт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удалить строку".
        /// </summary>
        public static string DeleteRow {
            get {
                return ResourceManager.GetString("DeleteRow", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Описание".
        /// </summary>
        public static string Description {
            get {
                return ResourceManager.GetString("Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скидка".
        /// </summary>
        public static string Discount {
            get {
                return ResourceManager.GetString("Discount", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Наименование".
        /// </summary>
        public static string DisplayName {
            get {
                return ResourceManager.GetString("DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разливное пиво".
        /// </summary>
        public static string DraftBeer {
            get {
                return ResourceManager.GetString("DraftBeer", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разливной безалкогольный напиток".
        /// </summary>
        public static string DraftNonAlcohol {
            get {
                return ResourceManager.GetString("DraftNonAlcohol", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "FIX проверить обновление".
        /// </summary>
        public static string FIXПроверитьОбновление {
            get {
                return ResourceManager.GetString("FIXПроверитьОбновление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Режим фронта".
        /// </summary>
        public static string FrontMode {
            get {
                return ResourceManager.GetString("FrontMode", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Свойства товара".
        /// </summary>
        public static string GoodProperties {
            get {
                return ResourceManager.GetString("GoodProperties", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товары".
        /// </summary>
        public static string Goods {
            get {
                return ResourceManager.GetString("Goods", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "IDPOS терминала".
        /// </summary>
        public static string IDPOSТерминала {
            get {
                return ResourceManager.GetString("IDPOSТерминала", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "IP порт".
        /// </summary>
        public static string IPПорт {
            get {
                return ResourceManager.GetString("IPПорт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открывать мастер базы данных".
        /// </summary>
        public static string IsOpenMasterDatabase {
            get {
                return ResourceManager.GetString("IsOpenMasterDatabase", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Универсальная заставка".
        /// </summary>
        public static string IsUniversalSplashScreen {
            get {
                return ResourceManager.GetString("IsUniversalSplashScreen", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Язык".
        /// </summary>
        public static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузить вес с весов".
        /// </summary>
        public static string LoadScale {
            get {
                return ResourceManager.GetString("LoadScale", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Меню".
        /// </summary>
        public static string Menu {
            get {
                return ResourceManager.GetString("Menu", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Внесение".
        /// </summary>
        public static string MoneyIn {
            get {
                return ResourceManager.GetString("MoneyIn", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выплата".
        /// </summary>
        public static string MoneyOut {
            get {
                return ResourceManager.GetString("MoneyOut", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "NEW проверить обновление".
        /// </summary>
        public static string NEWПроверитьОбновление {
            get {
                return ResourceManager.GetString("NEWПроверитьОбновление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имя".
        /// </summary>
        public static string Name {
            get {
                return ResourceManager.GetString("Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Новые и готовящиеся".
        /// </summary>
        public static string NewAndPreparing {
            get {
                return ResourceManager.GetString("NewAndPreparing", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Примечание".
        /// </summary>
        public static string Note {
            get {
                return ResourceManager.GetString("Note", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Объект".
        /// </summary>
        public static string Object {
            get {
                return ResourceManager.GetString("Object", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Объекты".
        /// </summary>
        public static string Objects {
            get {
                return ResourceManager.GetString("Objects", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доставка".
        /// </summary>
        public static string OnDelivery {
            get {
                return ResourceManager.GetString("OnDelivery", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыть денежный ящик".
        /// </summary>
        public static string OpenDrawer {
            get {
                return ResourceManager.GetString("OpenDrawer", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Организация".
        /// </summary>
        public static string Organization {
            get {
                return ResourceManager.GetString("Organization", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Другое".
        /// </summary>
        public static string Other {
            get {
                return ResourceManager.GetString("Other", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёр".
        /// </summary>
        public static string Partner {
            get {
                return ResourceManager.GetString("Partner", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёры".
        /// </summary>
        public static string Partners {
            get {
                return ResourceManager.GetString("Partners", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пароль".
        /// </summary>
        public static string Password {
            get {
                return ResourceManager.GetString("Password", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплата картой".
        /// </summary>
        public static string PayCard {
            get {
                return ResourceManager.GetString("PayCard", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Телефон".
        /// </summary>
        public static string Phone {
            get {
                return ResourceManager.GetString("Phone", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цена".
        /// </summary>
        public static string Price {
            get {
                return ResourceManager.GetString("Price", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переоценка".
        /// </summary>
        public static string PriceChange {
            get {
                return ResourceManager.GetString("PriceChange", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ценовые группы".
        /// </summary>
        public static string PriceGroups {
            get {
                return ResourceManager.GetString("PriceGroups", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Наименование для печати".
        /// </summary>
        public static string PrintName {
            get {
                return ResourceManager.GetString("PrintName", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Производство".
        /// </summary>
        public static string Production {
            get {
                return ResourceManager.GetString("Production", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приход".
        /// </summary>
        public static string Purchase {
            get {
                return ResourceManager.GetString("Purchase", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Рецептуры товара".
        /// </summary>
        public static string RecipesGood {
            get {
                return ResourceManager.GetString("RecipesGood", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возврат поставщику".
        /// </summary>
        public static string RefundSupplier {
            get {
                return ResourceManager.GetString("RefundSupplier", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "X-отчёт".
        /// </summary>
        public static string ReportX {
            get {
                return ResourceManager.GetString("ReportX", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Z-отчёт".
        /// </summary>
        public static string ReportZ {
            get {
                return ResourceManager.GetString("ReportZ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ресторан".
        /// </summary>
        public static string Restaurant {
            get {
                return ResourceManager.GetString("Restaurant", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Округление".
        /// </summary>
        public static string Rounding {
            get {
                return ResourceManager.GetString("Rounding", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Продажа".
        /// </summary>
        public static string Sale {
            get {
                return ResourceManager.GetString("Sale", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранить".
        /// </summary>
        public static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Магазин".
        /// </summary>
        public static string Shop {
            get {
                return ResourceManager.GetString("Shop", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выключить компьютер".
        /// </summary>
        public static string ShutdownPC {
            get {
                return ResourceManager.GetString("ShutdownPC", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Модуль при запуске".
        /// </summary>
        public static string StartModule {
            get {
                return ResourceManager.GetString("StartModule", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Статус".
        /// </summary>
        public static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Столы".
        /// </summary>
        public static string Tables {
            get {
                return ResourceManager.GetString("Tables", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Перемещение".
        /// </summary>
        public static string Transfer {
            get {
                return ResourceManager.GetString("Transfer", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь".
        /// </summary>
        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователи".
        /// </summary>
        public static string Users {
            get {
                return ResourceManager.GetString("Users", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стиль окна фронта".
        /// </summary>
        public static string VisualStyleFront {
            get {
                return ResourceManager.GetString("VisualStyleFront", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Web камера".
        /// </summary>
        public static string WebКамера {
            get {
                return ResourceManager.GetString("WebКамера", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Состояние окна фронта".
        /// </summary>
        public static string WindowStateShop {
            get {
                return ResourceManager.GetString("WindowStateShop", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Списание".
        /// </summary>
        public static string WriteOff {
            get {
                return ResourceManager.GetString("WriteOff", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Данные успешно сохранены".
        /// </summary>
        public static string DataWasSavedSuccessfully {
            get {
                return ResourceManager.GetString("DataWasSavedSuccessfully", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "X отчет снят успешно".
        /// </summary>
        public static string XОтчетСнятУспешно {
            get {
                return ResourceManager.GetString("XОтчетСнятУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Z отчет снят успешно".
        /// </summary>
        public static string ZОтчетСнятУспешно {
            get {
                return ResourceManager.GetString("ZОтчетСнятУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Возникла неопознанная ошибка {1}".
        /// </summary>
        public static string _0ВозниклаНеопознаннаяОшибка1 {
            get {
                return ResourceManager.GetString("_0ВозниклаНеопознаннаяОшибка1", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Выполнена сверка итогов по терминалу".
        /// </summary>
        public static string _0ВыполненаСверкаИтоговПоТерминалу {
            get {
                return ResourceManager.GetString("_0ВыполненаСверкаИтоговПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Данное устройство не поддерживает внесение выплату".
        /// </summary>
        public static string _0ДанноеУстройствоНеПоддерживаетВнесениеВыплату {
            get {
                return ResourceManager.GetString("_0ДанноеУстройствоНеПоддерживаетВнесениеВыплату", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Запущена проверка марок ВОИСМ".
        /// </summary>
        public static string _0ЗапущенаПроверкаМарокВОИСМ {
            get {
                return ResourceManager.GetString("_0ЗапущенаПроверкаМарокВОИСМ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Не поддерживаемая команда {1} для данного устройства".
        /// </summary>
        public static string _0НеПоддерживаемаяКоманда1ДляДанногоУстройства {
            get {
                return ResourceManager.GetString("_0НеПоддерживаемаяКоманда1ДляДанногоУстройства", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Не указано связанное устройство для передачи данных".
        /// </summary>
        public static string _0НеУказаноСвязанноеУстройствоДляПередачиДанных {
            get {
                return ResourceManager.GetString("_0НеУказаноСвязанноеУстройствоДляПередачиДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Нет товаров удовлетворяющих условию групп для печати печать не требуется".
        /// </summary>
        public static string _0НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьНеТребуется {
            get {
                return ResourceManager.GetString("_0НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьНеТребуется", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Операция внесения выплата выполнена успешно".
        /// </summary>
        public static string _0ОперацияВнесенияВыплатаВыполненаУспешно {
            get {
                return ResourceManager.GetString("_0ОперацияВнесенияВыплатаВыполненаУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Передача данных на связанное устройство".
        /// </summary>
        public static string _0ПередачаДанныхНаСвязанноеУстройство {
            get {
                return ResourceManager.GetString("_0ПередачаДанныхНаСвязанноеУстройство", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Пользователь отказался от печати чека".
        /// </summary>
        public static string _0ПользовательОтказалсяОтПечатиЧека {
            get {
                return ResourceManager.GetString("_0ПользовательОтказалсяОтПечатиЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Проверка марок ВОИСМ завершена".
        /// </summary>
        public static string _0ПроверкаМарокВОИСМЗавершена {
            get {
                return ResourceManager.GetString("_0ПроверкаМарокВОИСМЗавершена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Снят краткий отчёт по терминалу".
        /// </summary>
        public static string _0СнятКраткийОтчётПоТерминалу {
            get {
                return ResourceManager.GetString("_0СнятКраткийОтчётПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Снят полный отчёт по терминалу".
        /// </summary>
        public static string _0СнятПолныйОтчётПоТерминалу {
            get {
                return ResourceManager.GetString("_0СнятПолныйОтчётПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "{0}. Требуется ли печать чека".
        /// </summary>
        public static string _0ТребуетсяЛиПечатьЧека {
            get {
                return ResourceManager.GetString("_0ТребуетсяЛиПечатьЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Абонемент был аннулирован".
        /// </summary>
        public static string АбонементБылАннулирован {
            get {
                return ResourceManager.GetString("АбонементБылАннулирован", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Абонемент был утерян".
        /// </summary>
        public static string АбонементБылУтерян {
            get {
                return ResourceManager.GetString("АбонементБылУтерян", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Абонемент действителен с до".
        /// </summary>
        public static string АбонементДействителенСДо {
            get {
                return ResourceManager.GetString("АбонементДействителенСДо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Абонемент не найден".
        /// </summary>
        public static string АбонементНеНайден {
            get {
                return ResourceManager.GetString("АбонементНеНайден", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автоматическая смена времени даты".
        /// </summary>
        public static string АвтоматическаяСменаВремениДаты {
            get {
                return ResourceManager.GetString("АвтоматическаяСменаВремениДаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автоматически после изменения".
        /// </summary>
        public static string АвтоматическиПослеИзменения {
            get {
                return ResourceManager.GetString("АвтоматическиПослеИзменения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автоматический ввод".
        /// </summary>
        public static string АвтоматическийВвод {
            get {
                return ResourceManager.GetString("АвтоматическийВвод", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автоматический выход пользователя при бездействии".
        /// </summary>
        public static string АвтоматическийВыходПользователяПриБездействии {
            get {
                return ResourceManager.GetString("АвтоматическийВыходПользователяПриБездействии", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автоматическое изменение бонусов".
        /// </summary>
        public static string АвтоматическоеИзменениеБонусов {
            get {
                return ResourceManager.GetString("АвтоматическоеИзменениеБонусов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автоматическое сохранение".
        /// </summary>
        public static string АвтоматическоеСохранение {
            get {
                return ResourceManager.GetString("АвтоматическоеСохранение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автомобиль".
        /// </summary>
        public static string Автомобиль {
            get {
                return ResourceManager.GetString("Автомобиль", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автосохранение".
        /// </summary>
        public static string Автосохранение {
            get {
                return ResourceManager.GetString("Автосохранение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Автосохранение с датой".
        /// </summary>
        public static string АвтосохранениеСДатой {
            get {
                return ResourceManager.GetString("АвтосохранениеСДатой", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Адрес доставки".
        /// </summary>
        public static string АдресДоставки {
            get {
                return ResourceManager.GetString("АдресДоставки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Аккаунт Windows".
        /// </summary>
        public static string АккаунтWindows {
            get {
                return ResourceManager.GetString("АккаунтWindows", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Активирован режим настройки интерфейса".
        /// </summary>
        public static string АктивированРежимНастройкиИнтерфейса {
            get {
                return ResourceManager.GetString("АктивированРежимНастройкиИнтерфейса", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Алкогольные".
        /// </summary>
        public static string Алкогольные {
            get {
                return ResourceManager.GetString("Алкогольные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Алкокод уже привязан к другому товару".
        /// </summary>
        public static string АлкокодУжеПривязанКДругомуТовару {
            get {
                return ResourceManager.GetString("АлкокодУжеПривязанКДругомуТовару", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Аннулирован".
        /// </summary>
        public static string Аннулирован {
            get {
                return ResourceManager.GetString("Аннулирован", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Анулированные заказы".
        /// </summary>
        public static string АнулированныеЗаказы {
            get {
                return ResourceManager.GetString("АнулированныеЗаказы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Артикул".
        /// </summary>
        public static string Артикул {
            get {
                return ResourceManager.GetString("Артикул", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "БЕЗОПЛАТЫ".
        /// </summary>
        public static string БЕЗОПЛАТЫ {
            get {
                return ResourceManager.GetString("БЕЗОПЛАТЫ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "База данных".
        /// </summary>
        public static string БазаДанных {
            get {
                return ResourceManager.GetString("БазаДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "База данных с названием".
        /// </summary>
        public static string БазаДанныхСНазванием {
            get {
                return ResourceManager.GetString("БазаДанныхСНазванием", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "База данных успешно создана".
        /// </summary>
        public static string БазаДанныхУспешноСоздана {
            get {
                return ResourceManager.GetString("БазаДанныхУспешноСоздана", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Базовая цена".
        /// </summary>
        public static string БазоваяЦена {
            get {
                return ResourceManager.GetString("БазоваяЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без F1 F12 ESC".
        /// </summary>
        public static string БезF1F12ESC {
            get {
                return ResourceManager.GetString("БезF1F12ESC", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без F1 F12 ESC цифр".
        /// </summary>
        public static string БезF1F12ESCЦифр {
            get {
                return ResourceManager.GetString("БезF1F12ESCЦифр", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без НДС приходная".
        /// </summary>
        public static string БезНДСПриходная {
            get {
                return ResourceManager.GetString("БезНДСПриходная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без НДС продажная".
        /// </summary>
        public static string БезНДСПродажная {
            get {
                return ResourceManager.GetString("БезНДСПродажная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без округления".
        /// </summary>
        public static string БезОкругления {
            get {
                return ResourceManager.GetString("БезОкругления", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без панели с товарами".
        /// </summary>
        public static string БезПанелиСТоварами {
            get {
                return ResourceManager.GetString("БезПанелиСТоварами", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без передачи имени товара".
        /// </summary>
        public static string БезПередачиИмениТовара {
            get {
                return ResourceManager.GetString("БезПередачиИмениТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без печати чека только электронный чек при наличии Email или номера телефона".
        /// </summary>
        public static string БезПечатиЧекаТолькоЭлектронныйЧекПриНаличииEmailИлиНомераТелефона {
            get {
                return ResourceManager.GetString("БезПечатиЧекаТолькоЭлектронныйЧекПриНаличииEmailИлиНомераТелефона", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без привязки".
        /// </summary>
        public static string БезПривязки {
            get {
                return ResourceManager.GetString("БезПривязки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Без рекламы".
        /// </summary>
        public static string БезРекламы {
            get {
                return ResourceManager.GetString("БезРекламы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Беларусь".
        /// </summary>
        public static string Беларусь {
            get {
                return ResourceManager.GetString("Беларусь", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Болгария".
        /// </summary>
        public static string Болгария {
            get {
                return ResourceManager.GetString("Болгария", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Большая".
        /// </summary>
        public static string Большая {
            get {
                return ResourceManager.GetString("Большая", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Большая с фоном текста".
        /// </summary>
        public static string БольшаяСФономТекста {
            get {
                return ResourceManager.GetString("БольшаяСФономТекста", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Бонусы".
        /// </summary>
        public static string Бонусы {
            get {
                return ResourceManager.GetString("Бонусы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Бонусы не будут начислены сумма документа меньше".
        /// </summary>
        public static string БонусыНеБудутНачисленыСуммаДокументаМеньше {
            get {
                return ResourceManager.GetString("БонусыНеБудутНачисленыСуммаДокументаМеньше", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Брак".
        /// </summary>
        public static string Брак {
            get {
                return ResourceManager.GetString("Брак", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Будет выполнено закрытие смены по кассовому аппарату желаете продолжить".
        /// </summary>
        public static string БудетВыполненоЗакрытиеСменыПоКассовомуАппаратуЖелаетеПродолжить {
            get {
                return ResourceManager.GetString("БудетВыполненоЗакрытиеСменыПоКассовомуАппаратуЖелаетеПродолжить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Была выполнена отмена чека повторите операцию".
        /// </summary>
        public static string БылаВыполненаОтменаЧекаПовторитеОперацию {
            get {
                return ResourceManager.GetString("БылаВыполненаОтменаЧекаПовторитеОперацию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Быстрое создание товара".
        /// </summary>
        public static string БыстроеСозданиеТовара {
            get {
                return ResourceManager.GetString("БыстроеСозданиеТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Быстрое создание товаров".
        /// </summary>
        public static string БыстроеСозданиеТоваров {
            get {
                return ResourceManager.GetString("БыстроеСозданиеТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Быстрое создание товаров в переучёте".
        /// </summary>
        public static string БыстроеСозданиеТоваровВПереучёте {
            get {
                return ResourceManager.GetString("БыстроеСозданиеТоваровВПереучёте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Бэк и фронт".
        /// </summary>
        public static string БэкИФронт {
            get {
                return ResourceManager.GetString("БэкИФронт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В бутике".
        /// </summary>
        public static string ВБутике {
            get {
                return ResourceManager.GetString("ВБутике", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В зависимости от режима работы".
        /// </summary>
        public static string ВЗависимостиОтРежимаРаботы {
            get {
                return ResourceManager.GetString("ВЗависимостиОтРежимаРаботы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В магазине".
        /// </summary>
        public static string ВМагазине {
            get {
                return ResourceManager.GetString("ВМагазине", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В объект".
        /// </summary>
        public static string ВОбъект {
            get {
                return ResourceManager.GetString("ВОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В объекте".
        /// </summary>
        public static string ВОбъекте {
            get {
                return ResourceManager.GetString("ВОбъекте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В операции присутствует товары с нулевым количеством".
        /// </summary>
        public static string ВОперацииПрисутствуетТоварыСНулевымКоличеством {
            get {
                return ResourceManager.GetString("ВОперацииПрисутствуетТоварыСНулевымКоличеством", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В пути".
        /// </summary>
        public static string ВПути {
            get {
                return ResourceManager.GetString("ВПути", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В резерве".
        /// </summary>
        public static string ВРезерве {
            get {
                return ResourceManager.GetString("ВРезерве", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В ресторане".
        /// </summary>
        public static string ВРесторане {
            get {
                return ResourceManager.GetString("ВРесторане", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "В текущей операции присутствуют другие товары не возможно добавить товары из выбранного документа".
        /// </summary>
        public static string ВТекущейОперацииПрисутствуютДругиеТоварыНеВозможноДобавитьТоварыИзВыбранногоДокумента {
            get {
                return ResourceManager.GetString("ВТекущейОперацииПрисутствуютДругиеТоварыНеВозможноДобавитьТоварыИзВыбранногоДокумента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вагон бежит качается".
        /// </summary>
        public static string ВагонБежитКачается {
            get {
                return ResourceManager.GetString("ВагонБежитКачается", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Валюта".
        /// </summary>
        public static string Валюта {
            get {
                return ResourceManager.GetString("Валюта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Валюты".
        /// </summary>
        public static string Валюты {
            get {
                return ResourceManager.GetString("Валюты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ваш раб готов приступить к своим обязаностям по отправке отчетов о работе вашей компании".
        /// </summary>
        public static string ВашРабГотовПриступитьКСвоимОбязаностямПоОтправкеОтчетовОРаботеВашейКомпании {
            get {
                return ResourceManager.GetString("ВашРабГотовПриступитьКСвоимОбязаностямПоОтправкеОтчетовОРаботеВашейКомпании", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Введено большое значение для количества оно правильное".
        /// </summary>
        public static string ВведеноБольшоеЗначениеДляКоличестваОноПравильное {
            get {
                return ResourceManager.GetString("ВведеноБольшоеЗначениеДляКоличестваОноПравильное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Введено большое значение для цены товара оно правильное".
        /// </summary>
        public static string ВведеноБольшоеЗначениеДляЦеныТовараОноПравильное {
            get {
                return ResourceManager.GetString("ВведеноБольшоеЗначениеДляЦеныТовараОноПравильное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Введено количество больше или равно максимально допустимому количеству оно правильное".
        /// </summary>
        public static string ВведеноКоличествоБольшеИлиРавноМаксимальноДопустимомуКоличествуОноПравильное {
            get {
                return ResourceManager.GetString("ВведеноКоличествоБольшеИлиРавноМаксимальноДопустимомуКоличествуОноПравильное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Введите имя базы данных и нажмите кнопку создать".
        /// </summary>
        public static string ВведитеИмяБазыДанныхИНажмитеКнопкуСоздать {
            get {
                return ResourceManager.GetString("ВведитеИмяБазыДанныхИНажмитеКнопкуСоздать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ввод количества гостей".
        /// </summary>
        public static string ВводКоличестваГостей {
            get {
                return ResourceManager.GetString("ВводКоличестваГостей", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ввод количества после штрихкода".
        /// </summary>
        public static string ВводКоличестваПослеШтрихкода {
            get {
                return ResourceManager.GetString("ВводКоличестваПослеШтрихкода", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вернуться к основным группам".
        /// </summary>
        public static string ВернутьсяКОсновнымГруппам {
            get {
                return ResourceManager.GetString("ВернутьсяКОсновнымГруппам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вернуться к прошлой группе".
        /// </summary>
        public static string ВернутьсяКПрошлойГруппе {
            get {
                return ResourceManager.GetString("ВернутьсяКПрошлойГруппе", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Версия ФФД".
        /// </summary>
        public static string ВерсияФФД {
            get {
                return ResourceManager.GetString("ВерсияФФД", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вертикальный".
        /// </summary>
        public static string Вертикальный {
            get {
                return ResourceManager.GetString("Вертикальный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Весовой терминал".
        /// </summary>
        public static string ВесовойТерминал {
            get {
                return ResourceManager.GetString("ВесовойТерминал", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Весы".
        /// </summary>
        public static string Весы {
            get {
                return ResourceManager.GetString("Весы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вид".
        /// </summary>
        public static string Вид {
            get {
                return ResourceManager.GetString("Вид", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Видеоуроки".
        /// </summary>
        public static string Видеоуроки {
            get {
                return ResourceManager.GetString("Видеоуроки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Видимые столбцы".
        /// </summary>
        public static string ВидимыеСтолбцы {
            get {
                return ResourceManager.GetString("ВидимыеСтолбцы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Виды".
        /// </summary>
        public static string Виды {
            get {
                return ResourceManager.GetString("Виды", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Визуальные".
        /// </summary>
        public static string Визуальные {
            get {
                return ResourceManager.GetString("Визуальные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Виртуальная клавиатура".
        /// </summary>
        public static string ВиртуальнаяКлавиатура {
            get {
                return ResourceManager.GetString("ВиртуальнаяКлавиатура", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включен".
        /// </summary>
        public static string Включен {
            get {
                return ResourceManager.GetString("Включен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включен с вопросом".
        /// </summary>
        public static string ВключенСВопросом {
            get {
                return ResourceManager.GetString("ВключенСВопросом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включен с печатью чека".
        /// </summary>
        public static string ВключенСПечатьюЧека {
            get {
                return ResourceManager.GetString("ВключенСПечатьюЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включена".
        /// </summary>
        public static string Включена {
            get {
                return ResourceManager.GetString("Включена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включена авторизация клиента по СМС невозможно выбрать партнера с незаполненным номером телефона".
        /// </summary>
        public static string ВключенаАвторизацияКлиентаПоСМСНевозможноВыбратьПартнераСНезаполненнымНомеромТелефона {
            get {
                return ResourceManager.GetString("ВключенаАвторизацияКлиентаПоСМСНевозможноВыбратьПартнераСНезаполненнымНомеромТелефона", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включена всегда не отгружено".
        /// </summary>
        public static string ВключенаВсегдаНеОтгружено {
            get {
                return ResourceManager.GetString("ВключенаВсегдаНеОтгружено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включена всегда отгружено".
        /// </summary>
        public static string ВключенаВсегдаОтгружено {
            get {
                return ResourceManager.GetString("ВключенаВсегдаОтгружено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включена кроме весовых".
        /// </summary>
        public static string ВключенаКромеВесовых {
            get {
                return ResourceManager.GetString("ВключенаКромеВесовых", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включена опция переучёта по акцизным маркам".
        /// </summary>
        public static string ВключенаОпцияПереучётаПоАкцизнымМаркам {
            get {
                return ResourceManager.GetString("ВключенаОпцияПереучётаПоАкцизнымМаркам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включено".
        /// </summary>
        public static string Включено {
            get {
                return ResourceManager.GetString("Включено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включено все товары".
        /// </summary>
        public static string ВключеноВсеТовары {
            get {
                return ResourceManager.GetString("ВключеноВсеТовары", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включено только весовые".
        /// </summary>
        public static string ВключеноТолькоВесовые {
            get {
                return ResourceManager.GetString("ВключеноТолькоВесовые", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включены".
        /// </summary>
        public static string Включены {
            get {
                return ResourceManager.GetString("Включены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Включить столы тест".
        /// </summary>
        public static string ВключитьСтолыТест {
            get {
                return ResourceManager.GetString("ВключитьСтолыТест", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Внесение выплата".
        /// </summary>
        public static string ВнесениеВыплата {
            get {
                return ResourceManager.GetString("ВнесениеВыплата", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Внимание".
        /// </summary>
        public static string Внимание {
            get {
                return ResourceManager.GetString("Внимание", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Внимание клиент в чёрном списке".
        /// </summary>
        public static string ВниманиеКлиентВЧёрномСписке {
            get {
                return ResourceManager.GetString("ВниманиеКлиентВЧёрномСписке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Внимание не все настройки могут быть применены без перезапуска фронта".
        /// </summary>
        public static string ВниманиеНеВсеНастройкиМогутБытьПримененыБезПерезапускаФронта {
            get {
                return ResourceManager.GetString("ВниманиеНеВсеНастройкиМогутБытьПримененыБезПерезапускаФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возврат".
        /// </summary>
        public static string Возврат {
            get {
                return ResourceManager.GetString("Возврат", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возможности MSSQL Local DB2014".
        /// </summary>
        public static string ВозможностиMSSQLLocalDB2014 {
            get {
                return ResourceManager.GetString("ВозможностиMSSQLLocalDB2014", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возможности MSSQL Server 2014 Express".
        /// </summary>
        public static string ВозможностиMSSQLServer2014Express {
            get {
                return ResourceManager.GetString("ВозможностиMSSQLServer2014Express", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возможности утилиты SQL Backup And FTP".
        /// </summary>
        public static string ВозможностиУтилитыSQLBackupAndFTP {
            get {
                return ResourceManager.GetString("ВозможностиУтилитыSQLBackupAndFTP", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла не опознанная ошибка пожалуйста свяжитесь со специалистом".
        /// </summary>
        public static string ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом {
            get {
                return ResourceManager.GetString("ВозниклаНеОпознаннаяОшибкаПожалуйстаСвяжитесьСоСпециалистом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема при N печати чека".
        /// </summary>
        public static string ВозниклаПроблемаПриNпечатиЧека {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаПриNпечатиЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема при загрузке товаров из операции в".
        /// </summary>
        public static string ВозниклаПроблемаПриЗагрузкеТоваровИзОперацииВ {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаПриЗагрузкеТоваровИзОперацииВ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема при печати чека".
        /// </summary>
        public static string ВозниклаПроблемаПриПечатиЧека {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаПриПечатиЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема при печати чека {0}".
        /// </summary>
        public static string ВозниклаПроблемаПриПечатиЧека0 {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаПриПечатиЧека0", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема при сохранении настроек".
        /// </summary>
        public static string ВозниклаПроблемаПриСохраненииНастроек {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаПриСохраненииНастроек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема с синхронизацией времени на устройстве".
        /// </summary>
        public static string ВозниклаПроблемаССинхронизациейВремениНаУстройстве {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаССинхронизациейВремениНаУстройстве", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Возникла проблема с сохранением операции в базу данных".
        /// </summary>
        public static string ВозниклаПроблемаССохранениемОперацииВБазуДанных {
            get {
                return ResourceManager.GetString("ВозниклаПроблемаССохранениемОперацииВБазуДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Время игры".
        /// </summary>
        public static string ВремяИгры {
            get {
                return ResourceManager.GetString("ВремяИгры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Все".
        /// </summary>
        public static string Все {
            get {
                return ResourceManager.GetString("Все", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Все группы столов".
        /// </summary>
        public static string ВсеГруппыСтолов {
            get {
                return ResourceManager.GetString("ВсеГруппыСтолов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Все группы товаров передаются на печать".
        /// </summary>
        public static string ВсеГруппыТоваровПередаютсяНаПечать {
            get {
                return ResourceManager.GetString("ВсеГруппыТоваровПередаютсяНаПечать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Все файлы".
        /// </summary>
        public static string ВсеФайлы {
            get {
                return ResourceManager.GetString("ВсеФайлы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Всегда".
        /// </summary>
        public static string Всегда {
            get {
                return ResourceManager.GetString("Всегда", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Всего кол во без скидки скидка".
        /// </summary>
        public static string ВсегоКолВоБезСкидкиСкидка {
            get {
                return ResourceManager.GetString("ВсегоКолВоБезСкидкиСкидка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Всего кол во без скидки скидка пустое".
        /// </summary>
        public static string ВсегоКолВоБезСкидкиСкидкаПустое {
            get {
                return ResourceManager.GetString("ВсегоКолВоБезСкидкиСкидкаПустое", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы видите данное сообщение так как используете демо период больше установленного времени обратитесь к специалисту для решения данного вопроса".
        /// </summary>
        public static string ВыВидитеДанноеСообщениеТакКакИспользуетеДемоПериодБольшеУстановленногоВремениОбратитесьКСпециалистуДляРешенияДанногоВопроса {
            get {
                return ResourceManager.GetString("ВыВидитеДанноеСообщениеТакКакИспользуетеДемоПериодБольшеУстановленногоВремениОбратитесьКСпециалистуДляРешенияДанногоВопроса", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите выполнить очистку списка выбранных товаров".
        /// </summary>
        public static string ВыДействительноХотитеВыполнитьОчисткуСпискаВыбранныхТоваров {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеВыполнитьОчисткуСпискаВыбранныхТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите выполнить сверку по терминалу".
        /// </summary>
        public static string ВыДействительноХотитеВыполнитьСверкуПоТерминалу {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеВыполнитьСверкуПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите закрыть фронт".
        /// </summary>
        public static string ВыДействительноХотитеЗакрытьФронт {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеЗакрытьФронт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите провести операцию будущим числом".
        /// </summary>
        public static string ВыДействительноХотитеПровестиОперациюБудущимЧислом {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеПровестиОперациюБудущимЧислом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите провести операцию задним числом".
        /// </summary>
        public static string ВыДействительноХотитеПровестиОперациюЗаднимЧислом {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеПровестиОперациюЗаднимЧислом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите распечатать этикеток".
        /// </summary>
        public static string ВыДействительноХотитеРаспечататьЭтикеток {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеРаспечататьЭтикеток", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите сбросить установленную скидку".
        /// </summary>
        public static string ВыДействительноХотитеСброситьУстановленнуюСкидку {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеСброситьУстановленнуюСкидку", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите сбросить установленные скидки".
        /// </summary>
        public static string ВыДействительноХотитеСброситьУстановленныеСкидки {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеСброситьУстановленныеСкидки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите снять Z отчёт".
        /// </summary>
        public static string ВыДействительноХотитеСнятьZОтчёт {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеСнятьZОтчёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите удалить данное устройство".
        /// </summary>
        public static string ВыДействительноХотитеУдалитьДанноеУстройство {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеУдалитьДанноеУстройство", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы действительно хотите удалить строку".
        /// </summary>
        public static string ВыДействительноХотитеУдалитьСтроку {
            get {
                return ResourceManager.GetString("ВыДействительноХотитеУдалитьСтроку", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вы наверное устали не хотите ли отдохнуть и сыграть в игру".
        /// </summary>
        public static string ВыНаверноеУсталиНеХотитеЛиОтдохнутьИСыгратьВИгру {
            get {
                return ResourceManager.GetString("ВыНаверноеУсталиНеХотитеЛиОтдохнутьИСыгратьВИгру", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите базу данных".
        /// </summary>
        public static string ВыберитеБазуДанных {
            get {
                return ResourceManager.GetString("ВыберитеБазуДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите готовый шаблон или создайте новый".
        /// </summary>
        public static string ВыберитеГотовыйШаблонИлиСоздайтеНовый {
            get {
                return ResourceManager.GetString("ВыберитеГотовыйШаблонИлиСоздайтеНовый", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите данные для печати".
        /// </summary>
        public static string ВыберитеДанныеДляПечати {
            get {
                return ResourceManager.GetString("ВыберитеДанныеДляПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите изображение".
        /// </summary>
        public static string ВыберитеИзображение {
            get {
                return ResourceManager.GetString("ВыберитеИзображение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите партнёров".
        /// </summary>
        public static string ВыберитеПартнёров {
            get {
                return ResourceManager.GetString("ВыберитеПартнёров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите пользователей".
        /// </summary>
        public static string ВыберитеПользователей {
            get {
                return ResourceManager.GetString("ВыберитеПользователей", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите принтер".
        /// </summary>
        public static string ВыберитеПринтер {
            get {
                return ResourceManager.GetString("ВыберитеПринтер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите товары".
        /// </summary>
        public static string ВыберитеТовары {
            get {
                return ResourceManager.GetString("ВыберитеТовары", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выберите товары с характеристиками".
        /// </summary>
        public static string ВыберитеТоварыСХарактеристиками {
            get {
                return ResourceManager.GetString("ВыберитеТоварыСХарактеристиками", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбирается первый".
        /// </summary>
        public static string ВыбираетсяПервый {
            get {
                return ResourceManager.GetString("ВыбираетсяПервый", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбор действия".
        /// </summary>
        public static string ВыборДействия {
            get {
                return ResourceManager.GetString("ВыборДействия", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбор заказа номер".
        /// </summary>
        public static string ВыборЗаказаНомер {
            get {
                return ResourceManager.GetString("ВыборЗаказаНомер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбор клиента".
        /// </summary>
        public static string ВыборКлиента {
            get {
                return ResourceManager.GetString("ВыборКлиента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбор консультанта".
        /// </summary>
        public static string ВыборКонсультанта {
            get {
                return ResourceManager.GetString("ВыборКонсультанта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбран тип оплаты".
        /// </summary>
        public static string ВыбранТипОплаты {
            get {
                return ResourceManager.GetString("ВыбранТипОплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрана операция внесения списание бонусов".
        /// </summary>
        public static string ВыбранаОперацияВнесенияСписаниеБонусов {
            get {
                return ResourceManager.GetString("ВыбранаОперацияВнесенияСписаниеБонусов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрана оплата для операции возврат по ФД".
        /// </summary>
        public static string ВыбранаОплатаДляОперацииВозвратПоФД {
            get {
                return ResourceManager.GetString("ВыбранаОплатаДляОперацииВозвратПоФД", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрана смена пользователя в фронте".
        /// </summary>
        public static string ВыбранаСменаПользователяВФронте {
            get {
                return ResourceManager.GetString("ВыбранаСменаПользователяВФронте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрана функция возврата в фронте".
        /// </summary>
        public static string ВыбранаФункцияВозвратаВФронте {
            get {
                return ResourceManager.GetString("ВыбранаФункцияВозвратаВФронте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбранная база не принадлежит к программным продуктам Mi Days".
        /// </summary>
        public static string ВыбраннаяБазаНеПринадлежитКПрограммнымПродуктамMiDays {
            get {
                return ResourceManager.GetString("ВыбраннаяБазаНеПринадлежитКПрограммнымПродуктамMiDays", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбранные настройки действуют только на текущем компьютере".
        /// </summary>
        public static string ВыбранныеНастройкиДействуютТолькоНаТекущемКомпьютере {
            get {
                return ResourceManager.GetString("ВыбранныеНастройкиДействуютТолькоНаТекущемКомпьютере", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбранный режим позволяет добавить только товары с характеристиками".
        /// </summary>
        public static string ВыбранныйРежимПозволяетДобавитьТолькоТоварыСХарактеристиками {
            get {
                return ResourceManager.GetString("ВыбранныйРежимПозволяетДобавитьТолькоТоварыСХарактеристиками", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрано заполнение товарами из групп с".
        /// </summary>
        public static string ВыбраноЗаполнениеТоварамиИзГруппС {
            get {
                return ResourceManager.GetString("ВыбраноЗаполнениеТоварамиИзГруппС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрано создание операции на основании из самой операции".
        /// </summary>
        public static string ВыбраноСозданиеОперацииНаОснованииИзСамойОперации {
            get {
                return ResourceManager.GetString("ВыбраноСозданиеОперацииНаОснованииИзСамойОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбраны группы переучёта".
        /// </summary>
        public static string ВыбраныГруппыПереучёта {
            get {
                return ResourceManager.GetString("ВыбраныГруппыПереучёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выбрать базу данных".
        /// </summary>
        public static string ВыбратьБазуДанных {
            get {
                return ResourceManager.GetString("ВыбратьБазуДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вывести".
        /// </summary>
        public static string Вывести {
            get {
                return ResourceManager.GetString("Вывести", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вывести на печать X отчёт".
        /// </summary>
        public static string ВывестиНаПечатьXОтчёт {
            get {
                return ResourceManager.GetString("ВывестиНаПечатьXОтчёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вывести на печать Z отчёт".
        /// </summary>
        public static string ВывестиНаПечатьZОтчёт {
            get {
                return ResourceManager.GetString("ВывестиНаПечатьZОтчёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вывести сообщение".
        /// </summary>
        public static string ВывестиСообщение {
            get {
                return ResourceManager.GetString("ВывестиСообщение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выводить запрос на печать чека".
        /// </summary>
        public static string ВыводитьЗапросНаПечатьЧека {
            get {
                return ResourceManager.GetString("ВыводитьЗапросНаПечатьЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выгружать драйвер".
        /// </summary>
        public static string ВыгружатьДрайвер {
            get {
                return ResourceManager.GetString("ВыгружатьДрайвер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выгрузка товаров в весы успешно завершена".
        /// </summary>
        public static string ВыгрузкаТоваровВВесыУспешноЗавершена {
            get {
                return ResourceManager.GetString("ВыгрузкаТоваровВВесыУспешноЗавершена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выгрузка успешно завершена".
        /// </summary>
        public static string ВыгрузкаУспешноЗавершена {
            get {
                return ResourceManager.GetString("ВыгрузкаУспешноЗавершена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выдан".
        /// </summary>
        public static string Выдан {
            get {
                return ResourceManager.GetString("Выдан", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Вызов экранной клавиатуры".
        /// </summary>
        public static string ВызовЭкраннойКлавиатуры {
            get {
                return ResourceManager.GetString("ВызовЭкраннойКлавиатуры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выйти без выполнения операции".
        /// </summary>
        public static string ВыйтиБезВыполненияОперации {
            get {
                return ResourceManager.GetString("ВыйтиБезВыполненияОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выключена".
        /// </summary>
        public static string Выключена {
            get {
                return ResourceManager.GetString("Выключена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнен выход из программы".
        /// </summary>
        public static string ВыполненВыходИзПрограммы {
            get {
                return ResourceManager.GetString("ВыполненВыходИзПрограммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнен сброс выбранных групп товаров для полного переучёта".
        /// </summary>
        public static string ВыполненСбросВыбранныхГруппТоваровДляПолногоПереучёта {
            get {
                return ResourceManager.GetString("ВыполненСбросВыбранныхГруппТоваровДляПолногоПереучёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнена группировка позиций на экране".
        /// </summary>
        public static string ВыполненаГруппировкаПозицийНаЭкране {
            get {
                return ResourceManager.GetString("ВыполненаГруппировкаПозицийНаЭкране", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнена отмена транзакции по терминалу".
        /// </summary>
        public static string ВыполненаОтменаТранзакцииПоТерминалу {
            get {
                return ResourceManager.GetString("ВыполненаОтменаТранзакцииПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнена печать дубликата чека".
        /// </summary>
        public static string ВыполненаПечатьДубликатаЧека {
            get {
                return ResourceManager.GetString("ВыполненаПечатьДубликатаЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнена печать отчёта из фронта".
        /// </summary>
        public static string ВыполненаПечатьОтчётаИзФронта {
            get {
                return ResourceManager.GetString("ВыполненаПечатьОтчётаИзФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнена фиксация чека".
        /// </summary>
        public static string ВыполненаФиксацияЧека {
            get {
                return ResourceManager.GetString("ВыполненаФиксацияЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено".
        /// </summary>
        public static string Выполнено {
            get {
                return ResourceManager.GetString("Выполнено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено автоматическое аннулирование не отгруженных документов с истёкшим сроком отгрузки".
        /// </summary>
        public static string ВыполненоАвтоматическоеАннулированиеНеОтгруженныхДокументовСИстёкшимСрокомОтгрузки {
            get {
                return ResourceManager.GetString("ВыполненоАвтоматическоеАннулированиеНеОтгруженныхДокументовСИстёкшимСрокомОтгрузки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено автоматическое выравнивание даты времени в кассе".
        /// </summary>
        public static string ВыполненоАвтоматическоеВыравниваниеДатыВремениВКассе {
            get {
                return ResourceManager.GetString("ВыполненоАвтоматическоеВыравниваниеДатыВремениВКассе", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено автоматическое сохранение документа для объекта".
        /// </summary>
        public static string ВыполненоАвтоматическоеСохранениеДокументаДляОбъекта {
            get {
                return ResourceManager.GetString("ВыполненоАвтоматическоеСохранениеДокументаДляОбъекта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено внесение списание бонусов на сумму".
        /// </summary>
        public static string ВыполненоВнесениеСписаниеБонусовНаСумму {
            get {
                return ResourceManager.GetString("ВыполненоВнесениеСписаниеБонусовНаСумму", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено открытие бэк офиса {0} {1}".
        /// </summary>
        public static string ВыполненоОткрытиеБэкОфиса01 {
            get {
                return ResourceManager.GetString("ВыполненоОткрытиеБэкОфиса01", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено открытие фронта {0} {1}".
        /// </summary>
        public static string ВыполненоОткрытиеФронта01 {
            get {
                return ResourceManager.GetString("ВыполненоОткрытиеФронта01", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнено сохранение настроек программы".
        /// </summary>
        public static string ВыполненоСохранениеНастроекПрограммы {
            get {
                return ResourceManager.GetString("ВыполненоСохранениеНастроекПрограммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнить автоматическое выравнивание".
        /// </summary>
        public static string ВыполнитьАвтоматическоеВыравнивание {
            get {
                return ResourceManager.GetString("ВыполнитьАвтоматическоеВыравнивание", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнить загрузку товаров в весы".
        /// </summary>
        public static string ВыполнитьЗагрузкуТоваровВВесы {
            get {
                return ResourceManager.GetString("ВыполнитьЗагрузкуТоваровВВесы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнить обновление кнопок с товарами".
        /// </summary>
        public static string ВыполнитьОбновлениеКнопокСТоварами {
            get {
                return ResourceManager.GetString("ВыполнитьОбновлениеКнопокСТоварами", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполнить отправку тестового сообщения".
        /// </summary>
        public static string ВыполнитьОтправкуТестовогоСообщения {
            get {
                return ResourceManager.GetString("ВыполнитьОтправкуТестовогоСообщения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется автоматическое выравнивание даты и времени между кассой и компьютером".
        /// </summary>
        public static string ВыполняетсяАвтоматическоеВыравниваниеДатыИВремениМеждуКассойИКомпьютером {
            get {
                return ResourceManager.GetString("ВыполняетсяАвтоматическоеВыравниваниеДатыИВремениМеждуКассойИКомпьютером", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется группировка позиций".
        /// </summary>
        public static string ВыполняетсяГруппировкаПозиций {
            get {
                return ResourceManager.GetString("ВыполняетсяГруппировкаПозиций", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется заполнение операции из файла".
        /// </summary>
        public static string ВыполняетсяЗаполнениеОперацииИзФайла {
            get {
                return ResourceManager.GetString("ВыполняетсяЗаполнениеОперацииИзФайла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется обновление данных".
        /// </summary>
        public static string ВыполняетсяОбновлениеДанных {
            get {
                return ResourceManager.GetString("ВыполняетсяОбновлениеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется операция внесения выплаты".
        /// </summary>
        public static string ВыполняетсяОперацияВнесенияВыплаты {
            get {
                return ResourceManager.GetString("ВыполняетсяОперацияВнесенияВыплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется печать X отчёта".
        /// </summary>
        public static string ВыполняетсяПечатьXОтчёта {
            get {
                return ResourceManager.GetString("ВыполняетсяПечатьXОтчёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется печать Z отчёта".
        /// </summary>
        public static string ВыполняетсяПечатьZОтчёта {
            get {
                return ResourceManager.GetString("ВыполняетсяПечатьZОтчёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется печать товарного чека на".
        /// </summary>
        public static string ВыполняетсяПечатьТоварногоЧекаНа {
            get {
                return ResourceManager.GetString("ВыполняетсяПечатьТоварногоЧекаНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется печать чека".
        /// </summary>
        public static string ВыполняетсяПечатьЧека {
            get {
                return ResourceManager.GetString("ВыполняетсяПечатьЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выполняется печать чека слипа банка на {0}".
        /// </summary>
        public static string ВыполняетсяПечатьЧекаСлипаБанкаНа0 {
            get {
                return ResourceManager.GetString("ВыполняетсяПечатьЧекаСлипаБанкаНа0", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выровнять".
        /// </summary>
        public static string Выровнять {
            get {
                return ResourceManager.GetString("Выровнять", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выход".
        /// </summary>
        public static string Выход {
            get {
                return ResourceManager.GetString("Выход", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выход из фронта".
        /// </summary>
        public static string ВыходИзФронта {
            get {
                return ResourceManager.GetString("ВыходИзФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Выше".
        /// </summary>
        public static string Выше {
            get {
                return ResourceManager.GetString("Выше", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Генерация штрихкода".
        /// </summary>
        public static string ГенерацияШтрихкода {
            get {
                return ResourceManager.GetString("ГенерацияШтрихкода", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Горизонтальный".
        /// </summary>
        public static string Горизонтальный {
            get {
                return ResourceManager.GetString("Горизонтальный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Горячие клавиши".
        /// </summary>
        public static string ГорячиеКлавиши {
            get {
                return ResourceManager.GetString("ГорячиеКлавиши", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Гостей".
        /// </summary>
        public static string Гостей {
            get {
                return ResourceManager.GetString("Гостей", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Готов".
        /// </summary>
        public static string Готов {
            get {
                return ResourceManager.GetString("Готов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Готовится".
        /// </summary>
        public static string Готовится {
            get {
                return ResourceManager.GetString("Готовится", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Готовые заказы".
        /// </summary>
        public static string ГотовыеЗаказы {
            get {
                return ResourceManager.GetString("ГотовыеЗаказы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Готовые наборы".
        /// </summary>
        public static string ГотовыеНаборы {
            get {
                return ResourceManager.GetString("ГотовыеНаборы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Готовятся".
        /// </summary>
        public static string Готовятся {
            get {
                return ResourceManager.GetString("Готовятся", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Готовящиеся заказы".
        /// </summary>
        public static string ГотовящиесяЗаказы {
            get {
                return ResourceManager.GetString("ГотовящиесяЗаказы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Грузия".
        /// </summary>
        public static string Грузия {
            get {
                return ResourceManager.GetString("Грузия", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группа".
        /// </summary>
        public static string Группа {
            get {
                return ResourceManager.GetString("Группа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группировка".
        /// </summary>
        public static string Группировка {
            get {
                return ResourceManager.GetString("Группировка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группы".
        /// </summary>
        public static string Группы {
            get {
                return ResourceManager.GetString("Группы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группы для переучёта".
        /// </summary>
        public static string ГруппыДляПереучёта {
            get {
                return ResourceManager.GetString("ГруппыДляПереучёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группы НДС".
        /// </summary>
        public static string ГруппыНДС {
            get {
                return ResourceManager.GetString("ГруппыНДС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группы переучёта".
        /// </summary>
        public static string ГруппыПереучёта {
            get {
                return ResourceManager.GetString("ГруппыПереучёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Группы товаров".
        /// </summary>
        public static string ГруппыТоваров {
            get {
                return ResourceManager.GetString("ГруппыТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Да".
        /// </summary>
        public static string Да {
            get {
                return ResourceManager.GetString("Да", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Далее".
        /// </summary>
        public static string Далее {
            get {
                return ResourceManager.GetString("Далее", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Данная кнопка уже доступна в избранном убрать из избранного".
        /// </summary>
        public static string ДаннаяКнопкаУжеДоступнаВИзбранномУбратьИзИзбранного {
            get {
                return ResourceManager.GetString("ДаннаяКнопкаУжеДоступнаВИзбранномУбратьИзИзбранного", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Данная марка акциз уже участвовала в операциях".
        /// </summary>
        public static string ДаннаяМаркаАкцизУжеУчаствовалаВОперациях {
            get {
                return ResourceManager.GetString("ДаннаяМаркаАкцизУжеУчаствовалаВОперациях", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Данная форма уже открыта в программе".
        /// </summary>
        public static string ДаннаяФормаУжеОткрытаВПрограмме {
            get {
                return ResourceManager.GetString("ДаннаяФормаУжеОткрытаВПрограмме", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Данные до редакции".
        /// </summary>
        public static string ДанныеДоРедакции {
            get {
                return ResourceManager.GetString("ДанныеДоРедакции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Данные клиента".
        /// </summary>
        public static string ДанныеКлиента {
            get {
                return ResourceManager.GetString("ДанныеКлиента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дата время заказа меньше текущей даты".
        /// </summary>
        public static string ДатаВремяЗаказаМеньшеТекущейДаты {
            get {
                return ResourceManager.GetString("ДатаВремяЗаказаМеньшеТекущейДаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дата корректная".
        /// </summary>
        public static string ДатаКорректная {
            get {
                return ResourceManager.GetString("ДатаКорректная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дата последнего запуска программы меньше текущей даты в системе на 72 часа".
        /// </summary>
        public static string ДатаПоследнегоЗапускаПрограммыМеньшеТекущейДатыВСистемеНа72Часа {
            get {
                return ResourceManager.GetString("ДатаПоследнегоЗапускаПрограммыМеньшеТекущейДатыВСистемеНа72Часа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дата последнего запуска программы старше текущей даты в системе".
        /// </summary>
        public static string ДатаПоследнегоЗапускаПрограммыСтаршеТекущейДатыВСистеме {
            get {
                return ResourceManager.GetString("ДатаПоследнегоЗапускаПрограммыСтаршеТекущейДатыВСистеме", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дата ТТН входящая".
        /// </summary>
        public static string ДатаТТНВходящая {
            get {
                return ResourceManager.GetString("ДатаТТНВходящая", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Две колонки".
        /// </summary>
        public static string ДвеКолонки {
            get {
                return ResourceManager.GetString("ДвеКолонки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Действий".
        /// </summary>
        public static string Действий {
            get {
                return ResourceManager.GetString("Действий", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "День рождения всем {0} скидки".
        /// </summary>
        public static string ДеньРождения_Всем0_скидки_ {
            get {
                return ResourceManager.GetString("ДеньРождения_Всем0_скидки_", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Джек воробей".
        /// </summary>
        public static string ДжекВоробей {
            get {
                return ResourceManager.GetString("ДжекВоробей", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дизайн".
        /// </summary>
        public static string Дизайн {
            get {
                return ResourceManager.GetString("Дизайн", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дизайнер документа".
        /// </summary>
        public static string ДизайнерДокумента {
            get {
                return ResourceManager.GetString("ДизайнерДокумента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Диспетчер печати".
        /// </summary>
        public static string ДиспетчерПечати {
            get {
                return ResourceManager.GetString("ДиспетчерПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дистанционная помощь".
        /// </summary>
        public static string ДистанционнаяПомощь {
            get {
                return ResourceManager.GetString("ДистанционнаяПомощь", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Длина алко кода должна быть символов".
        /// </summary>
        public static string ДлинаАлкоКодаДолжнаБытьСимволов {
            get {
                return ResourceManager.GetString("ДлинаАлкоКодаДолжнаБытьСимволов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Длина ФСРАРИД импортёра должна быть символов".
        /// </summary>
        public static string ДлинаФСРАРИДИмпортёраДолжнаБытьСимволов {
            get {
                return ResourceManager.GetString("ДлинаФСРАРИДИмпортёраДолжнаБытьСимволов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Длина ФСРАРИД производителя должна быть символов".
        /// </summary>
        public static string ДлинаФСРАРИДПроизводителяДолжнаБытьСимволов {
            get {
                return ResourceManager.GetString("ДлинаФСРАРИДПроизводителяДолжнаБытьСимволов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для вашего пользователя запрещена скидка на весь чек".
        /// </summary>
        public static string ДляВашегоПользователяЗапрещенаСкидкаНаВесьЧек {
            get {
                return ResourceManager.GetString("ДляВашегоПользователяЗапрещенаСкидкаНаВесьЧек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для вашего пользователя запрещено менять продажную цену в операции".
        /// </summary>
        public static string ДляВашегоПользователяЗапрещеноМенятьПродажнуюЦенуВОперации {
            get {
                return ResourceManager.GetString("ДляВашегоПользователяЗапрещеноМенятьПродажнуюЦенуВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для выбранного товара можно выбрать его характеристики данные по выбранной характеристике можно использовать в шаблоне этикетки".
        /// </summary>
        public static string ДляВыбранногоТовараМожноВыбратьЕгоХарактеристикиДанныеПоВыбраннойХарактеристикеМожноИспользоватьВШаблонеЭтикетки {
            get {
                return ResourceManager.GetString("ДляВыбранногоТовараМожноВыбратьЕгоХарактеристикиДанныеПоВыбраннойХарактеристикеМожноИспользоватьВШаблонеЭтикетки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для данного товара невозможно указать дробное количество".
        /// </summary>
        public static string ДляДанногоТовараНевозможноУказатьДробноеКоличество {
            get {
                return ResourceManager.GetString("ДляДанногоТовараНевозможноУказатьДробноеКоличество", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для данного товара обязательно требуется просканировать акцизный штрихкод или марку".
        /// </summary>
        public static string ДляДанногоТовараОбязательноТребуетсяПросканироватьАкцизныйШтрихкодИлиМарку {
            get {
                return ResourceManager.GetString("ДляДанногоТовараОбязательноТребуетсяПросканироватьАкцизныйШтрихкодИлиМарку", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для данной этикетки нет всех необходимых данных или этикетка содержит ошибки печать не возможна вы можете отредактировать этикету через дизайнер".
        /// </summary>
        public static string ДляДаннойЭтикеткиНетВсехНеобходимыхДанныхИлиЭтикеткаСодержитОшибкиПечатьНеВозможнаВыМожетеОтредактироватьЭтикетуЧерезДизайнер {
            get {
                return ResourceManager.GetString("ДляДаннойЭтикеткиНетВсехНеобходимыхДанныхИлиЭтикеткаСодержитОшибкиПечатьНеВозможнаВыМожетеОтредактироватьЭтикетуЧерезДизайнер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для заказа выдан пречек изменение заказа запрещено".
        /// </summary>
        public static string ДляЗаказаВыданПречекИзменениеЗаказаЗапрещено {
            get {
                return ResourceManager.GetString("ДляЗаказаВыданПречекИзменениеЗаказаЗапрещено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для записи настроек может потребоваться запуск программы или драйвера штриха от имени администратора драйвер использует запись настроек логических устройств в реестр".
        /// </summary>
        public static string ДляЗаписиНастроекМожетПотребоватьсяЗапускПрограммыИлиДрайвераШтрихаОтИмениАдминистратораДрайверИспользуетЗаписьНастроекЛогическихУстройствВРеестр {
            get {
                return ResourceManager.GetString("ДляЗаписиНастроекМожетПотребоватьсяЗапускПрограммыИлиДрайвераШтрихаОтИмениАдминистратораДрайверИспользуетЗаписьНастроекЛогическихУстройствВРеестр", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для маркируемой продукции не возможно ручное изменение количества".
        /// </summary>
        public static string ДляМаркируемойПродукцииНеВозможноРучноеИзменениеКоличества {
            get {
                return ResourceManager.GetString("ДляМаркируемойПродукцииНеВозможноРучноеИзменениеКоличества", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для партнёра по умолчанию не возможно начисление бонусов".
        /// </summary>
        public static string ДляПартнёраПоУмолчаниюНеВозможноНачислениеБонусов {
            get {
                return ResourceManager.GetString("ДляПартнёраПоУмолчаниюНеВозможноНачислениеБонусов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для печати".
        /// </summary>
        public static string ДляПечати {
            get {
                return ResourceManager.GetString("ДляПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для получения баланса для Olegon требуется указать API ключ".
        /// </summary>
        public static string ДляПолученияБалансаДляOlegonТребуетсяУказатьAPIКлюч {
            get {
                return ResourceManager.GetString("ДляПолученияБалансаДляOlegonТребуетсяУказатьAPIКлюч", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для применения настроек приложение будет перезапущено если приложение не перезапустилось само выполните запуск самостоятельно".
        /// </summary>
        public static string ДляПримененияНастроекПриложениеБудетПерезапущеноЕслиПриложениеНеПерезапустилосьСамоВыполнитеЗапускСамостоятельно {
            get {
                return ResourceManager.GetString("ДляПримененияНастроекПриложениеБудетПерезапущеноЕслиПриложениеНеПерезапустилосьСамоВыполнитеЗапускСамостоятельно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Для применения стиля колонки требуется перезапуска фронт части".
        /// </summary>
        public static string ДляПримененияСтиляКолонкиТребуетсяПерезапускаФронтЧасти {
            get {
                return ResourceManager.GetString("ДляПримененияСтиляКолонкиТребуетсяПерезапускаФронтЧасти", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дней".
        /// </summary>
        public static string Дней {
            get {
                return ResourceManager.GetString("Дней", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавить".
        /// </summary>
        public static string Добавить {
            get {
                return ResourceManager.GetString("Добавить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавить товары".
        /// </summary>
        public static string ДобавитьТовары {
            get {
                return ResourceManager.GetString("ДобавитьТовары", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавить характеристику".
        /// </summary>
        public static string ДобавитьХарактеристику {
            get {
                return ResourceManager.GetString("ДобавитьХарактеристику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавление".
        /// </summary>
        public static string Добавление {
            get {
                return ResourceManager.GetString("Добавление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавление столов".
        /// </summary>
        public static string ДобавлениеСтолов {
            get {
                return ResourceManager.GetString("ДобавлениеСтолов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавлено товаров в операцию при заполнении по минимальному количеству".
        /// </summary>
        public static string ДобавленоТоваровВОперациюПриЗаполненииПоМинимальномуКоличеству {
            get {
                return ResourceManager.GetString("ДобавленоТоваровВОперациюПриЗаполненииПоМинимальномуКоличеству", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Добавлены товары в операцию из кэша".
        /// </summary>
        public static string ДобавленыТоварыВОперациюИзКэша {
            get {
                return ResourceManager.GetString("ДобавленыТоварыВОперациюИзКэша", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Договора".
        /// </summary>
        public static string Договора {
            get {
                return ResourceManager.GetString("Договора", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Дождитесь пожалуйста запуска приложения удаленного доступа и после предоставьте данные необходимые для подключения например ID и пароль".
        /// </summary>
        public static string ДождитесьПожалуйстаЗапускаПриложенияУдаленногоДоступаИПослеПредоставьтеДанныеНеобходимыеДляПодключенияНапримерIDИПароль {
            get {
                return ResourceManager.GetString("ДождитесьПожалуйстаЗапускаПриложенияУдаленногоДоступаИПослеПредоставьтеДанныеНеобходимыеДляПодключенияНапримерIDИПароль", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Документ для объекта открыт для редакции или просмотра".
        /// </summary>
        public static string ДокументДляОбъектаОткрытДляРедакцииИлиПросмотра {
            get {
                return ResourceManager.GetString("ДокументДляОбъектаОткрытДляРедакцииИлиПросмотра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Документ для объекта сохранен без проведения черновик".
        /// </summary>
        public static string ДокументДляОбъектаСохраненБезПроведенияЧерновик {
            get {
                return ResourceManager.GetString("ДокументДляОбъектаСохраненБезПроведенияЧерновик", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Документов".
        /// </summary>
        public static string Документов {
            get {
                return ResourceManager.GetString("Документов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Должна быть хотя бы одна видимая колонка продолжение невозможно".
        /// </summary>
        public static string ДолжнаБытьХотяБыОднаВидимаяКолонкаПродолжениеНевозможно {
            get {
                return ResourceManager.GetString("ДолжнаБытьХотяБыОднаВидимаяКолонкаПродолжениеНевозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доставка до".
        /// </summary>
        public static string ДоставкаДо {
            get {
                return ResourceManager.GetString("ДоставкаДо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доставка от".
        /// </summary>
        public static string ДоставкаОт {
            get {
                return ResourceManager.GetString("ДоставкаОт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доставка от до".
        /// </summary>
        public static string ДоставкаОтДо {
            get {
                return ResourceManager.GetString("ДоставкаОтДо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доступен".
        /// </summary>
        public static string Доступен {
            get {
                return ResourceManager.GetString("Доступен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доступно".
        /// </summary>
        public static string Доступно {
            get {
                return ResourceManager.GetString("Доступно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Доступные камеры не обнаружены".
        /// </summary>
        public static string ДоступныеКамерыНеОбнаружены {
            get {
                return ResourceManager.GetString("ДоступныеКамерыНеОбнаружены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Другое".
        /// </summary>
        public static string Другое {
            get {
                return ResourceManager.GetString("Другое", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ЕГАИС перемещение на объект".
        /// </summary>
        public static string ЕГАИСПеремещениеНаОбъект {
            get {
                return ResourceManager.GetString("ЕГАИСПеремещениеНаОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ЕГАИС перемещение с объекта".
        /// </summary>
        public static string ЕГАИСПеремещениеСОбъекта {
            get {
                return ResourceManager.GetString("ЕГАИСПеремещениеСОбъекта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ед изм".
        /// </summary>
        public static string ЕдИзм {
            get {
                return ResourceManager.GetString("ЕдИзм", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Единица измерения удалена".
        /// </summary>
        public static string ЕдиницаИзмеренияУдалена {
            get {
                return ResourceManager.GetString("ЕдиницаИзмеренияУдалена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Если данные заполнены программа не будет получать информацию из карточки пользователя для передачи ВФРА будет использовать введенные данные".
        /// </summary>
        public static string ЕслиДанныеЗаполненыПрограммаНеБудетПолучатьИнформациюИзКарточкиПользователяДляПередачиВФРАБудетИспользоватьВведенныеДанные {
            get {
                return ResourceManager.GetString("ЕслиДанныеЗаполненыПрограммаНеБудетПолучатьИнформациюИзКарточкиПользователяДляПередачиВФРАБудетИспользоватьВведенныеДанные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Если опция отмечена и партнёр не найден будет открыт диалог выбора действия".
        /// </summary>
        public static string ЕслиОпцияОтмеченаИПартнёрНеНайденБудетОткрытДиалогВыбораДействия {
            get {
                return ResourceManager.GetString("ЕслиОпцияОтмеченаИПартнёрНеНайденБудетОткрытДиалогВыбораДействия", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Если передумаете операцию можно создать из менеджера документов или из отчёта".
        /// </summary>
        public static string ЕслиПередумаетеОперациюМожноСоздатьИзМенеджераДокументовИлиИзОтчёта {
            get {
                return ResourceManager.GetString("ЕслиПередумаетеОперациюМожноСоздатьИзМенеджераДокументовИлиИзОтчёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Есть отложенные чеки желаете продолжить".
        /// </summary>
        public static string ЕстьОтложенныеЧекиЖелаетеПродолжить {
            get {
                return ResourceManager.GetString("ЕстьОтложенныеЧекиЖелаетеПродолжить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Есть разница между количеством по базе и посчитанным количеством".
        /// </summary>
        public static string ЕстьРазницаМеждуКоличествомПоБазеИПосчитаннымКоличеством {
            get {
                return ResourceManager.GetString("ЕстьРазницаМеждуКоличествомПоБазеИПосчитаннымКоличеством", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Желаете всё равно добавить товар в чек".
        /// </summary>
        public static string ЖелаетеВсёРавноДобавитьТоварВЧек {
            get {
                return ResourceManager.GetString("ЖелаетеВсёРавноДобавитьТоварВЧек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Журнал".
        /// </summary>
        public static string Журнал {
            get {
                return ResourceManager.GetString("Журнал", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Журнал событий".
        /// </summary>
        public static string ЖурналСобытий {
            get {
                return ResourceManager.GetString("ЖурналСобытий", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Завершено скачивание файла".
        /// </summary>
        public static string ЗавершеноСкачиваниеФайла {
            get {
                return ResourceManager.GetString("ЗавершеноСкачиваниеФайла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Завершены".
        /// </summary>
        public static string Завершены {
            get {
                return ResourceManager.GetString("Завершены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Завершён".
        /// </summary>
        public static string Завершён {
            get {
                return ResourceManager.GetString("Завершён", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Завершённые заказы".
        /// </summary>
        public static string ЗавершённыеЗаказы {
            get {
                return ResourceManager.GetString("ЗавершённыеЗаказы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загружены товары из отложенного чека".
        /// </summary>
        public static string ЗагруженыТоварыИзОтложенногоЧека {
            get {
                return ResourceManager.GetString("ЗагруженыТоварыИзОтложенногоЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузить".
        /// </summary>
        public static string Загрузить {
            get {
                return ResourceManager.GetString("Загрузить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузить все весы".
        /// </summary>
        public static string ЗагрузитьВсеВесы {
            get {
                return ResourceManager.GetString("ЗагрузитьВсеВесы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузка весов подготовка товаров".
        /// </summary>
        public static string ЗагрузкаВесовПодготовкаТоваров {
            get {
                return ResourceManager.GetString("ЗагрузкаВесовПодготовкаТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузка завершена".
        /// </summary>
        public static string ЗагрузкаЗавершена {
            get {
                return ResourceManager.GetString("ЗагрузкаЗавершена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузка модуля не возможна проверьте настройки ЭДО".
        /// </summary>
        public static string ЗагрузкаМодуляНеВозможнаПроверьтеНастройкиЭДО {
            get {
                return ResourceManager.GetString("ЗагрузкаМодуляНеВозможнаПроверьтеНастройкиЭДО", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Загрузка настроек пользователя".
        /// </summary>
        public static string ЗагрузкаНастроекПользователя {
            get {
                return ResourceManager.GetString("ЗагрузкаНастроекПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Задолженность перед партнёром".
        /// </summary>
        public static string ЗадолженностьПередПартнёром {
            get {
                return ResourceManager.GetString("ЗадолженностьПередПартнёром", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Задолженность перед поставщиком".
        /// </summary>
        public static string ЗадолженностьПередПоставщиком {
            get {
                return ResourceManager.GetString("ЗадолженностьПередПоставщиком", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказ".
        /// </summary>
        public static string Заказ {
            get {
                return ResourceManager.GetString("Заказ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказ адрес".
        /// </summary>
        public static string ЗаказАдрес {
            get {
                return ResourceManager.GetString("ЗаказАдрес", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказ закрыт и оплачен".
        /// </summary>
        public static string ЗаказЗакрытИОплачен {
            get {
                return ResourceManager.GetString("ЗаказЗакрытИОплачен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказ находится в статусе и не может быть изменён".
        /// </summary>
        public static string ЗаказНаходитсяВСтатусеИНеМожетБытьИзменён {
            get {
                return ResourceManager.GetString("ЗаказНаходитсяВСтатусеИНеМожетБытьИзменён", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказ уже оплачен не возможно при текущем состоянии заказа".
        /// </summary>
        public static string ЗаказУжеОплаченНеВозможноПриТекущемСостоянииЗаказа {
            get {
                return ResourceManager.GetString("ЗаказУжеОплаченНеВозможноПриТекущемСостоянииЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказы".
        /// </summary>
        public static string Заказы {
            get {
                return ResourceManager.GetString("Заказы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказы в ресторане".
        /// </summary>
        public static string ЗаказыВРесторане {
            get {
                return ResourceManager.GetString("ЗаказыВРесторане", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заказы на доставке".
        /// </summary>
        public static string ЗаказыНаДоставке {
            get {
                return ResourceManager.GetString("ЗаказыНаДоставке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Закрыта панель управления".
        /// </summary>
        public static string ЗакрытаПанельУправления {
            get {
                return ResourceManager.GetString("ЗакрытаПанельУправления", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Закрытие модуля печати ценников и этикеток".
        /// </summary>
        public static string ЗакрытиеМодуляПечатиЦенниковИЭтикеток {
            get {
                return ResourceManager.GetString("ЗакрытиеМодуляПечатиЦенниковИЭтикеток", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Закрытие периода".
        /// </summary>
        public static string ЗакрытиеПериода {
            get {
                return ResourceManager.GetString("ЗакрытиеПериода", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Закрыть".
        /// </summary>
        public static string Закрыть {
            get {
                return ResourceManager.GetString("Закрыть", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Закрыть все кроме этой".
        /// </summary>
        public static string ЗакрытьВсеКромеЭтой {
            get {
                return ResourceManager.GetString("ЗакрытьВсеКромеЭтой", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Зала".
        /// </summary>
        public static string Зала {
            get {
                return ResourceManager.GetString("Зала", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Замена".
        /// </summary>
        public static string Замена {
            get {
                return ResourceManager.GetString("Замена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заменён товар с Op на в операции".
        /// </summary>
        public static string ЗаменёнТоварСOpНаВОперации {
            get {
                return ResourceManager.GetString("ЗаменёнТоварСOpНаВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заняты".
        /// </summary>
        public static string Заняты {
            get {
                return ResourceManager.GetString("Заняты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Занятые столы".
        /// </summary>
        public static string ЗанятыеСтолы {
            get {
                return ResourceManager.GetString("ЗанятыеСтолы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заполните первоначальные данные ниже все эти настройки вы сможете сделать позднее из интерфейса программы".
        /// </summary>
        public static string ЗаполнитеПервоначальныеДанныеНижеВсеЭтиНастройкиВыСможетеСделатьПозднееИзИнтерфейсаПрограммы {
            get {
                return ResourceManager.GetString("ЗаполнитеПервоначальныеДанныеНижеВсеЭтиНастройкиВыСможетеСделатьПозднееИзИнтерфейсаПрограммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Заполнить из файла".
        /// </summary>
        public static string ЗаполнитьИзФайла {
            get {
                return ResourceManager.GetString("ЗаполнитьИзФайла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запоминать опцию".
        /// </summary>
        public static string ЗапоминатьОпцию {
            get {
                return ResourceManager.GetString("ЗапоминатьОпцию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещен".
        /// </summary>
        public static string Запрещен {
            get {
                return ResourceManager.GetString("Запрещен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещена".
        /// </summary>
        public static string Запрещена {
            get {
                return ResourceManager.GetString("Запрещена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено".
        /// </summary>
        public static string Запрещено {
            get {
                return ResourceManager.GetString("Запрещено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено изменение количества для сертификата".
        /// </summary>
        public static string ЗапрещеноИзменениеКоличестваДляСертификата {
            get {
                return ResourceManager.GetString("ЗапрещеноИзменениеКоличестваДляСертификата", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено изменение количества для тарифа".
        /// </summary>
        public static string ЗапрещеноИзменениеКоличестваДляТарифа {
            get {
                return ResourceManager.GetString("ЗапрещеноИзменениеКоличестваДляТарифа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено изменение количества для тарифа с названием".
        /// </summary>
        public static string ЗапрещеноИзменениеКоличестваДляТарифаСНазванием {
            get {
                return ResourceManager.GetString("ЗапрещеноИзменениеКоличестваДляТарифаСНазванием", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено проводить операцию C алкогольными товарыми если не настроен УТМ".
        /// </summary>
        public static string ЗапрещеноПроводитьОперациюCАлкогольнымиТоварымиЕслиНеНастроенУТМ {
            get {
                return ResourceManager.GetString("ЗапрещеноПроводитьОперациюCАлкогольнымиТоварымиЕслиНеНастроенУТМ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено проводить операцию C алкогольными товарыми если нет подключенных фискальных регистраторов".
        /// </summary>
        public static string ЗапрещеноПроводитьОперациюCАлкогольнымиТоварымиЕслиНетПодключенныхФискальныхРегистраторов {
            get {
                return ResourceManager.GetString("ЗапрещеноПроводитьОперациюCАлкогольнымиТоварымиЕслиНетПодключенныхФискальныхРегистраторов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено проводить операцию для алкогольных товаров если количество товаров на объекте меньше количества в операции".
        /// </summary>
        public static string ЗапрещеноПроводитьОперациюДляАлкогольныхТоваровЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации {
            get {
                return ResourceManager.GetString("ЗапрещеноПроводитьОперациюДляАлкогольныхТоваровЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено проводить операцию если количество товаров на объекте меньше количества в операции".
        /// </summary>
        public static string ЗапрещеноПроводитьОперациюЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации {
            get {
                return ResourceManager.GetString("ЗапрещеноПроводитьОперациюЕслиКоличествоТоваровНаОбъектеМеньшеКоличестваВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено проводить операцию если цена у товара нулевая".
        /// </summary>
        public static string ЗапрещеноПроводитьОперациюЕслиЦенаУТовараНулевая {
            get {
                return ResourceManager.GetString("ЗапрещеноПроводитьОперациюЕслиЦенаУТовараНулевая", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено удаление тарифа из чека".
        /// </summary>
        public static string ЗапрещеноУдалениеТарифаИзЧека {
            get {
                return ResourceManager.GetString("ЗапрещеноУдалениеТарифаИзЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещено устанавливать скидку или менять цену для данной группы товаров".
        /// </summary>
        public static string ЗапрещеноУстанавливатьСкидкуИлиМенятьЦенуДляДаннойГруппыТоваров {
            get {
                return ResourceManager.GetString("ЗапрещеноУстанавливатьСкидкуИлиМенятьЦенуДляДаннойГруппыТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещены операции".
        /// </summary>
        public static string ЗапрещеныОперации {
            get {
                return ResourceManager.GetString("ЗапрещеныОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещён выход из программы для вашего пользователя".
        /// </summary>
        public static string ЗапрещёнВыходИзПрограммыДляВашегоПользователя {
            get {
                return ResourceManager.GetString("ЗапрещёнВыходИзПрограммыДляВашегоПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрещён выход из программы для вашего пользователя в режиме фронта".
        /// </summary>
        public static string ЗапрещёнВыходИзПрограммыДляВашегоПользователяВРежимеФронта {
            get {
                return ResourceManager.GetString("ЗапрещёнВыходИзПрограммыДляВашегоПользователяВРежимеФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запрос веса с кнопками".
        /// </summary>
        public static string ЗапросВесаСКнопками {
            get {
                return ResourceManager.GetString("ЗапросВесаСКнопками", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запуск процедуры передачи данных в фискальный регистратор терминал".
        /// </summary>
        public static string ЗапускПроцедурыПередачиДанныхВФискальныйРегистраторТерминал {
            get {
                return ResourceManager.GetString("ЗапускПроцедурыПередачиДанныхВФискальныйРегистраторТерминал", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запущен модуль".
        /// </summary>
        public static string ЗапущенМодуль {
            get {
                return ResourceManager.GetString("ЗапущенМодуль", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Запущена игра для".
        /// </summary>
        public static string ЗапущенаИграДля {
            get {
                return ResourceManager.GetString("ЗапущенаИграДля", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Зарплата в конверте".
        /// </summary>
        public static string ЗарплатаВКонверте {
            get {
                return ResourceManager.GetString("ЗарплатаВКонверте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Значение".
        /// </summary>
        public static string Значение {
            get {
                return ResourceManager.GetString("Значение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Значение данного поля скрыто".
        /// </summary>
        public static string ЗначениеДанногоПоляСкрыто {
            get {
                return ResourceManager.GetString("ЗначениеДанногоПоляСкрыто", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ИНН".
        /// </summary>
        public static string ИНН {
            get {
                return ResourceManager.GetString("ИНН", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ИНН кассира".
        /// </summary>
        public static string ИННКассира {
            get {
                return ResourceManager.GetString("ИННКассира", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Игра".
        /// </summary>
        public static string Игра {
            get {
                return ResourceManager.GetString("Игра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Игра время игры".
        /// </summary>
        public static string ИграВремяИгры {
            get {
                return ResourceManager.GetString("ИграВремяИгры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Из групп".
        /// </summary>
        public static string ИзГрупп {
            get {
                return ResourceManager.GetString("ИзГрупп", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Избранное".
        /// </summary>
        public static string Избранное {
            get {
                return ResourceManager.GetString("Избранное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Избранное с вопросом".
        /// </summary>
        public static string ИзбранноеСВопросом {
            get {
                return ResourceManager.GetString("ИзбранноеСВопросом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Избранные".
        /// </summary>
        public static string Избранные {
            get {
                return ResourceManager.GetString("Избранные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Избранные товары".
        /// </summary>
        public static string ИзбранныеТовары {
            get {
                return ResourceManager.GetString("ИзбранныеТовары", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменена валюта операции на".
        /// </summary>
        public static string ИзмененаВалютаОперацииНа {
            get {
                return ResourceManager.GetString("ИзмененаВалютаОперацииНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменена дата документа на {0}".
        /// </summary>
        public static string ИзмененаДатаДокументаНа0 {
            get {
                return ResourceManager.GetString("ИзмененаДатаДокументаНа0", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменена скидка на на позицию".
        /// </summary>
        public static string ИзмененаСкидкаНаНаПозицию {
            get {
                return ResourceManager.GetString("ИзмененаСкидкаНаНаПозицию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменена ценовая группа на для операции".
        /// </summary>
        public static string ИзмененаЦеноваяГруппаНаДляОперации {
            get {
                return ResourceManager.GetString("ИзмененаЦеноваяГруппаНаДляОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение заказа запрещено состояния заказа".
        /// </summary>
        public static string ИзменениеЗаказаЗапрещеноСостоянияЗаказа {
            get {
                return ResourceManager.GetString("ИзменениеЗаказаЗапрещеноСостоянияЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение объекта".
        /// </summary>
        public static string ИзменениеОбъекта {
            get {
                return ResourceManager.GetString("ИзменениеОбъекта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение организации".
        /// </summary>
        public static string ИзменениеОрганизации {
            get {
                return ResourceManager.GetString("ИзменениеОрганизации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение партнёра".
        /// </summary>
        public static string ИзменениеПартнёра {
            get {
                return ResourceManager.GetString("ИзменениеПартнёра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение пользователя".
        /// </summary>
        public static string ИзменениеПользователя {
            get {
                return ResourceManager.GetString("ИзменениеПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение процента скидки".
        /// </summary>
        public static string ИзменениеПроцентаСкидки {
            get {
                return ResourceManager.GetString("ИзменениеПроцентаСкидки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение цен".
        /// </summary>
        public static string ИзменениеЦен {
            get {
                return ResourceManager.GetString("ИзменениеЦен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение цен при сохранении операции".
        /// </summary>
        public static string ИзменениеЦенПриСохраненииОперации {
            get {
                return ResourceManager.GetString("ИзменениеЦенПриСохраненииОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение цены на процент скидки от суммы".
        /// </summary>
        public static string ИзменениеЦеныНаПроцентСкидкиОтСуммы {
            get {
                return ResourceManager.GetString("ИзменениеЦеныНаПроцентСкидкиОтСуммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменение цены товара".
        /// </summary>
        public static string ИзменениеЦеныТовара {
            get {
                return ResourceManager.GetString("ИзменениеЦеныТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменено правило лояльности".
        /// </summary>
        public static string ИзмененоПравилоЛояльности {
            get {
                return ResourceManager.GetString("ИзмененоПравилоЛояльности", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменено состояние правила лояльности ID на".
        /// </summary>
        public static string ИзмененоСостояниеПравилаЛояльностиIDНа {
            get {
                return ResourceManager.GetString("ИзмененоСостояниеПравилаЛояльностиIDНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменено состояния на для марки".
        /// </summary>
        public static string ИзмененоСостоянияНаДляМарки {
            get {
                return ResourceManager.GetString("ИзмененоСостоянияНаДляМарки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменены данные алкокода данные до изменения".
        /// </summary>
        public static string ИзмененыДанныеАлкокодаДанныеДоИзменения {
            get {
                return ResourceManager.GetString("ИзмененыДанныеАлкокодаДанныеДоИзменения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменилась приходная цена с на".
        /// </summary>
        public static string ИзмениласьПриходнаяЦенаСНа {
            get {
                return ResourceManager.GetString("ИзмениласьПриходнаяЦенаСНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменить".
        /// </summary>
        public static string Изменить {
            get {
                return ResourceManager.GetString("Изменить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменить заказ".
        /// </summary>
        public static string ИзменитьЗаказ {
            get {
                return ResourceManager.GetString("ИзменитьЗаказ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменить клиента у выбранного заказа".
        /// </summary>
        public static string ИзменитьКлиентаУВыбранногоЗаказа {
            get {
                return ResourceManager.GetString("ИзменитьКлиентаУВыбранногоЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменить предоплату".
        /// </summary>
        public static string ИзменитьПредоплату {
            get {
                return ResourceManager.GetString("ИзменитьПредоплату", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменить состояние заказа".
        /// </summary>
        public static string ИзменитьСостояниеЗаказа {
            get {
                return ResourceManager.GetString("ИзменитьСостояниеЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменять цены при сохранении".
        /// </summary>
        public static string ИзменятьЦеныПриСохранении {
            get {
                return ResourceManager.GetString("ИзменятьЦеныПриСохранении", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изменён партнёр с на в заказе".
        /// </summary>
        public static string ИзменёнПартнёрСНаВЗаказе {
            get {
                return ResourceManager.GetString("ИзменёнПартнёрСНаВЗаказе", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изображение".
        /// </summary>
        public static string Изображение {
            get {
                return ResourceManager.GetString("Изображение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изображение и текст".
        /// </summary>
        public static string ИзображениеИТекст {
            get {
                return ResourceManager.GetString("ИзображениеИТекст", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Изображения".
        /// </summary>
        public static string Изображения {
            get {
                return ResourceManager.GetString("Изображения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имеется разница в дате времени между кассой и компьютером".
        /// </summary>
        public static string ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютером {
            get {
                return ResourceManager.GetString("ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютером", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имеется разница в дате времени между кассой и компьютером не удалось выполнить автоматическое выравнивание".
        /// </summary>
        public static string ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютеромНеУдалосьВыполнитьАвтоматическоеВыравнивание {
            get {
                return ResourceManager.GetString("ИмеетсяРазницаВДатеВремениМеждуКассойИКомпьютеромНеУдалосьВыполнитьАвтоматическоеВыравнивание", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Импорт из".
        /// </summary>
        public static string ИмпортИз {
            get {
                return ResourceManager.GetString("ИмпортИз", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имя".
        /// </summary>
        public static string Имя {
            get {
                return ResourceManager.GetString("Имя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имя устройства".
        /// </summary>
        public static string ИмяУстройства {
            get {
                return ResourceManager.GetString("ИмяУстройства", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имя хар ка кол во цена".
        /// </summary>
        public static string ИмяХарКаКолВоЦена {
            get {
                return ResourceManager.GetString("ИмяХарКаКолВоЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Имя шаблона чека обязательно для указания".
        /// </summary>
        public static string ИмяШаблонаЧекаОбязательноДляУказания {
            get {
                return ResourceManager.GetString("ИмяШаблонаЧекаОбязательноДляУказания", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ингредиенты".
        /// </summary>
        public static string Ингредиенты {
            get {
                return ResourceManager.GetString("Ингредиенты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Инфопанель развернуть".
        /// </summary>
        public static string ИнфопанельРазвернуть {
            get {
                return ResourceManager.GetString("ИнфопанельРазвернуть", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Информация".
        /// </summary>
        public static string Информация {
            get {
                return ResourceManager.GetString("Информация", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Информация о заказе в ресторане".
        /// </summary>
        public static string ИнформацияОЗаказеВРесторане {
            get {
                return ResourceManager.GetString("ИнформацияОЗаказеВРесторане", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Использовать Local DB".
        /// </summary>
        public static string ИспользоватьLocalDB {
            get {
                return ResourceManager.GetString("ИспользоватьLocalDB", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Использовать только для нефискальной печати".
        /// </summary>
        public static string ИспользоватьТолькоДляНефискальнойПечати {
            get {
                return ResourceManager.GetString("ИспользоватьТолькоДляНефискальнойПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Используется при передаче ВУТМ для ЕГАИС".
        /// </summary>
        public static string ИспользуетсяПриПередачеВУТМДляЕГАИС {
            get {
                return ResourceManager.GetString("ИспользуетсяПриПередачеВУТМДляЕГАИС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Используйте отчеты продажи приходы количество товаров для анализа работы".
        /// </summary>
        public static string ИспользуйтеОтчетыПродажиПриходыКоличествоТоваровДляАнализаРаботы {
            get {
                return ResourceManager.GetString("ИспользуйтеОтчетыПродажиПриходыКоличествоТоваровДляАнализаРаботы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Исходный объект и объект для перемещения не могут совпадать".
        /// </summary>
        public static string ИсходныйОбъектИОбъектДляПеремещенияНеМогутСовпадать {
            get {
                return ResourceManager.GetString("ИсходныйОбъектИОбъектДляПеремещенияНеМогутСовпадать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Исходящий ТТН".
        /// </summary>
        public static string ИсходящийТТН {
            get {
                return ResourceManager.GetString("ИсходящийТТН", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Итоги оплаты".
        /// </summary>
        public static string ИтогиОплаты {
            get {
                return ResourceManager.GetString("ИтогиОплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Итого".
        /// </summary>
        public static string Итого {
            get {
                return ResourceManager.GetString("Итого", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Итого значение".
        /// </summary>
        public static string ИтогоЗначение {
            get {
                return ResourceManager.GetString("ИтогоЗначение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "К заказу".
        /// </summary>
        public static string КЗаказу {
            get {
                return ResourceManager.GetString("КЗаказу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "КУ ди р".
        /// </summary>
        public static string КУДиР {
            get {
                return ResourceManager.GetString("КУДиР", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Казахстан".
        /// </summary>
        public static string Казахстан {
            get {
                return ResourceManager.GetString("Казахстан", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Как добавить в".
        /// </summary>
        public static string КакДобавитьВ {
            get {
                return ResourceManager.GetString("КакДобавитьВ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Капитан джек воробей".
        /// </summary>
        public static string КапитанДжекВоробей {
            get {
                return ResourceManager.GetString("КапитанДжекВоробей", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Картой".
        /// </summary>
        public static string Картой {
            get {
                return ResourceManager.GetString("Картой", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Касса самообслуживания".
        /// </summary>
        public static string КассаСамообслуживания {
            get {
                return ResourceManager.GetString("КассаСамообслуживания", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Кассир иван васильевич бунша".
        /// </summary>
        public static string КассирИванВасильевичБунша {
            get {
                return ResourceManager.GetString("КассирИванВасильевичБунша", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Клиент".
        /// </summary>
        public static string Клиент {
            get {
                return ResourceManager.GetString("Клиент", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Клиент не выбран".
        /// </summary>
        public static string КлиентНеВыбран {
            get {
                return ResourceManager.GetString("КлиентНеВыбран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Клиент покупатель".
        /// </summary>
        public static string КлиентПокупатель {
            get {
                return ResourceManager.GetString("КлиентПокупатель", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Клиент с данными не найден открыто окно создание нового клиента".
        /// </summary>
        public static string КлиентСДаннымиНеНайденОткрытоОкноСозданиеНовогоКлиента {
            get {
                return ResourceManager.GetString("КлиентСДаннымиНеНайденОткрытоОкноСозданиеНовогоКлиента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Клиента".
        /// </summary>
        public static string Клиента {
            get {
                return ResourceManager.GetString("Клиента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Кнопки товаров по совпадению".
        /// </summary>
        public static string КнопкиТоваровПоСовпадению {
            get {
                return ResourceManager.GetString("КнопкиТоваровПоСовпадению", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Кодовая страница".
        /// </summary>
        public static string КодоваяСтраница {
            get {
                return ResourceManager.GetString("КодоваяСтраница", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Кол во".
        /// </summary>
        public static string КолВо {
            get {
                return ResourceManager.GetString("КолВо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Кол во после штрихкода".
        /// </summary>
        public static string КолВоПослеШтрихкода {
            get {
                return ResourceManager.GetString("КолВоПослеШтрихкода", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Количеств значение".
        /// </summary>
        public static string КоличествЗначение {
            get {
                return ResourceManager.GetString("КоличествЗначение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Количество доступных посещений для выбранного абонемента равно нулю".
        /// </summary>
        public static string КоличествоДоступныхПосещенийДляВыбранногоАбонементаРавноНулю {
            get {
                return ResourceManager.GetString("КоличествоДоступныхПосещенийДляВыбранногоАбонементаРавноНулю", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Количество созданных наборов меньше чем указанное количество".
        /// </summary>
        public static string КоличествоСозданныхНаборовМеньшеЧемУказанноеКоличество {
            get {
                return ResourceManager.GetString("КоличествоСозданныхНаборовМеньшеЧемУказанноеКоличество", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Количество товара не может быть нулевым".
        /// </summary>
        public static string КоличествоТовараНеМожетБытьНулевым {
            get {
                return ResourceManager.GetString("КоличествоТовараНеМожетБытьНулевым", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Количество товаров на объекте меньше количества в операции".
        /// </summary>
        public static string КоличествоТоваровНаОбъектеМеньшеКоличестваВОперации {
            get {
                return ResourceManager.GetString("КоличествоТоваровНаОбъектеМеньшеКоличестваВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Консультант".
        /// </summary>
        public static string Консультант {
            get {
                return ResourceManager.GetString("Консультант", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Консультант к товару".
        /// </summary>
        public static string КонсультантКТовару {
            get {
                return ResourceManager.GetString("КонсультантКТовару", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Консультант не выбран".
        /// </summary>
        public static string КонсультантНеВыбран {
            get {
                return ResourceManager.GetString("КонсультантНеВыбран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Контроллер".
        /// </summary>
        public static string Контроллер {
            get {
                return ResourceManager.GetString("Контроллер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Корабль".
        /// </summary>
        public static string Корабль {
            get {
                return ResourceManager.GetString("Корабль", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Кран".
        /// </summary>
        public static string Кран {
            get {
                return ResourceManager.GetString("Кран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Краткий отчёт".
        /// </summary>
        public static string КраткийОтчёт {
            get {
                return ResourceManager.GetString("КраткийОтчёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Курс".
        /// </summary>
        public static string Курс {
            get {
                return ResourceManager.GetString("Курс", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Курса валют".
        /// </summary>
        public static string КурсаВалют {
            get {
                return ResourceManager.GetString("КурсаВалют", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Лицензирование".
        /// </summary>
        public static string Лицензирование {
            get {
                return ResourceManager.GetString("Лицензирование", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Логиста".
        /// </summary>
        public static string Логиста {
            get {
                return ResourceManager.GetString("Логиста", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Локальный модуль".
        /// </summary>
        public static string ЛокальныйМодуль {
            get {
                return ResourceManager.GetString("ЛокальныйМодуль", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Лояльности".
        /// </summary>
        public static string Лояльности {
            get {
                return ResourceManager.GetString("Лояльности", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Маржа".
        /// </summary>
        public static string Маржа {
            get {
                return ResourceManager.GetString("Маржа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Маржа меньше нуля".
        /// </summary>
        public static string МаржаМеньшеНуля {
            get {
                return ResourceManager.GetString("МаржаМеньшеНуля", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Марки не проверены".
        /// </summary>
        public static string МаркиНеПроверены {
            get {
                return ResourceManager.GetString("МаркиНеПроверены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Маркированные товары не прошли проверку".
        /// </summary>
        public static string МаркированныеТоварыНеПрошлиПроверку {
            get {
                return ResourceManager.GetString("МаркированныеТоварыНеПрошлиПроверку", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Маркированный товар {0} не прошёл проверку в честном знаке".
        /// </summary>
        public static string МаркированныйТовар0НеПрошёлПроверкуВЧестномЗнаке {
            get {
                return ResourceManager.GetString("МаркированныйТовар0НеПрошёлПроверкуВЧестномЗнаке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Массовое".
        /// </summary>
        public static string Массовое {
            get {
                return ResourceManager.GetString("Массовое", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Мастер настройки базы данных".
        /// </summary>
        public static string МастерНастройкиБазыДанных {
            get {
                return ResourceManager.GetString("МастерНастройкиБазыДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Менеджер".
        /// </summary>
        public static string Менеджер {
            get {
                return ResourceManager.GetString("Менеджер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Менеджер документов".
        /// </summary>
        public static string МенеджерДокументов {
            get {
                return ResourceManager.GetString("МенеджерДокументов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Менеджер отчётов".
        /// </summary>
        public static string МенеджерОтчётов {
            get {
                return ResourceManager.GetString("МенеджерОтчётов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Менеджер сервисов".
        /// </summary>
        public static string МенеджерСервисов {
            get {
                return ResourceManager.GetString("МенеджерСервисов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Меньше минимального количества".
        /// </summary>
        public static string МеньшеМинимальногоКоличества {
            get {
                return ResourceManager.GetString("МеньшеМинимальногоКоличества", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Мин кол во".
        /// </summary>
        public static string МинКолВо {
            get {
                return ResourceManager.GetString("МинКолВо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Мин сокращение".
        /// </summary>
        public static string МинСокращение {
            get {
                return ResourceManager.GetString("МинСокращение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Минимальный".
        /// </summary>
        public static string Минимальный {
            get {
                return ResourceManager.GetString("Минимальный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Минимальный без доп кнопок".
        /// </summary>
        public static string МинимальныйБезДопКнопок {
            get {
                return ResourceManager.GetString("МинимальныйБезДопКнопок", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Минимальный буквы".
        /// </summary>
        public static string МинимальныйБуквы {
            get {
                return ResourceManager.GetString("МинимальныйБуквы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Модификатор".
        /// </summary>
        public static string Модификатор {
            get {
                return ResourceManager.GetString("Модификатор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Модули".
        /// </summary>
        public static string Модули {
            get {
                return ResourceManager.GetString("Модули", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Модуль ЕГАИС".
        /// </summary>
        public static string МодульЕГАИС {
            get {
                return ResourceManager.GetString("МодульЕГАИС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Монитор".
        /// </summary>
        public static string Монитор {
            get {
                return ResourceManager.GetString("Монитор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Монитор повара".
        /// </summary>
        public static string МониторПовара {
            get {
                return ResourceManager.GetString("МониторПовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Монитор с указанным индексом не найден или не доступен".
        /// </summary>
        public static string МониторСУказаннымИндексомНеНайденИлиНеДоступен {
            get {
                return ResourceManager.GetString("МониторСУказаннымИндексомНеНайденИлиНеДоступен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Мы в Telegram новости".
        /// </summary>
        public static string МыВTelegramНовости {
            get {
                return ResourceManager.GetString("МыВTelegramНовости", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "НДС".
        /// </summary>
        public static string НДС {
            get {
                return ResourceManager.GetString("НДС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "НДС значение".
        /// </summary>
        public static string НДСЗначение {
            get {
                return ResourceManager.GetString("НДСЗначение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "На доставке".
        /// </summary>
        public static string НаДоставке {
            get {
                return ResourceManager.GetString("НаДоставке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "На игре".
        /// </summary>
        public static string НаИгре {
            get {
                return ResourceManager.GetString("НаИгре", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "На основании текущего документа можно будет создать другую операцию тип операции можно будет выбрать".
        /// </summary>
        public static string НаОснованииТекущегоДокументаМожноБудетСоздатьДругуюОперациюТипОперацииМожноБудетВыбрать {
            get {
                return ResourceManager.GetString("НаОснованииТекущегоДокументаМожноБудетСоздатьДругуюОперациюТипОперацииМожноБудетВыбрать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "На печать будут отправлены все товары из справочника кроме скрытых N внимание данная операция может быть долгой".
        /// </summary>
        public static string НаПечатьБудутОтправленыВсеТоварыИзСправочникаКромеСкрытыхNВниманиеДаннаяОперацияМожетБытьДолгой {
            get {
                return ResourceManager.GetString("НаПечатьБудутОтправленыВсеТоварыИзСправочникаКромеСкрытыхNВниманиеДаннаяОперацияМожетБытьДолгой", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "На печать будут отправлены товары которые участвовали в указанных операциях".
        /// </summary>
        public static string НаПечатьБудутОтправленыТоварыКоторыеУчаствовалиВУказанныхОперациях {
            get {
                return ResourceManager.GetString("НаПечатьБудутОтправленыТоварыКоторыеУчаствовалиВУказанныхОперациях", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нажата кнопка кухонный чек".
        /// </summary>
        public static string НажатаКнопкаКухонныйЧек {
            get {
                return ResourceManager.GetString("НажатаКнопкаКухонныйЧек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нажата кнопка фиксация чека".
        /// </summary>
        public static string НажатаКнопкаФиксацияЧека {
            get {
                return ResourceManager.GetString("НажатаКнопкаФиксацияЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Назад".
        /// </summary>
        public static string Назад {
            get {
                return ResourceManager.GetString("Назад", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Назад к списку заказов".
        /// </summary>
        public static string НазадКСпискуЗаказов {
            get {
                return ResourceManager.GetString("НазадКСпискуЗаказов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Название товара в операции изменено на".
        /// </summary>
        public static string НазваниеТовараВОперацииИзмененоНа {
            get {
                return ResourceManager.GetString("НазваниеТовараВОперацииИзмененоНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Наименование товара".
        /// </summary>
        public static string НаименованиеТовара {
            get {
                return ResourceManager.GetString("НаименованиеТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Найденный товар не является рецептом и не может участвовать в производстве".
        /// </summary>
        public static string НайденныйТоварНеЯвляетсяРецептомИНеМожетУчаствоватьВПроизводстве {
            get {
                return ResourceManager.GetString("НайденныйТоварНеЯвляетсяРецептомИНеМожетУчаствоватьВПроизводстве", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Найденный товар тип не может участвовать в приходе переучёте производстве или перемещении".
        /// </summary>
        public static string НайденныйТоварТипНеМожетУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении {
            get {
                return ResourceManager.GetString("НайденныйТоварТипНеМожетУчаствоватьВПриходеПереучётеПроизводствеИлиПеремещении", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Наличными".
        /// </summary>
        public static string Наличными {
            get {
                return ResourceManager.GetString("Наличными", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настроить".
        /// </summary>
        public static string Настроить {
            get {
                return ResourceManager.GetString("Настроить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройка интерфейса фронта сохранена в базе данных".
        /// </summary>
        public static string НастройкаИнтерфейсаФронтаСохраненаВБазеДанных {
            get {
                return ResourceManager.GetString("НастройкаИнтерфейсаФронтаСохраненаВБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройка подключения к существующему MSSQL Server и базе данных".
        /// </summary>
        public static string НастройкаПодключенияКСуществующемуMSSQLServerИБазеДанных {
            get {
                return ResourceManager.GetString("НастройкаПодключенияКСуществующемуMSSQLServerИБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройки".
        /// </summary>
        public static string Настройки {
            get {
                return ResourceManager.GetString("Настройки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройки закрыты без сохранения".
        /// </summary>
        public static string НастройкиЗакрытыБезСохранения {
            get {
                return ResourceManager.GetString("НастройкиЗакрытыБезСохранения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройки интерфейса пользователя применены к текущему пользователю".
        /// </summary>
        public static string НастройкиИнтерфейсаПользователяПримененыКТекущемуПользователю {
            get {
                return ResourceManager.GetString("НастройкиИнтерфейсаПользователяПримененыКТекущемуПользователю", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройки интерфейса пользователя применены ко всем пользователям".
        /// </summary>
        public static string НастройкиИнтерфейсаПользователяПримененыКоВсемПользователям {
            get {
                return ResourceManager.GetString("НастройкиИнтерфейсаПользователяПримененыКоВсемПользователям", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Настройки успешно сохранены".
        /// </summary>
        public static string НастройкиУспешноСохранены {
            get {
                return ResourceManager.GetString("НастройкиУспешноСохранены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Наценка с символом".
        /// </summary>
        public static string НаценкаССимволом {
            get {
                return ResourceManager.GetString("НаценкаССимволом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начало игры".
        /// </summary>
        public static string НачалоИгры {
            get {
                return ResourceManager.GetString("НачалоИгры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начальный экран".
        /// </summary>
        public static string НачальныйЭкран {
            get {
                return ResourceManager.GetString("НачальныйЭкран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура загрузки весов".
        /// </summary>
        public static string НачатаПроцедураЗагрузкиВесов {
            get {
                return ResourceManager.GetString("НачатаПроцедураЗагрузкиВесов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура печати краткого отчёта по терминалу на".
        /// </summary>
        public static string НачатаПроцедураПечатиКраткогоОтчётаПоТерминалуНа {
            get {
                return ResourceManager.GetString("НачатаПроцедураПечатиКраткогоОтчётаПоТерминалуНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура печати полного отчёта по терминалу на".
        /// </summary>
        public static string НачатаПроцедураПечатиПолногоОтчётаПоТерминалуНа {
            get {
                return ResourceManager.GetString("НачатаПроцедураПечатиПолногоОтчётаПоТерминалуНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура печати сверки итогов по терминалу на".
        /// </summary>
        public static string НачатаПроцедураПечатиСверкиИтоговПоТерминалуНа {
            get {
                return ResourceManager.GetString("НачатаПроцедураПечатиСверкиИтоговПоТерминалуНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура снятия краткого отчёта по терминалу".
        /// </summary>
        public static string НачатаПроцедураСнятияКраткогоОтчётаПоТерминалу {
            get {
                return ResourceManager.GetString("НачатаПроцедураСнятияКраткогоОтчётаПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура снятия полного отчёта по терминалу".
        /// </summary>
        public static string НачатаПроцедураСнятияПолногоОтчётаПоТерминалу {
            get {
                return ResourceManager.GetString("НачатаПроцедураСнятияПолногоОтчётаПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура снятия сверки итогов по терминалу".
        /// </summary>
        public static string НачатаПроцедураСнятияСверкиИтоговПоТерминалу {
            get {
                return ResourceManager.GetString("НачатаПроцедураСнятияСверкиИтоговПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начата процедура сохранения операции в базу данных".
        /// </summary>
        public static string НачатаПроцедураСохраненияОперацииВБазуДанных {
            get {
                return ResourceManager.GetString("НачатаПроцедураСохраненияОперацииВБазуДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начато скачивание файла".
        /// </summary>
        public static string НачатоСкачиваниеФайла {
            get {
                return ResourceManager.GetString("НачатоСкачиваниеФайла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Начните с создания товаров и услуг назначьте на них продажные цены".
        /// </summary>
        public static string НачнитеССозданияТоваровИУслугНазначьтеНаНихПродажныеЦены {
            get {
                return ResourceManager.GetString("НачнитеССозданияТоваровИУслугНазначьтеНаНихПродажныеЦены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не введено имя базы данных продолжение невозможно".
        /// </summary>
        public static string НеВведеноИмяБазыДанныхПродолжениеНевозможно {
            get {
                return ResourceManager.GetString("НеВведеноИмяБазыДанныхПродолжениеНевозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не возможно использовать второй монитор как дисплей покупателя доступен только {1} монитор".
        /// </summary>
        public static string НеВозможноИспользоватьВторойМониторКакДисплейПокупателяДоступенТолько1Монитор {
            get {
                return ResourceManager.GetString("НеВозможноИспользоватьВторойМониторКакДисплейПокупателяДоступенТолько1Монитор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не возможно при текущем состоянии заказа".
        /// </summary>
        public static string НеВозможноПриТекущемСостоянииЗаказа {
            get {
                return ResourceManager.GetString("НеВозможноПриТекущемСостоянииЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не возможно провести операцию задним числом между планируемой датой операции и текущей датой имеются сформированные переучеты".
        /// </summary>
        public static string НеВозможноПровестиОперациюЗаднимЧисломМеждуПланируемойДатойОперацииИТекущейДатойИмеютсяСформированныеПереучеты {
            get {
                return ResourceManager.GetString("НеВозможноПровестиОперациюЗаднимЧисломМеждуПланируемойДатойОперацииИТекущейДатойИмеютсяСформированныеПереучеты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не возможно сделать внесение нулевой суммы".
        /// </summary>
        public static string НеВозможноСделатьВнесениеНулевойСуммы {
            get {
                return ResourceManager.GetString("НеВозможноСделатьВнесениеНулевойСуммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не все товары из отложенного чека были найдены в базе возможно товары были удалены".
        /// </summary>
        public static string НеВсеТоварыИзОтложенногоЧекаБылиНайденыВБазеВозможноТоварыБылиУдалены {
            get {
                return ResourceManager.GetString("НеВсеТоварыИзОтложенногоЧекаБылиНайденыВБазеВозможноТоварыБылиУдалены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не выбран заказ или в заказе отстуствуют позиции".
        /// </summary>
        public static string НеВыбранЗаказИлиВЗаказеОтстуствуютПозиции {
            get {
                return ResourceManager.GetString("НеВыбранЗаказИлиВЗаказеОтстуствуютПозиции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не выбран объект для перемещения".
        /// </summary>
        public static string НеВыбранОбъектДляПеремещения {
            get {
                return ResourceManager.GetString("НеВыбранОбъектДляПеремещения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не выбран объект для перемещения автосохранение невозможно".
        /// </summary>
        public static string НеВыбранОбъектДляПеремещенияАвтосохранениеНевозможно {
            get {
                return ResourceManager.GetString("НеВыбранОбъектДляПеремещенияАвтосохранениеНевозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не выбран партнёр в операции".
        /// </summary>
        public static string НеВыбранПартнёрВОперации {
            get {
                return ResourceManager.GetString("НеВыбранПартнёрВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не выбрана характеристика товара".
        /// </summary>
        public static string НеВыбранаХарактеристикаТовара {
            get {
                return ResourceManager.GetString("НеВыбранаХарактеристикаТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не достаточно количества товара по партиям доступно в партиях".
        /// </summary>
        public static string НеДостаточноКоличестваТовараПоПартиямДоступноВПартиях {
            get {
                return ResourceManager.GetString("НеДостаточноКоличестваТовараПоПартиямДоступноВПартиях", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не достаточно наличных в кассе для выплаты".
        /// </summary>
        public static string НеДостаточноНаличныхВКассеДляВыплаты {
            get {
                return ResourceManager.GetString("НеДостаточноНаличныхВКассеДляВыплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не достаточно прав для выполнения данной операции".
        /// </summary>
        public static string НеДостаточноПравДляВыполненияДаннойОперации {
            get {
                return ResourceManager.GetString("НеДостаточноПравДляВыполненияДаннойОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не достаточно прав для выполнения данной операции попытка запрос расширения прав доступа".
        /// </summary>
        public static string НеДостаточноПравДляВыполненияДаннойОперацииПопыткаЗапросРасширенияПравДоступа {
            get {
                return ResourceManager.GetString("НеДостаточноПравДляВыполненияДаннойОперацииПопыткаЗапросРасширенияПравДоступа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не достаточно прав для доступа к специальным функциям попытка запрос расширения прав доступа".
        /// </summary>
        public static string НеДостаточноПравДляДоступаКСпециальнымФункциямПопыткаЗапросРасширенияПравДоступа {
            get {
                return ResourceManager.GetString("НеДостаточноПравДляДоступаКСпециальнымФункциямПопыткаЗапросРасширенияПравДоступа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не достаточно прав доступа для выполнения данной операции".
        /// </summary>
        public static string НеДостаточноПравДоступаДляВыполненияДаннойОперации {
            get {
                return ResourceManager.GetString("НеДостаточноПравДоступаДляВыполненияДаннойОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не задана программа удалённого доступа".
        /// </summary>
        public static string НеЗаданаПрограммаУдалённогоДоступа {
            get {
                return ResourceManager.GetString("НеЗаданаПрограммаУдалённогоДоступа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не используется".
        /// </summary>
        public static string НеИспользуется {
            get {
                return ResourceManager.GetString("НеИспользуется", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не определен".
        /// </summary>
        public static string НеОпределен {
            get {
                return ResourceManager.GetString("НеОпределен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не спрашивать".
        /// </summary>
        public static string НеСпрашивать {
            get {
                return ResourceManager.GetString("НеСпрашивать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удается получить информация от веб сервиса".
        /// </summary>
        public static string НеУдаетсяПолучитьИнформацияОтВебСервиса {
            get {
                return ResourceManager.GetString("НеУдаетсяПолучитьИнформацияОтВебСервиса", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удается создать объект компоненты".
        /// </summary>
        public static string НеУдаетсяСоздатьОбъектКомпоненты {
            get {
                return ResourceManager.GetString("НеУдаетсяСоздатьОбъектКомпоненты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось выполнить внесение списание бонусов на сумму".
        /// </summary>
        public static string НеУдалосьВыполнитьВнесениеСписаниеБонусовНаСумму {
            get {
                return ResourceManager.GetString("НеУдалосьВыполнитьВнесениеСписаниеБонусовНаСумму", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось выполнить операцию внесения".
        /// </summary>
        public static string НеУдалосьВыполнитьОперациюВнесения {
            get {
                return ResourceManager.GetString("НеУдалосьВыполнитьОперациюВнесения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось выполнить операцию изъятия проверьте достаточно ли наличных в кассе".
        /// </summary>
        public static string НеУдалосьВыполнитьОперациюИзъятияПроверьтеДостаточноЛиНаличныхВКассе {
            get {
                return ResourceManager.GetString("НеУдалосьВыполнитьОперациюИзъятияПроверьтеДостаточноЛиНаличныхВКассе", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось выполнить печать отчёта из фронта".
        /// </summary>
        public static string НеУдалосьВыполнитьПечатьОтчётаИзФронта {
            get {
                return ResourceManager.GetString("НеУдалосьВыполнитьПечатьОтчётаИзФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось выполнить сохранение настроек".
        /// </summary>
        public static string НеУдалосьВыполнитьСохранениеНастроек {
            get {
                return ResourceManager.GetString("НеУдалосьВыполнитьСохранениеНастроек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось добавить запись о рекламе в базу данных".
        /// </summary>
        public static string НеУдалосьДобавитьЗаписьОРекламеВБазуДанных {
            get {
                return ResourceManager.GetString("НеУдалосьДобавитьЗаписьОРекламеВБазуДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось добавить слайд для рекламной компании в базу".
        /// </summary>
        public static string НеУдалосьДобавитьСлайдДляРекламнойКомпанииВБазу {
            get {
                return ResourceManager.GetString("НеУдалосьДобавитьСлайдДляРекламнойКомпанииВБазу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось завершить выгрузку".
        /// </summary>
        public static string НеУдалосьЗавершитьВыгрузку {
            get {
                return ResourceManager.GetString("НеУдалосьЗавершитьВыгрузку", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось закрыть или допечатать документ".
        /// </summary>
        public static string НеУдалосьЗакрытьИлиДопечататьДокумент {
            get {
                return ResourceManager.GetString("НеУдалосьЗакрытьИлиДопечататьДокумент", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось изменить тип товара".
        /// </summary>
        public static string НеУдалосьИзменитьТипТовара {
            get {
                return ResourceManager.GetString("НеУдалосьИзменитьТипТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось корректно завершить выгрузку товаров в весы".
        /// </summary>
        public static string НеУдалосьКорректноЗавершитьВыгрузкуТоваровВВесы {
            get {
                return ResourceManager.GetString("НеУдалосьКорректноЗавершитьВыгрузкуТоваровВВесы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось обновить данные записи в справочнике".
        /// </summary>
        public static string НеУдалосьОбновитьДанныеЗаписиВСправочнике {
            get {
                return ResourceManager.GetString("НеУдалосьОбновитьДанныеЗаписиВСправочнике", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось обновить данные о рекламе в базе данных".
        /// </summary>
        public static string НеУдалосьОбновитьДанныеОРекламеВБазеДанных {
            get {
                return ResourceManager.GetString("НеУдалосьОбновитьДанныеОРекламеВБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось обновить данные слайда в базе данных".
        /// </summary>
        public static string НеУдалосьОбновитьДанныеСлайдаВБазеДанных {
            get {
                return ResourceManager.GetString("НеУдалосьОбновитьДанныеСлайдаВБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось обновить состояние".
        /// </summary>
        public static string НеУдалосьОбновитьСостояние {
            get {
                return ResourceManager.GetString("НеУдалосьОбновитьСостояние", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось отметить посещение для выбранного абонемента".
        /// </summary>
        public static string НеУдалосьОтметитьПосещениеДляВыбранногоАбонемента {
            get {
                return ResourceManager.GetString("НеУдалосьОтметитьПосещениеДляВыбранногоАбонемента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось подключить сканер штрихкодов по".
        /// </summary>
        public static string НеУдалосьПодключитьСканерШтрихкодовПо {
            get {
                return ResourceManager.GetString("НеУдалосьПодключитьСканерШтрихкодовПо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить данные от весов".
        /// </summary>
        public static string НеУдалосьПолучитьДанныеОтВесов {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьДанныеОтВесов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить данные от сканнера штрихкодов по".
        /// </summary>
        public static string НеУдалосьПолучитьДанныеОтСканнераШтрихкодовПо {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьДанныеОтСканнераШтрихкодовПо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить идентификатор".
        /// </summary>
        public static string НеУдалосьПолучитьИдентификатор {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьИдентификатор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить количество товара по партии".
        /// </summary>
        public static string НеУдалосьПолучитьКоличествоТовараПоПартии {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьКоличествоТовараПоПартии", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить номер документа возможна проблема доступа к базе данных".
        /// </summary>
        public static string НеУдалосьПолучитьНомерДокументаВозможнаПроблемаДоступаКБазеДанных {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьНомерДокументаВозможнаПроблемаДоступаКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить номер документа для сохранения операции".
        /// </summary>
        public static string НеУдалосьПолучитьНомерДокументаДляСохраненияОперации {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьНомерДокументаДляСохраненияОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить ответ по карте от сервиса".
        /// </summary>
        public static string НеУдалосьПолучитьОтветПоКартеОтСервиса {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьОтветПоКартеОтСервиса", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить состояние".
        /// </summary>
        public static string НеУдалосьПолучитьСостояние {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьСостояние", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось получить статус текущего заказа".
        /// </summary>
        public static string НеУдалосьПолучитьСтатусТекущегоЗаказа {
            get {
                return ResourceManager.GetString("НеУдалосьПолучитьСтатусТекущегоЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось создать заказ возможно проблема доступа к базе данных".
        /// </summary>
        public static string НеУдалосьСоздатьЗаказВозможноПроблемаДоступаКБазеДанных {
            get {
                return ResourceManager.GetString("НеУдалосьСоздатьЗаказВозможноПроблемаДоступаКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось создать запись в справочнике".
        /// </summary>
        public static string НеУдалосьСоздатьЗаписьВСправочнике {
            get {
                return ResourceManager.GetString("НеУдалосьСоздатьЗаписьВСправочнике", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось создать операцию ВСБП".
        /// </summary>
        public static string НеУдалосьСоздатьОперациюВСБП {
            get {
                return ResourceManager.GetString("НеУдалосьСоздатьОперациюВСБП", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось создать характеристику для товара".
        /// </summary>
        public static string НеУдалосьСоздатьХарактеристикуДляТовара {
            get {
                return ResourceManager.GetString("НеУдалосьСоздатьХарактеристикуДляТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось удалить единицу измерения".
        /// </summary>
        public static string НеУдалосьУдалитьЕдиницуИзмерения {
            get {
                return ResourceManager.GetString("НеУдалосьУдалитьЕдиницуИзмерения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось удалить запись из справочника".
        /// </summary>
        public static string НеУдалосьУдалитьЗаписьИзСправочника {
            get {
                return ResourceManager.GetString("НеУдалосьУдалитьЗаписьИзСправочника", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось удалить тариф возможно проблема с доступом к базе данных".
        /// </summary>
        public static string НеУдалосьУдалитьТарифВозможноПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("НеУдалосьУдалитьТарифВозможноПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удалось удалить уведомление".
        /// </summary>
        public static string НеУдалосьУдалитьУведомление {
            get {
                return ResourceManager.GetString("НеУдалосьУдалитьУведомление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удаётся загрузить данные проверьте соединение с базой данных".
        /// </summary>
        public static string НеУдаётсяЗагрузитьДанныеПроверьтеСоединениеСБазойДанных {
            get {
                return ResourceManager.GetString("НеУдаётсяЗагрузитьДанныеПроверьтеСоединениеСБазойДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не удаётся сохранить характеристику пожалуйста обратитесь к специалисту".
        /// </summary>
        public static string НеУдаётсяСохранитьХарактеристикуПожалуйстаОбратитесьКСпециалисту {
            get {
                return ResourceManager.GetString("НеУдаётсяСохранитьХарактеристикуПожалуйстаОбратитесьКСпециалисту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не указан".
        /// </summary>
        public static string НеУказан {
            get {
                return ResourceManager.GetString("НеУказан", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не указана".
        /// </summary>
        public static string НеУказана {
            get {
                return ResourceManager.GetString("НеУказана", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не успешно с символами".
        /// </summary>
        public static string НеУспешноССимволами {
            get {
                return ResourceManager.GetString("НеУспешноССимволами", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Не успешное создание базы данных обратитесь к техническому специалисту".
        /// </summary>
        public static string НеУспешноеСозданиеБазыДанныхОбратитесьКТехническомуСпециалисту {
            get {
                return ResourceManager.GetString("НеУспешноеСозданиеБазыДанныхОбратитесьКТехническомуСпециалисту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невидимые столбцы".
        /// </summary>
        public static string НевидимыеСтолбцы {
            get {
                return ResourceManager.GetString("НевидимыеСтолбцы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно изменить количество для невыбранного товара".
        /// </summary>
        public static string НевозможноИзменитьКоличествоДляНевыбранногоТовара {
            get {
                return ResourceManager.GetString("НевозможноИзменитьКоличествоДляНевыбранногоТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно изменить скидку для невыбранного товара".
        /// </summary>
        public static string НевозможноИзменитьСкидкуДляНевыбранногоТовара {
            get {
                return ResourceManager.GetString("НевозможноИзменитьСкидкуДляНевыбранногоТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно изменить состояние документа между датой документа и текущей датой имеются сформированные переучёты".
        /// </summary>
        public static string НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучёты {
            get {
                return ResourceManager.GetString("НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучёты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно изменить состояние документа между датой документа и текущей датой имеются сформированные переучёты на объекте {0}".
        /// </summary>
        public static string НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучётыНаОбъекте0 {
            get {
                return ResourceManager.GetString("НевозможноИзменитьСостояниеДокументаМеждуДатойДокументаИТекущейДатойИмеютсяСформированныеПереучётыНаОбъекте0", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно изменить цену для невыбранного товара".
        /// </summary>
        public static string НевозможноИзменитьЦенуДляНевыбранногоТовара {
            get {
                return ResourceManager.GetString("НевозможноИзменитьЦенуДляНевыбранногоТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно назначить примечание для невыбранного товара".
        /// </summary>
        public static string НевозможноНазначитьПримечаниеДляНевыбранногоТовара {
            get {
                return ResourceManager.GetString("НевозможноНазначитьПримечаниеДляНевыбранногоТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Невозможно проверить марку токен соответствующий СНО товара не найден".
        /// </summary>
        public static string НевозможноПроверитьМаркуТокенСоответствующийСНОТовараНеНайден {
            get {
                return ResourceManager.GetString("НевозможноПроверитьМаркуТокенСоответствующийСНОТовараНеНайден", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя изменить ценовую группу если добавлены товары".
        /// </summary>
        public static string НельзяИзменитьЦеновуюГруппуЕслиДобавленыТовары {
            get {
                return ResourceManager.GetString("НельзяИзменитьЦеновуюГруппуЕслиДобавленыТовары", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя очищать позиции заказа".
        /// </summary>
        public static string НельзяОчищатьПозицииЗаказа {
            get {
                return ResourceManager.GetString("НельзяОчищатьПозицииЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя удалить единственную строку в операции".
        /// </summary>
        public static string НельзяУдалитьЕдинственнуюСтрокуВОперации {
            get {
                return ResourceManager.GetString("НельзяУдалитьЕдинственнуюСтрокуВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя удалить кран с закреплённой маркой за ним".
        /// </summary>
        public static string НельзяУдалитьКранСЗакреплённойМаркойЗаНим {
            get {
                return ResourceManager.GetString("НельзяУдалитьКранСЗакреплённойМаркойЗаНим", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя удалить объект так как он привязан к пользователю или по нему есть операции".
        /// </summary>
        public static string НельзяУдалитьОбъектТакКакОнПривязанКПользователюИлиПоНемуЕстьОперации {
            get {
                return ResourceManager.GetString("НельзяУдалитьОбъектТакКакОнПривязанКПользователюИлиПоНемуЕстьОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя удалить партнёра отмеченного как клиент по умолчанию".
        /// </summary>
        public static string НельзяУдалитьПартнёраОтмеченногоКакКлиентПоУмолчанию {
            get {
                return ResourceManager.GetString("НельзяУдалитьПартнёраОтмеченногоКакКлиентПоУмолчанию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя удалить служебного партнёра".
        /// </summary>
        public static string НельзяУдалитьСлужебногоПартнёра {
            get {
                return ResourceManager.GetString("НельзяУдалитьСлужебногоПартнёра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нельзя удалить служебный объект".
        /// </summary>
        public static string НельзяУдалитьСлужебныйОбъект {
            get {
                return ResourceManager.GetString("НельзяУдалитьСлужебныйОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Непредвиденная ошибка не удается создать объект компоненты".
        /// </summary>
        public static string НепредвиденнаяОшибкаНеУдаетсяСоздатьОбъектКомпоненты {
            get {
                return ResourceManager.GetString("НепредвиденнаяОшибкаНеУдаетсяСоздатьОбъектКомпоненты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет".
        /// </summary>
        public static string Нет {
            get {
                return ResourceManager.GetString("Нет", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет выбранных данных для печати".
        /// </summary>
        public static string НетВыбранныхДанныхДляПечати {
            get {
                return ResourceManager.GetString("НетВыбранныхДанныхДляПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет выбранных товаров или услуг для оформления возврата".
        /// </summary>
        public static string НетВыбранныхТоваровИлиУслугДляОформленияВозврата {
            get {
                return ResourceManager.GetString("НетВыбранныхТоваровИлиУслугДляОформленияВозврата", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет данных".
        /// </summary>
        public static string НетДанных {
            get {
                return ResourceManager.GetString("НетДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет данных в операции или количества нулевые не возможно провести документ".
        /// </summary>
        public static string НетДанныхВОперацииИлиКоличестваНулевыеНеВозможноПровестиДокумент {
            get {
                return ResourceManager.GetString("НетДанныхВОперацииИлиКоличестваНулевыеНеВозможноПровестиДокумент", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет данных для отображения".
        /// </summary>
        public static string НетДанныхДляОтображения {
            get {
                return ResourceManager.GetString("НетДанныхДляОтображения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет данных для печати проверьте добавленные данные и фильтры к ним".
        /// </summary>
        public static string НетДанныхДляПечатиПроверьтеДобавленныеДанныеИФильтрыКНим {
            get {
                return ResourceManager.GetString("НетДанныхДляПечатиПроверьтеДобавленныеДанныеИФильтрыКНим", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет данных для печати товарного чека".
        /// </summary>
        public static string НетДанныхДляПечатиТоварногоЧека {
            get {
                return ResourceManager.GetString("НетДанныхДляПечатиТоварногоЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет доступных принтеров для печати".
        /// </summary>
        public static string НетДоступныхПринтеровДляПечати {
            get {
                return ResourceManager.GetString("НетДоступныхПринтеровДляПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет настроенных весов".
        /// </summary>
        public static string НетНастроенныхВесов {
            get {
                return ResourceManager.GetString("НетНастроенныхВесов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет ни одного товара в операци сохранение не возможно".
        /// </summary>
        public static string НетНиОдногоТовараВОперациСохранениеНеВозможно {
            get {
                return ResourceManager.GetString("НетНиОдногоТовараВОперациСохранениеНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет оплат".
        /// </summary>
        public static string НетОплат {
            get {
                return ResourceManager.GetString("НетОплат", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет связи с устройством".
        /// </summary>
        public static string НетСвязиСУстройством {
            get {
                return ResourceManager.GetString("НетСвязиСУстройством", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет связи с фискальным регистратором".
        /// </summary>
        public static string НетСвязиСФискальнымРегистратором {
            get {
                return ResourceManager.GetString("НетСвязиСФискальнымРегистратором", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет соединения с сервером MSSQL".
        /// </summary>
        public static string НетСоединенияССерверомMSSQL {
            get {
                return ResourceManager.GetString("НетСоединенияССерверомMSSQL", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет товаров для заполнения".
        /// </summary>
        public static string НетТоваровДляЗаполнения {
            get {
                return ResourceManager.GetString("НетТоваровДляЗаполнения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нет товаров удовлетворяющих условию групп для печати печать чека не требуется".
        /// </summary>
        public static string НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьЧекаНеТребуется {
            get {
                return ResourceManager.GetString("НетТоваровУдовлетворяющихУсловиюГруппДляПечатиПечатьЧекаНеТребуется", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Неуспешная загрузка настроек пользователя дальнейшая корректная работа невозможна рекомендуется закрыть приложение".
        /// </summary>
        public static string НеуспешнаяЗагрузкаНастроекПользователяДальнейшаяКорректнаяРаботаНевозможнаРекомендуетсяЗакрытьПриложение {
            get {
                return ResourceManager.GetString("НеуспешнаяЗагрузкаНастроекПользователяДальнейшаяКорректнаяРаботаНевозможнаРекомендуетсяЗакрытьПриложение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Неуспешное внесение списание бонусов на счет партнера для мега хенд".
        /// </summary>
        public static string НеуспешноеВнесениеСписаниеБонусовНаСчетПартнераДляМегаХенд {
            get {
                return ResourceManager.GetString("НеуспешноеВнесениеСписаниеБонусовНаСчетПартнераДляМегаХенд", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ниже".
        /// </summary>
        public static string Ниже {
            get {
                return ResourceManager.GetString("Ниже", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Новые".
        /// </summary>
        public static string Новые {
            get {
                return ResourceManager.GetString("Новые", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Новый".
        /// </summary>
        public static string Новый {
            get {
                return ResourceManager.GetString("Новый", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Новый завоз".
        /// </summary>
        public static string НовыйЗавоз {
            get {
                return ResourceManager.GetString("НовыйЗавоз", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Новый заказ".
        /// </summary>
        public static string НовыйЗаказ {
            get {
                return ResourceManager.GetString("НовыйЗаказ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Новый клиент".
        /// </summary>
        public static string НовыйКлиент {
            get {
                return ResourceManager.GetString("НовыйКлиент", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Номер карты".
        /// </summary>
        public static string НомерКарты {
            get {
                return ResourceManager.GetString("НомерКарты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Номер отдела для передачи в банковский терминал".
        /// </summary>
        public static string НомерОтделаДляПередачиВБанковскийТерминал {
            get {
                return ResourceManager.GetString("НомерОтделаДляПередачиВБанковскийТерминал", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Номер ТТН входящий".
        /// </summary>
        public static string НомерТТНВходящий {
            get {
                return ResourceManager.GetString("НомерТТНВходящий", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нулевые количества в операции сохранение не возможно".
        /// </summary>
        public static string НулевыеКоличестваВОперацииСохранениеНеВозможно {
            get {
                return ResourceManager.GetString("НулевыеКоличестваВОперацииСохранениеНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Нумерация".
        /// </summary>
        public static string Нумерация {
            get {
                return ResourceManager.GetString("Нумерация", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "О программе".
        /// </summary>
        public static string ОПрограмме {
            get {
                return ResourceManager.GetString("ОПрограмме", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обзор".
        /// </summary>
        public static string Обзор {
            get {
                return ResourceManager.GetString("Обзор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обмен последний синх".
        /// </summary>
        public static string ОбменПоследнийСинх {
            get {
                return ResourceManager.GetString("ОбменПоследнийСинх", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновить".
        /// </summary>
        public static string Обновить {
            get {
                return ResourceManager.GetString("Обновить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновить заказы".
        /// </summary>
        public static string ОбновитьЗаказы {
            get {
                return ResourceManager.GetString("ОбновитьЗаказы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновление".
        /// </summary>
        public static string Обновление {
            get {
                return ResourceManager.GetString("Обновление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновление данных".
        /// </summary>
        public static string ОбновлениеДанных {
            get {
                return ResourceManager.GetString("ОбновлениеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновление данных единицы измерения завершилось не успешно возможна проблема с доступом к базе данных".
        /// </summary>
        public static string ОбновлениеДанныхЕдиницыИзмеренияЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("ОбновлениеДанныхЕдиницыИзмеренияЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновление данных по объекту завершилось не успешно возможна проблема с доступом к базе данных".
        /// </summary>
        public static string ОбновлениеДанныхПоОбъектуЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("ОбновлениеДанныхПоОбъектуЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновление данных по партнёру завершилось не успешно возможна проблема с доступом к базе данных".
        /// </summary>
        public static string ОбновлениеДанныхПоПартнёруЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("ОбновлениеДанныхПоПартнёруЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновление реальных количеств".
        /// </summary>
        public static string ОбновлениеРеальныхКоличеств {
            get {
                return ResourceManager.GetString("ОбновлениеРеальныхКоличеств", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновления".
        /// </summary>
        public static string Обновления {
            get {
                return ResourceManager.GetString("Обновления", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обновлено добавлено изображение для товара ID".
        /// </summary>
        public static string ОбновленоДобавленоИзображениеДляТовараID {
            get {
                return ResourceManager.GetString("ОбновленоДобавленоИзображениеДляТовараID", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оборудование".
        /// </summary>
        public static string Оборудование {
            get {
                return ResourceManager.GetString("Оборудование", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обратитесь к N сотруднику".
        /// </summary>
        public static string ОбратитесьКNсотруднику {
            get {
                return ResourceManager.GetString("ОбратитесьКNсотруднику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Общие".
        /// </summary>
        public static string Общие {
            get {
                return ResourceManager.GetString("Общие", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Объект".
        /// </summary>
        public static string Объект {
            get {
                return ResourceManager.GetString("Объект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Объект удален".
        /// </summary>
        public static string ОбъектУдален {
            get {
                return ResourceManager.GetString("ОбъектУдален", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Обычный принтер".
        /// </summary>
        public static string ОбычныйПринтер {
            get {
                return ResourceManager.GetString("ОбычныйПринтер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Одобрены права для выполнения операции пользователю".
        /// </summary>
        public static string ОдобреныПраваДляВыполненияОперацииПользователю {
            get {
                return ResourceManager.GetString("ОдобреныПраваДляВыполненияОперацииПользователю", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Одобрены права на доступ к специальным функциям выполнения операции пользователю".
        /// </summary>
        public static string ОдобреныПраваНаДоступКСпециальнымФункциямВыполненияОперацииПользователю {
            get {
                return ResourceManager.GetString("ОдобреныПраваНаДоступКСпециальнымФункциямВыполненияОперацииПользователю", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ожидание оплаты".
        /// </summary>
        public static string ОжиданиеОплаты {
            get {
                return ResourceManager.GetString("ОжиданиеОплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ой что то пошло не так".
        /// </summary>
        public static string ОйЧтоТоПошлоНеТак {
            get {
                return ResourceManager.GetString("ОйЧтоТоПошлоНеТак", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Операции".
        /// </summary>
        public static string Операции {
            get {
                return ResourceManager.GetString("Операции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Операция {0} {1} сохранена успешно желаете создать операцию на основании текущей".
        /// </summary>
        public static string Операция01СохраненаУспешноЖелаетеСоздатьОперациюНаОснованииТекущей {
            get {
                return ResourceManager.GetString("Операция01СохраненаУспешноЖелаетеСоздатьОперациюНаОснованииТекущей", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Операция будет сохранена как черновик и не будет участвовать в расчётах количеств если тип операции это подразумевал".
        /// </summary>
        public static string ОперацияБудетСохраненаКакЧерновикИНеБудетУчаствоватьВРасчётахКоличествЕслиТипОперацииЭтоПодразумевал {
            get {
                return ResourceManager.GetString("ОперацияБудетСохраненаКакЧерновикИНеБудетУчаствоватьВРасчётахКоличествЕслиТипОперацииЭтоПодразумевал", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Операция завершена успешно".
        /// </summary>
        public static string ОперацияЗавершенаУспешно {
            get {
                return ResourceManager.GetString("ОперацияЗавершенаУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Операция закрыта без сохранения данных".
        /// </summary>
        public static string ОперацияЗакрытаБезСохраненияДанных {
            get {
                return ResourceManager.GetString("ОперацияЗакрытаБезСохраненияДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Описание не указано".
        /// </summary>
        public static string ОписаниеНеУказано {
            get {
                return ResourceManager.GetString("ОписаниеНеУказано", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплат".
        /// </summary>
        public static string Оплат {
            get {
                return ResourceManager.GetString("Оплат", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплата предоплатой в базовых операциях".
        /// </summary>
        public static string ОплатаПредоплатойВБазовыхОперациях {
            get {
                return ResourceManager.GetString("ОплатаПредоплатойВБазовыхОперациях", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплата предоплатой в фронте".
        /// </summary>
        public static string ОплатаПредоплатойВФронте {
            get {
                return ResourceManager.GetString("ОплатаПредоплатойВФронте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплату".
        /// </summary>
        public static string Оплату {
            get {
                return ResourceManager.GetString("Оплату", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплачен".
        /// </summary>
        public static string Оплачен {
            get {
                return ResourceManager.GetString("Оплачен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оплачен документ на сумму".
        /// </summary>
        public static string ОплаченДокументНаСумму {
            get {
                return ResourceManager.GetString("ОплаченДокументНаСумму", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оптовая продажа".
        /// </summary>
        public static string ОптоваяПродажа {
            get {
                return ResourceManager.GetString("ОптоваяПродажа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Опции".
        /// </summary>
        public static string Опции {
            get {
                return ResourceManager.GetString("Опции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Опция позволяет прикрепиить какой либо документ к операции обратите внимание что хранится только путь до файла сам файл не сохраняется в базе данных".
        /// </summary>
        public static string ОпцияПозволяетПрикрепиитьКакойЛибоДокументКОперацииОбратитеВниманиеЧтоХранитсяТолькоПутьДоФайлаСамФайлНеСохраняетсяВБазеДанных {
            get {
                return ResourceManager.GetString("ОпцияПозволяетПрикрепиитьКакойЛибоДокументКОперацииОбратитеВниманиеЧтоХранитсяТолькоПутьДоФайлаСамФайлНеСохраняетсяВБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Опция полный переучет".
        /// </summary>
        public static string ОпцияПолныйПереучет {
            get {
                return ResourceManager.GetString("ОпцияПолныйПереучет", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Организации".
        /// </summary>
        public static string Организации {
            get {
                return ResourceManager.GetString("Организации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Организация закрепленная за текущим объектом не найдена дальнейшая стабильная работа не возможна N рекомендуем обратиться к специалисту".
        /// </summary>
        public static string ОрганизацияЗакрепленнаяЗаТекущимОбъектомНеНайденаДальнейшаяСтабильнаяРаботаНеВозможнаNРекомендуемОбратитьсяКСпециалисту {
            get {
                return ResourceManager.GetString("ОрганизацияЗакрепленнаяЗаТекущимОбъектомНеНайденаДальнейшаяСтабильнаяРаботаНеВозможнаNРекомендуемОбратитьсяКСпециалисту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Основная".
        /// </summary>
        public static string Основная {
            get {
                return ResourceManager.GetString("Основная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Основные".
        /// </summary>
        public static string Основные {
            get {
                return ResourceManager.GetString("Основные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "От до".
        /// </summary>
        public static string ОтДо {
            get {
                return ResourceManager.GetString("ОтДо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "От клиента".
        /// </summary>
        public static string ОтКлиента {
            get {
                return ResourceManager.GetString("ОтКлиента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отгрузить до".
        /// </summary>
        public static string ОтгрузитьДо {
            get {
                return ResourceManager.GetString("ОтгрузитьДо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отгрузка товара".
        /// </summary>
        public static string ОтгрузкаТовара {
            get {
                return ResourceManager.GetString("ОтгрузкаТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отдел POS".
        /// </summary>
        public static string ОтделPOS {
            get {
                return ResourceManager.GetString("ОтделPOS", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Откат транзакции по терминалу не выполнен настройка отключена в программе".
        /// </summary>
        public static string ОткатТранзакцииПоТерминалуНеВыполненНастройкаОтключенаВПрограмме {
            get {
                return ResourceManager.GetString("ОткатТранзакцииПоТерминалуНеВыполненНастройкаОтключенаВПрограмме", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отключен".
        /// </summary>
        public static string Отключен {
            get {
                return ResourceManager.GetString("Отключен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отключена".
        /// </summary>
        public static string Отключена {
            get {
                return ResourceManager.GetString("Отключена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отключена опция переучёта по акцизным маркам".
        /// </summary>
        public static string ОтключенаОпцияПереучётаПоАкцизнымМаркам {
            get {
                return ResourceManager.GetString("ОтключенаОпцияПереучётаПоАкцизнымМаркам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отключено".
        /// </summary>
        public static string Отключено {
            get {
                return ResourceManager.GetString("Отключено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отключены".
        /// </summary>
        public static string Отключены {
            get {
                return ResourceManager.GetString("Отключены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отключить столы тест".
        /// </summary>
        public static string ОтключитьСтолыТест {
            get {
                return ResourceManager.GetString("ОтключитьСтолыТест", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открывается подбор".
        /// </summary>
        public static string ОткрываетсяПодбор {
            get {
                return ResourceManager.GetString("ОткрываетсяПодбор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открывать справочник".
        /// </summary>
        public static string ОткрыватьСправочник {
            get {
                return ResourceManager.GetString("ОткрыватьСправочник", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыт фискальный чек будет предпринята попытка закрытия ранее открытого чека".
        /// </summary>
        public static string ОткрытФискальныйЧекБудетПредпринятаПопыткаЗакрытияРанееОткрытогоЧека {
            get {
                return ResourceManager.GetString("ОткрытФискальныйЧекБудетПредпринятаПопыткаЗакрытияРанееОткрытогоЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открытие денежного ящика".
        /// </summary>
        public static string ОткрытиеДенежногоЯщика {
            get {
                return ResourceManager.GetString("ОткрытиеДенежногоЯщика", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открытие менеджера документов из менеджера печати этикеток".
        /// </summary>
        public static string ОткрытиеМенеджераДокументовИзМенеджераПечатиЭтикеток {
            get {
                return ResourceManager.GetString("ОткрытиеМенеджераДокументовИзМенеджераПечатиЭтикеток", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открытие менеджера документов из фронта".
        /// </summary>
        public static string ОткрытиеМенеджераДокументовИзФронта {
            get {
                return ResourceManager.GetString("ОткрытиеМенеджераДокументовИзФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыто окно выбора объекта в фронте".
        /// </summary>
        public static string ОткрытоОкноВыбораОбъектаВФронте {
            get {
                return ResourceManager.GetString("ОткрытоОкноВыбораОбъектаВФронте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыто окно для изменения заказа в фронте".
        /// </summary>
        public static string ОткрытоОкноДляИзмененияЗаказаВФронте {
            get {
                return ResourceManager.GetString("ОткрытоОкноДляИзмененияЗаказаВФронте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыто окно создания операции".
        /// </summary>
        public static string ОткрытоОкноСозданияОперации {
            get {
                return ResourceManager.GetString("ОткрытоОкноСозданияОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыто окно создания характеристики".
        /// </summary>
        public static string ОткрытоОкноСозданияХарактеристики {
            get {
                return ResourceManager.GetString("ОткрытоОкноСозданияХарактеристики", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыты настройки программы".
        /// </summary>
        public static string ОткрытыНастройкиПрограммы {
            get {
                return ResourceManager.GetString("ОткрытыНастройкиПрограммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Открыть ДЯ".
        /// </summary>
        public static string ОткрытьДЯ {
            get {
                return ResourceManager.GetString("ОткрытьДЯ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отложенные чеки".
        /// </summary>
        public static string ОтложенныеЧеки {
            get {
                return ResourceManager.GetString("ОтложенныеЧеки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отмена операции".
        /// </summary>
        public static string ОтменаОперации {
            get {
                return ResourceManager.GetString("ОтменаОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отмена оплаты".
        /// </summary>
        public static string ОтменаОплаты {
            get {
                return ResourceManager.GetString("ОтменаОплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отменены".
        /// </summary>
        public static string Отменены {
            get {
                return ResourceManager.GetString("Отменены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отметить все группы".
        /// </summary>
        public static string ОтметитьВсеГруппы {
            get {
                return ResourceManager.GetString("ОтметитьВсеГруппы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отметить посещение для абонемента".
        /// </summary>
        public static string ОтметитьПосещениеДляАбонемента {
            get {
                return ResourceManager.GetString("ОтметитьПосещениеДляАбонемента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отправлена команда на открытие денежного ящика".
        /// </summary>
        public static string ОтправленаКомандаНаОткрытиеДенежногоЯщика {
            get {
                return ResourceManager.GetString("ОтправленаКомандаНаОткрытиеДенежногоЯщика", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отсортировать по порядку введения".
        /// </summary>
        public static string ОтсортироватьПоПорядкуВведения {
            get {
                return ResourceManager.GetString("ОтсортироватьПоПорядкуВведения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отсутствует задолженность перед поставщиком".
        /// </summary>
        public static string ОтсутствуетЗадолженностьПередПоставщиком {
            get {
                return ResourceManager.GetString("ОтсутствуетЗадолженностьПередПоставщиком", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отсутствует соединения с устройством".
        /// </summary>
        public static string ОтсутствуетСоединенияСУстройством {
            get {
                return ResourceManager.GetString("ОтсутствуетСоединенияСУстройством", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отсутствуют доступные устройства".
        /// </summary>
        public static string ОтсутствуютДоступныеУстройства {
            get {
                return ResourceManager.GetString("ОтсутствуютДоступныеУстройства", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отчет по всем типам карт полный отчет выполнен успешно".
        /// </summary>
        public static string ОтчетПоВсемТипамКартПолныйОтчетВыполненУспешно {
            get {
                return ResourceManager.GetString("ОтчетПоВсемТипамКартПолныйОтчетВыполненУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отчёт".
        /// </summary>
        public static string Отчёт {
            get {
                return ResourceManager.GetString("Отчёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отчётов".
        /// </summary>
        public static string Отчётов {
            get {
                return ResourceManager.GetString("Отчётов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Отчёты".
        /// </summary>
        public static string Отчёты {
            get {
                return ResourceManager.GetString("Отчёты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Официант".
        /// </summary>
        public static string Официант {
            get {
                return ResourceManager.GetString("Официант", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оформлен заказ на клиента находящегося в чёрном списке".
        /// </summary>
        public static string ОформленЗаказНаКлиентаНаходящегосяВЧёрномСписке {
            get {
                return ResourceManager.GetString("ОформленЗаказНаКлиентаНаходящегосяВЧёрномСписке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Оформляйте покупки клиентов просто и быстро в магазине".
        /// </summary>
        public static string ОформляйтеПокупкиКлиентовПростоИБыстроВМагазине {
            get {
                return ResourceManager.GetString("ОформляйтеПокупкиКлиентовПростоИБыстроВМагазине", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Очистить все фильтры".
        /// </summary>
        public static string ОчиститьВсеФильтры {
            get {
                return ResourceManager.GetString("ОчиститьВсеФильтры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Очистка операции".
        /// </summary>
        public static string ОчисткаОперации {
            get {
                return ResourceManager.GetString("ОчисткаОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Очищена таблица в операции".
        /// </summary>
        public static string ОчищенаТаблицаВОперации {
            get {
                return ResourceManager.GetString("ОчищенаТаблицаВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка возникла при установке скачанного файла".
        /// </summary>
        public static string ОшибкаВозниклаПриУстановкеСкачанногоФайла {
            get {
                return ResourceManager.GetString("ОшибкаВозниклаПриУстановкеСкачанногоФайла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка выполнения сверки итогов по терминалу".
        /// </summary>
        public static string ОшибкаВыполненияСверкиИтоговПоТерминалу {
            get {
                return ResourceManager.GetString("ОшибкаВыполненияСверкиИтоговПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка загрузки отложенного чека".
        /// </summary>
        public static string ОшибкаЗагрузкиОтложенногоЧека {
            get {
                return ResourceManager.GetString("ОшибкаЗагрузкиОтложенногоЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка получения изображения с камеры или файла".
        /// </summary>
        public static string ОшибкаПолученияИзображенияСКамерыИлиФайла {
            get {
                return ResourceManager.GetString("ОшибкаПолученияИзображенияСКамерыИлиФайла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка получения изображения с камеры или файла для товара".
        /// </summary>
        public static string ОшибкаПолученияИзображенияСКамерыИлиФайлаДляТовара {
            get {
                return ResourceManager.GetString("ОшибкаПолученияИзображенияСКамерыИлиФайлаДляТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка снятия X отчета".
        /// </summary>
        public static string ОшибкаСнятияXОтчета {
            get {
                return ResourceManager.GetString("ОшибкаСнятияXОтчета", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка снятия Z отчета".
        /// </summary>
        public static string ОшибкаСнятияZОтчета {
            get {
                return ResourceManager.GetString("ОшибкаСнятияZОтчета", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка снятия краткого отчёта по терминалу".
        /// </summary>
        public static string ОшибкаСнятияКраткогоОтчётаПоТерминалу {
            get {
                return ResourceManager.GetString("ОшибкаСнятияКраткогоОтчётаПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ошибка снятия полного отчёта по терминалу".
        /// </summary>
        public static string ОшибкаСнятияПолногоОтчётаПоТерминалу {
            get {
                return ResourceManager.GetString("ОшибкаСнятияПолногоОтчётаПоТерминалу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Панель с дополнительными кнопками".
        /// </summary>
        public static string ПанельСДополнительнымиКнопками {
            get {
                return ResourceManager.GetString("ПанельСДополнительнымиКнопками", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Панель управления".
        /// </summary>
        public static string ПанельУправления {
            get {
                return ResourceManager.GetString("ПанельУправления", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёр базовая цена".
        /// </summary>
        public static string ПартнёрБазоваяЦена {
            get {
                return ResourceManager.GetString("ПартнёрБазоваяЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёр бонусов".
        /// </summary>
        public static string ПартнёрБонусов {
            get {
                return ResourceManager.GetString("ПартнёрБонусов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёр не выбран".
        /// </summary>
        public static string ПартнёрНеВыбран {
            get {
                return ResourceManager.GetString("ПартнёрНеВыбран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёр удален".
        /// </summary>
        public static string ПартнёрУдален {
            get {
                return ResourceManager.GetString("ПартнёрУдален", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Партнёр участвует в операциях удаление не возможно".
        /// </summary>
        public static string ПартнёрУчаствуетВОперацияхУдалениеНеВозможно {
            get {
                return ResourceManager.GetString("ПартнёрУчаствуетВОперацияхУдалениеНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Первая установка сервера базы данных".
        /// </summary>
        public static string ПерваяУстановкаСервераБазыДанных {
            get {
                return ResourceManager.GetString("ПерваяУстановкаСервераБазыДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Первый символ имени базы данных не может быть числом продолжение невозможно".
        /// </summary>
        public static string ПервыйСимволИмениБазыДанныхНеМожетБытьЧисломПродолжениеНевозможно {
            get {
                return ResourceManager.GetString("ПервыйСимволИмениБазыДанныхНеМожетБытьЧисломПродолжениеНевозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Передача данных ВСБП".
        /// </summary>
        public static string ПередачаДанныхВСБП {
            get {
                return ResourceManager.GetString("ПередачаДанныхВСБП", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переодично в момент простоя".
        /// </summary>
        public static string ПереодичноВМоментПростоя {
            get {
                return ResourceManager.GetString("ПереодичноВМоментПростоя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переплата".
        /// </summary>
        public static string Переплата {
            get {
                return ResourceManager.GetString("Переплата", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пересчитать цены в другой валюте".
        /// </summary>
        public static string ПересчитатьЦеныВДругойВалюте {
            get {
                return ResourceManager.GetString("ПересчитатьЦеныВДругойВалюте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переучёт".
        /// </summary>
        public static string Переучёт {
            get {
                return ResourceManager.GetString("Переучёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переучёт будет выполняться по акцизным маркам ЕГАИС".
        /// </summary>
        public static string ПереучётБудетВыполнятьсяПоАкцизнымМаркамЕГАИС {
            get {
                return ResourceManager.GetString("ПереучётБудетВыполнятьсяПоАкцизнымМаркамЕГАИС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переучёт по маркам".
        /// </summary>
        public static string ПереучётПоМаркам {
            get {
                return ResourceManager.GetString("ПереучётПоМаркам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Переход в режим создания или редактирования шаблона без печати данных".
        /// </summary>
        public static string ПереходВРежимСозданияИлиРедактированияШаблонаБезПечатиДанных {
            get {
                return ResourceManager.GetString("ПереходВРежимСозданияИлиРедактированияШаблонаБезПечатиДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Печать".
        /// </summary>
        public static string Печать {
            get {
                return ResourceManager.GetString("Печать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Печать всех товаров".
        /// </summary>
        public static string ПечатьВсехТоваров {
            get {
                return ResourceManager.GetString("ПечатьВсехТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Печать документов".
        /// </summary>
        public static string ПечатьДокументов {
            get {
                return ResourceManager.GetString("ПечатьДокументов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Печать на ФР".
        /// </summary>
        public static string ПечатьНаФР {
            get {
                return ResourceManager.GetString("ПечатьНаФР", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Печать товарного чека".
        /// </summary>
        public static string ПечатьТоварногоЧека {
            get {
                return ResourceManager.GetString("ПечатьТоварногоЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Печать чека на кухонный принтер".
        /// </summary>
        public static string ПечатьЧекаНаКухонныйПринтер {
            get {
                return ResourceManager.GetString("ПечатьЧекаНаКухонныйПринтер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Планировщик".
        /// </summary>
        public static string Планировщик {
            get {
                return ResourceManager.GetString("Планировщик", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По выбору".
        /// </summary>
        public static string ПоВыбору {
            get {
                return ResourceManager.GetString("ПоВыбору", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По имени".
        /// </summary>
        public static string ПоИмени {
            get {
                return ResourceManager.GetString("ПоИмени", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По коду".
        /// </summary>
        public static string ПоКоду {
            get {
                return ResourceManager.GetString("ПоКоду", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По маркам ЕГАИС".
        /// </summary>
        public static string ПоМаркамЕГАИС {
            get {
                return ResourceManager.GetString("ПоМаркамЕГАИС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По минимальному количеству".
        /// </summary>
        public static string ПоМинимальномуКоличеству {
            get {
                return ResourceManager.GetString("ПоМинимальномуКоличеству", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По наличию".
        /// </summary>
        public static string ПоНаличию {
            get {
                return ResourceManager.GetString("ПоНаличию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По одной на позицию".
        /// </summary>
        public static string ПоОднойНаПозицию {
            get {
                return ResourceManager.GetString("ПоОднойНаПозицию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По пропорциям".
        /// </summary>
        public static string ПоПропорциям {
            get {
                return ResourceManager.GetString("ПоПропорциям", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По умолчанию".
        /// </summary>
        public static string ПоУмолчанию {
            get {
                return ResourceManager.GetString("ПоУмолчанию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По учёту".
        /// </summary>
        public static string ПоУчёту {
            get {
                return ResourceManager.GetString("ПоУчёту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По факту".
        /// </summary>
        public static string ПоФакту {
            get {
                return ResourceManager.GetString("ПоФакту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "По центру".
        /// </summary>
        public static string ПоЦентру {
            get {
                return ResourceManager.GetString("ПоЦентру", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Повара".
        /// </summary>
        public static string Повара {
            get {
                return ResourceManager.GetString("Повара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подбор данных".
        /// </summary>
        public static string ПодборДанных {
            get {
                return ResourceManager.GetString("ПодборДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подготовка товаров для передачи в весы".
        /// </summary>
        public static string ПодготовкаТоваровДляПередачиВВесы {
            get {
                return ResourceManager.GetString("ПодготовкаТоваровДляПередачиВВесы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подключен сканер штрихкодов по".
        /// </summary>
        public static string ПодключенСканерШтрихкодовПо {
            get {
                return ResourceManager.GetString("ПодключенСканерШтрихкодовПо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подключение к базе данных не выполнено вы точно хотите выйти из мастера".
        /// </summary>
        public static string ПодключениеКБазеДанныхНеВыполненоВыТочноХотитеВыйтиИзМастера {
            get {
                return ResourceManager.GetString("ПодключениеКБазеДанныхНеВыполненоВыТочноХотитеВыйтиИзМастера", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подключение к существующей базе данных".
        /// </summary>
        public static string ПодключениеКСуществующейБазеДанных {
            get {
                return ResourceManager.GetString("ПодключениеКСуществующейБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подсказка как работать с избранным".
        /// </summary>
        public static string ПодсказкаКакРаботатьСИзбранным {
            get {
                return ResourceManager.GetString("ПодсказкаКакРаботатьСИзбранным", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подтвердить".
        /// </summary>
        public static string Подтвердить {
            get {
                return ResourceManager.GetString("Подтвердить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подтверждена смена объекта в фронте".
        /// </summary>
        public static string ПодтвержденаСменаОбъектаВФронте {
            get {
                return ResourceManager.GetString("ПодтвержденаСменаОбъектаВФронте", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подтверждено изменение данных по заказу".
        /// </summary>
        public static string ПодтвержденоИзменениеДанныхПоЗаказу {
            get {
                return ResourceManager.GetString("ПодтвержденоИзменениеДанныхПоЗаказу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подтверждён сброс скидки на весь чек".
        /// </summary>
        public static string ПодтверждёнСбросСкидкиНаВесьЧек {
            get {
                return ResourceManager.GetString("ПодтверждёнСбросСкидкиНаВесьЧек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Подтверждён сброс скидки на позицию".
        /// </summary>
        public static string ПодтверждёнСбросСкидкиНаПозицию {
            get {
                return ResourceManager.GetString("ПодтверждёнСбросСкидкиНаПозицию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйса отложите товар в сторону его нельзя добавить в корзину товар не содержит характеристику".
        /// </summary>
        public static string ПожалуйсаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуТоварНеСодержитХарактеристику {
            get {
                return ResourceManager.GetString("ПожалуйсаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуТоварНеСодержитХарактеристику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйста ждите".
        /// </summary>
        public static string ПожалуйстаЖдите {
            get {
                return ResourceManager.GetString("ПожалуйстаЖдите", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйста ждите выполняется обновление справочников".
        /// </summary>
        public static string ПожалуйстаЖдитеВыполняетсяОбновлениеСправочников {
            get {
                return ResourceManager.GetString("ПожалуйстаЖдитеВыполняетсяОбновлениеСправочников", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйста ждите выполняется обновление цен".
        /// </summary>
        public static string ПожалуйстаЖдитеВыполняетсяОбновлениеЦен {
            get {
                return ResourceManager.GetString("ПожалуйстаЖдитеВыполняетсяОбновлениеЦен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйста отложите товар в сторону его нельзя добавить в корзину дублируется штрихкод".
        /// </summary>
        public static string ПожалуйстаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуДублируетсяШтрихкод {
            get {
                return ResourceManager.GetString("ПожалуйстаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуДублируетсяШтрихкод", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйста отложите товар в сторону его нельзя добавить в корзину товар не найден".
        /// </summary>
        public static string ПожалуйстаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуТоварНеНайден {
            get {
                return ResourceManager.GetString("ПожалуйстаОтложитеТоварВСторонуЕгоНельзяДобавитьВКорзинуТоварНеНайден", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пожалуйста позовите сотрудника для изменения позиции".
        /// </summary>
        public static string ПожалуйстаПозовитеСотрудникаДляИзмененияПозиции {
            get {
                return ResourceManager.GetString("ПожалуйстаПозовитеСотрудникаДляИзмененияПозиции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Позволяет выбрать различные товары из справочника и определить какие из них будут отправлены на печать".
        /// </summary>
        public static string ПозволяетВыбратьРазличныеТоварыИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать {
            get {
                return ResourceManager.GetString("ПозволяетВыбратьРазличныеТоварыИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Позволяет выбрать различных партнёроы из справочника и определить какие из них будут отправлены на печать".
        /// </summary>
        public static string ПозволяетВыбратьРазличныхПартнёроыИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать {
            get {
                return ResourceManager.GetString("ПозволяетВыбратьРазличныхПартнёроыИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Позволяет выбрать различных пользователей из справочника и определить какие из них будут отправлены на печать".
        /// </summary>
        public static string ПозволяетВыбратьРазличныхПользователейИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать {
            get {
                return ResourceManager.GetString("ПозволяетВыбратьРазличныхПользователейИзСправочникаИОпределитьКакиеИзНихБудутОтправленыНаПечать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Позволяет изменить цены товарам в операции по определённым условиям опция доступа если в операции присутствуют строки с товарами".
        /// </summary>
        public static string ПозволяетИзменитьЦеныТоварамВОперацииПоОпределённымУсловиямОпцияДоступаЕслиВОперацииПрисутствуютСтрокиСТоварами {
            get {
                return ResourceManager.GetString("ПозволяетИзменитьЦеныТоварамВОперацииПоОпределённымУсловиямОпцияДоступаЕслиВОперацииПрисутствуютСтрокиСТоварами", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Поиск".
        /// </summary>
        public static string Поиск {
            get {
                return ResourceManager.GetString("Поиск", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Поиск товара партнера консультанта".
        /// </summary>
        public static string ПоискТовараПартнераКонсультанта {
            get {
                return ResourceManager.GetString("ПоискТовараПартнераКонсультанта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать объект".
        /// </summary>
        public static string ПоказатьОбъект {
            get {
                return ResourceManager.GetString("ПоказатьОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать операцию".
        /// </summary>
        public static string ПоказатьОперацию {
            get {
                return ResourceManager.GetString("ПоказатьОперацию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать организацию".
        /// </summary>
        public static string ПоказатьОрганизацию {
            get {
                return ResourceManager.GetString("ПоказатьОрганизацию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать партнёра".
        /// </summary>
        public static string ПоказатьПартнёра {
            get {
                return ResourceManager.GetString("ПоказатьПартнёра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать пользователя".
        /// </summary>
        public static string ПоказатьПользователя {
            get {
                return ResourceManager.GetString("ПоказатьПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать товар".
        /// </summary>
        public static string ПоказатьТовар {
            get {
                return ResourceManager.GetString("ПоказатьТовар", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показать характеристику".
        /// </summary>
        public static string ПоказатьХарактеристику {
            get {
                return ResourceManager.GetString("ПоказатьХарактеристику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Показывать".
        /// </summary>
        public static string Показывать {
            get {
                return ResourceManager.GetString("Показывать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Полная".
        /// </summary>
        public static string Полная {
            get {
                return ResourceManager.GetString("Полная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Полный отчет".
        /// </summary>
        public static string ПолныйОтчет {
            get {
                return ResourceManager.GetString("ПолныйОтчет", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Полный переучёт".
        /// </summary>
        public static string ПолныйПереучёт {
            get {
                return ResourceManager.GetString("ПолныйПереучёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Полный переучёт будет проведён только в рамках выбранных групп для сброса ранее выбранных групп нажмите кнопку ещё раз туже кнопку опция доступна только для полного переучёта".
        /// </summary>
        public static string ПолныйПереучётБудетПроведёнТолькоВРамкахВыбранныхГруппДляСбросаРанееВыбранныхГруппНажмитеКнопкуЕщёРазТужеКнопкуОпцияДоступнаТолькоДляПолногоПереучёта {
            get {
                return ResourceManager.GetString("ПолныйПереучётБудетПроведёнТолькоВРамкахВыбранныхГруппДляСбросаРанееВыбранныхГруппНажмитеКнопкуЕщёРазТужеКнопкуОпцияДоступнаТолькоДляПолногоПереучёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Получены данные по X отчёту".
        /// </summary>
        public static string ПолученыДанныеПоXОтчёту {
            get {
                return ResourceManager.GetString("ПолученыДанныеПоXОтчёту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь вышел из фронта".
        /// </summary>
        public static string ПользовательВышелИзФронта {
            get {
                return ResourceManager.GetString("ПользовательВышелИзФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь изменил дату документа на будущее число".
        /// </summary>
        public static string ПользовательИзменилДатуДокументаНаБудущееЧисло {
            get {
                return ResourceManager.GetString("ПользовательИзменилДатуДокументаНаБудущееЧисло", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь изменил количество товара с на".
        /// </summary>
        public static string ПользовательИзменилКоличествоТовараСНа {
            get {
                return ResourceManager.GetString("ПользовательИзменилКоличествоТовараСНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь изменил настройку на".
        /// </summary>
        public static string ПользовательИзменилНастройкуНа {
            get {
                return ResourceManager.GetString("ПользовательИзменилНастройкуНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь изменил цену на для товара".
        /// </summary>
        public static string ПользовательИзменилЦенуНаДляТовара {
            get {
                return ResourceManager.GetString("ПользовательИзменилЦенуНаДляТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь подтвердил ввод в количество знаничения".
        /// </summary>
        public static string ПользовательПодтвердилВводВКоличествоЗнаничения {
            get {
                return ResourceManager.GetString("ПользовательПодтвердилВводВКоличествоЗнаничения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь подтвердил ввод в цену значения".
        /// </summary>
        public static string ПользовательПодтвердилВводВЦенуЗначения {
            get {
                return ResourceManager.GetString("ПользовательПодтвердилВводВЦенуЗначения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь подтвердил ввод количества этикеток для печати".
        /// </summary>
        public static string ПользовательПодтвердилВводКоличестваЭтикетокДляПечати {
            get {
                return ResourceManager.GetString("ПользовательПодтвердилВводКоличестваЭтикетокДляПечати", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь подтвердил очистку списка с выбранными товарами в менеджере печати этикеток".
        /// </summary>
        public static string ПользовательПодтвердилОчисткуСпискаСВыбраннымиТоварамиВМенеджереПечатиЭтикеток {
            get {
                return ResourceManager.GetString("ПользовательПодтвердилОчисткуСпискаСВыбраннымиТоварамиВМенеджереПечатиЭтикеток", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь подтвердил проведение документа задним числом".
        /// </summary>
        public static string ПользовательПодтвердилПроведениеДокументаЗаднимЧислом {
            get {
                return ResourceManager.GetString("ПользовательПодтвердилПроведениеДокументаЗаднимЧислом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пользователь подтвердил смену даты времени кассы".
        /// </summary>
        public static string ПользовательПодтвердилСменуДатыВремениКассы {
            get {
                return ResourceManager.GetString("ПользовательПодтвердилСменуДатыВремениКассы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Помощь".
        /// </summary>
        public static string Помощь {
            get {
                return ResourceManager.GetString("Помощь", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "После завершения загрузки установка начнется автоматически".
        /// </summary>
        public static string ПослеЗавершенияЗагрузкиУстановкаНачнетсяАвтоматически {
            get {
                return ResourceManager.GetString("ПослеЗавершенияЗагрузкиУстановкаНачнетсяАвтоматически", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "После операции".
        /// </summary>
        public static string ПослеОперации {
            get {
                return ResourceManager.GetString("ПослеОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "После промежуточного окончания".
        /// </summary>
        public static string ПослеПромежуточногоОкончания {
            get {
                return ResourceManager.GetString("ПослеПромежуточногоОкончания", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Последние 2 дня".
        /// </summary>
        public static string Последние2дня {
            get {
                return ResourceManager.GetString("Последние2дня", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Последняя приходная".
        /// </summary>
        public static string ПоследняяПриходная {
            get {
                return ResourceManager.GetString("ПоследняяПриходная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Последняя синхронизация была".
        /// </summary>
        public static string ПоследняяСинхронизацияБыла {
            get {
                return ResourceManager.GetString("ПоследняяСинхронизацияБыла", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Поставщику".
        /// </summary>
        public static string Поставщику {
            get {
                return ResourceManager.GetString("Поставщику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Потери".
        /// </summary>
        public static string Потери {
            get {
                return ResourceManager.GetString("Потери", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пошаговый мастер настройки базы данных".
        /// </summary>
        public static string ПошаговыйМастерНастройкиБазыДанных {
            get {
                return ResourceManager.GetString("ПошаговыйМастерНастройкиБазыДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Предпросмотр".
        /// </summary>
        public static string Предпросмотр {
            get {
                return ResourceManager.GetString("Предпросмотр", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Предыдущая".
        /// </summary>
        public static string Предыдущая {
            get {
                return ResourceManager.GetString("Предыдущая", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Предыдущий заказ".
        /// </summary>
        public static string ПредыдущийЗаказ {
            get {
                return ResourceManager.GetString("ПредыдущийЗаказ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При включенном режиме позволяет добавлять или удалять кнопки на вкладку избранное".
        /// </summary>
        public static string ПриВключенномРежимеПозволяетДобавлятьИлиУдалятьКнопкиНаВкладкуИзбранное {
            get {
                return ResourceManager.GetString("ПриВключенномРежимеПозволяетДобавлятьИлиУдалятьКнопкиНаВкладкуИзбранное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При входе пользователя".
        /// </summary>
        public static string ПриВходеПользователя {
            get {
                return ResourceManager.GetString("ПриВходеПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При переходе к заказу текущий список набранных позиций будет очищен желаете продолжить".
        /// </summary>
        public static string ПриПереходеКЗаказуТекущийСписокНабранныхПозицийБудетОчищенЖелаетеПродолжить {
            get {
                return ResourceManager.GetString("ПриПереходеКЗаказуТекущийСписокНабранныхПозицийБудетОчищенЖелаетеПродолжить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При создании или редакции шаблона для демонстрации полей будут использоваться 5 позиций".
        /// </summary>
        public static string ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоваться5Позиций {
            get {
                return ResourceManager.GetString("ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоваться5Позиций", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При создании или редакции шаблона для демонстрации полей будут использоваться выбранные позиции".
        /// </summary>
        public static string ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоватьсяВыбранныеПозиции {
            get {
                return ResourceManager.GetString("ПриСозданииИлиРедакцииШаблонаДляДемонстрацииПолейБудутИспользоватьсяВыбранныеПозиции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При сохранении операции будет выполнено полный переучёт все товары которые не попали в переучёт будет установлено нулевое количество".
        /// </summary>
        public static string ПриСохраненииОперацииБудетВыполненоПолныйПереучётВсеТоварыКоторыеНеПопалиВПереучётБудетУстановленоНулевоеКоличество {
            get {
                return ResourceManager.GetString("ПриСохраненииОперацииБудетВыполненоПолныйПереучётВсеТоварыКоторыеНеПопалиВПереучётБудетУстановленоНулевоеКоличество", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При сохранении операции будут подготовлены печатные формы документов по текущей операции".
        /// </summary>
        public static string ПриСохраненииОперацииБудутПодготовленыПечатныеФормыДокументовПоТекущейОперации {
            get {
                return ResourceManager.GetString("ПриСохраненииОперацииБудутПодготовленыПечатныеФормыДокументовПоТекущейОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При сохранении операции цены у товаров будут изменены сосгласно операции".
        /// </summary>
        public static string ПриСохраненииОперацииЦеныУТоваровБудутИзмененыСосгласноОперации {
            get {
                return ResourceManager.GetString("ПриСохраненииОперацииЦеныУТоваровБудутИзмененыСосгласноОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При установленной опции выполняется автоматическое сохранение операции как черновика через определённый интервал времени".
        /// </summary>
        public static string ПриУстановленнойОпцииВыполняетсяАвтоматическоеСохранениеОперацииКакЧерновикаЧерезОпределённыйИнтервалВремени {
            get {
                return ResourceManager.GetString("ПриУстановленнойОпцииВыполняетсяАвтоматическоеСохранениеОперацииКакЧерновикаЧерезОпределённыйИнтервалВремени", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При установленной опции после сканирования штрихкода и добавления товара в операцию будет открыто окно для ввода количества".
        /// </summary>
        public static string ПриУстановленнойОпцииПослеСканированияШтрихкодаИДобавленияТовараВОперациюБудетОткрытоОкноДляВводаКоличества {
            get {
                return ResourceManager.GetString("ПриУстановленнойОпцииПослеСканированияШтрихкодаИДобавленияТовараВОперациюБудетОткрытоОкноДляВводаКоличества", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "При установленной опции при сохранении операции будет открыто окно для ввода Email или телефона клиента для отправки электронного чека".
        /// </summary>
        public static string ПриУстановленнойОпцииПриСохраненииОперацииБудетОткрытоОкноДляВводаEmailИлиТелефонаКлиентаДляОтправкиЭлектронногоЧека {
            get {
                return ResourceManager.GetString("ПриУстановленнойОпцииПриСохраненииОперацииБудетОткрытоОкноДляВводаEmailИлиТелефонаКлиентаДляОтправкиЭлектронногоЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Признак маркируемого товар".
        /// </summary>
        public static string ПризнакМаркируемогоТовар {
            get {
                return ResourceManager.GetString("ПризнакМаркируемогоТовар", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Прикреплённый файл".
        /// </summary>
        public static string ПрикреплённыйФайл {
            get {
                return ResourceManager.GetString("ПрикреплённыйФайл", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Применение правил системы лояльности для просмотра результата".
        /// </summary>
        public static string ПрименениеПравилСистемыЛояльностиДляПросмотраРезультата {
            get {
                return ResourceManager.GetString("ПрименениеПравилСистемыЛояльностиДляПросмотраРезультата", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Применены правила".
        /// </summary>
        public static string ПримененыПравила {
            get {
                return ResourceManager.GetString("ПримененыПравила", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Применить настройки для всех пользователей или только для текущего".
        /// </summary>
        public static string ПрименитьНастройкиДляВсехПользователейИлиТолькоДляТекущего {
            get {
                return ResourceManager.GetString("ПрименитьНастройкиДляВсехПользователейИлиТолькоДляТекущего", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Применить правила".
        /// </summary>
        public static string ПрименитьПравила {
            get {
                return ResourceManager.GetString("ПрименитьПравила", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Применить правила системы лояльности".
        /// </summary>
        public static string ПрименитьПравилаСистемыЛояльности {
            get {
                return ResourceManager.GetString("ПрименитьПравилаСистемыЛояльности", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Примечание к заказу".
        /// </summary>
        public static string ПримечаниеКЗаказу {
            get {
                return ResourceManager.GetString("ПримечаниеКЗаказу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Примечание к операции".
        /// </summary>
        public static string ПримечаниеКОперации {
            get {
                return ResourceManager.GetString("ПримечаниеКОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Примечание к позиции".
        /// </summary>
        public static string ПримечаниеКПозиции {
            get {
                return ResourceManager.GetString("ПримечаниеКПозиции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Примечания".
        /// </summary>
        public static string Примечания {
            get {
                return ResourceManager.GetString("Примечания", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Принтер".
        /// </summary>
        public static string Принтер {
            get {
                return ResourceManager.GetString("Принтер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "#Принтер в Windows по умолчанию".
        /// </summary>
        public static string ПринтерВWindowsПоУмолчанию {
            get {
                return ResourceManager.GetString("ПринтерВWindowsПоУмолчанию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Принтер не выбран".
        /// </summary>
        public static string ПринтерНеВыбран {
            get {
                return ResourceManager.GetString("ПринтерНеВыбран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Принтеры".
        /// </summary>
        public static string Принтеры {
            get {
                return ResourceManager.GetString("Принтеры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приоритет".
        /// </summary>
        public static string Приоритет {
            get {
                return ResourceManager.GetString("Приоритет", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Присутствует не зафиксированный товар проведение операции не возможно".
        /// </summary>
        public static string ПрисутствуетНеЗафиксированныйТоварПроведениеОперацииНеВозможно {
            get {
                return ResourceManager.GetString("ПрисутствуетНеЗафиксированныйТоварПроведениеОперацииНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Присутствуют товары с нулевым количеством проведение операции не возможно".
        /// </summary>
        public static string ПрисутствуютТоварыСНулевымКоличествомПроведениеОперацииНеВозможно {
            get {
                return ResourceManager.GetString("ПрисутствуютТоварыСНулевымКоличествомПроведениеОперацииНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Присутствуют товары у которых не выбрана характеристика проведение операции не возможно".
        /// </summary>
        public static string ПрисутствуютТоварыУКоторыхНеВыбранаХарактеристикаПроведениеОперацииНеВозможно {
            get {
                return ResourceManager.GetString("ПрисутствуютТоварыУКоторыхНеВыбранаХарактеристикаПроведениеОперацииНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приходная или продажная стоимость в зависимости от операции".
        /// </summary>
        public static string ПриходнаяИлиПродажнаяСтоимостьВЗависимостиОтОперации {
            get {
                return ResourceManager.GetString("ПриходнаяИлиПродажнаяСтоимостьВЗависимостиОтОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приходная цена".
        /// </summary>
        public static string ПриходнаяЦена {
            get {
                return ResourceManager.GetString("ПриходнаяЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приходная цена больше продажной".
        /// </summary>
        public static string ПриходнаяЦенаБольшеПродажной {
            get {
                return ResourceManager.GetString("ПриходнаяЦенаБольшеПродажной", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приходный кассовый ордер".
        /// </summary>
        public static string ПриходныйКассовыйОрдер {
            get {
                return ResourceManager.GetString("ПриходныйКассовыйОрдер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Приёмка".
        /// </summary>
        public static string Приёмка {
            get {
                return ResourceManager.GetString("Приёмка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Проблемы с доступом к базе данных пожалуйста обратитесь к специалисту".
        /// </summary>
        public static string ПроблемыСДоступомКБазеДанныхПожалуйстаОбратитесьКСпециалисту {
            get {
                return ResourceManager.GetString("ПроблемыСДоступомКБазеДанныхПожалуйстаОбратитесьКСпециалисту", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Проверка выключена".
        /// </summary>
        public static string ПроверкаВыключена {
            get {
                return ResourceManager.GetString("ПроверкаВыключена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Проверка даты и времени между кассой и компьютером".
        /// </summary>
        public static string ПроверкаДатыИВремениМеждуКассойИКомпьютером {
            get {
                return ResourceManager.GetString("ПроверкаДатыИВремениМеждуКассойИКомпьютером", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Проверка фискального регистратора пожалуйста подождите".
        /// </summary>
        public static string ПроверкаФискальногоРегистратораПожалуйстаПодождите {
            get {
                return ResourceManager.GetString("ПроверкаФискальногоРегистратораПожалуйстаПодождите", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Программа удалённого доступа не доступна по указанному пути проверьте путь в настройках программы".
        /// </summary>
        public static string ПрограммаУдалённогоДоступаНеДоступнаПоУказанномуПутиПроверьтеПутьВНастройкахПрограммы {
            get {
                return ResourceManager.GetString("ПрограммаУдалённогоДоступаНеДоступнаПоУказанномуПутиПроверьтеПутьВНастройкахПрограммы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Прогресс".
        /// </summary>
        public static string Прогресс {
            get {
                return ResourceManager.GetString("Прогресс", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Продажная цена".
        /// </summary>
        public static string ПродажнаяЦена {
            get {
                return ResourceManager.GetString("ПродажнаяЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Производитель с указанным значением не найден".
        /// </summary>
        public static string ПроизводительСУказаннымЗначениемНеНайден {
            get {
                return ResourceManager.GetString("ПроизводительСУказаннымЗначениемНеНайден", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пропуск".
        /// </summary>
        public static string Пропуск {
            get {
                return ResourceManager.GetString("Пропуск", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Пропускать".
        /// </summary>
        public static string Пропускать {
            get {
                return ResourceManager.GetString("Пропускать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Процедура обновления данных может занять некоторое время вы действительно хотите продолжить".
        /// </summary>
        public static string ПроцедураОбновленияДанныхМожетЗанятьНекотороеВремяВыДействительноХотитеПродолжить {
            get {
                return ResourceManager.GetString("ПроцедураОбновленияДанныхМожетЗанятьНекотороеВремяВыДействительноХотитеПродолжить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Работа с клиентом".
        /// </summary>
        public static string РаботаСКлиентом {
            get {
                return ResourceManager.GetString("РаботаСКлиентом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Работа с одной СНО".
        /// </summary>
        public static string РаботаСОднойСНО {
            get {
                return ResourceManager.GetString("РаботаСОднойСНО", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Работа с поставщиком".
        /// </summary>
        public static string РаботаСПоставщиком {
            get {
                return ResourceManager.GetString("РаботаСПоставщиком", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разборка".
        /// </summary>
        public static string Разборка {
            get {
                return ResourceManager.GetString("Разборка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Размер".
        /// </summary>
        public static string Размер {
            get {
                return ResourceManager.GetString("Размер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Размер загружаемого файла не может превышать кб".
        /// </summary>
        public static string РазмерЗагружаемогоФайлаНеМожетПревышатьКб {
            get {
                return ResourceManager.GetString("РазмерЗагружаемогоФайлаНеМожетПревышатьКб", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разница".
        /// </summary>
        public static string Разница {
            get {
                return ResourceManager.GetString("Разница", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разница даты времени кассы и компьютера больше 24 часов".
        /// </summary>
        public static string РазницаДатыВремениКассыИКомпьютераБольше24Часов {
            get {
                return ResourceManager.GetString("РазницаДатыВремениКассыИКомпьютераБольше24Часов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разное".
        /// </summary>
        public static string Разное {
            get {
                return ResourceManager.GetString("Разное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разрешен".
        /// </summary>
        public static string Разрешен {
            get {
                return ResourceManager.GetString("Разрешен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разрешена".
        /// </summary>
        public static string Разрешена {
            get {
                return ResourceManager.GetString("Разрешена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Разрешено".
        /// </summary>
        public static string Разрешено {
            get {
                return ResourceManager.GetString("Разрешено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Расположить вертикально".
        /// </summary>
        public static string РасположитьВертикально {
            get {
                return ResourceManager.GetString("РасположитьВертикально", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Расположить горизонтально".
        /// </summary>
        public static string РасположитьГоризонтально {
            get {
                return ResourceManager.GetString("РасположитьГоризонтально", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Растянуть изображение".
        /// </summary>
        public static string РастянутьИзображение {
            get {
                return ResourceManager.GetString("РастянутьИзображение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Расходный кассовый ордер".
        /// </summary>
        public static string РасходныйКассовыйОрдер {
            get {
                return ResourceManager.GetString("РасходныйКассовыйОрдер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Расширенный".
        /// </summary>
        public static string Расширенный {
            get {
                return ResourceManager.GetString("Расширенный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редактирование характеристики".
        /// </summary>
        public static string РедактированиеХарактеристики {
            get {
                return ResourceManager.GetString("РедактированиеХарактеристики", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редактор шаблонов".
        /// </summary>
        public static string РедакторШаблонов {
            get {
                return ResourceManager.GetString("РедакторШаблонов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция данных рекламы".
        /// </summary>
        public static string РедакцияДанныхРекламы {
            get {
                return ResourceManager.GetString("РедакцияДанныхРекламы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция документа".
        /// </summary>
        public static string РедакцияДокумента {
            get {
                return ResourceManager.GetString("РедакцияДокумента", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция единицы измерения".
        /// </summary>
        public static string РедакцияЕдиницыИзмерения {
            get {
                return ResourceManager.GetString("РедакцияЕдиницыИзмерения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция кранов".
        /// </summary>
        public static string РедакцияКранов {
            get {
                return ResourceManager.GetString("РедакцияКранов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция оборудования".
        /// </summary>
        public static string РедакцияОборудования {
            get {
                return ResourceManager.GetString("РедакцияОборудования", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция объекта".
        /// </summary>
        public static string РедакцияОбъекта {
            get {
                return ResourceManager.GetString("РедакцияОбъекта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция партнёра".
        /// </summary>
        public static string РедакцияПартнёра {
            get {
                return ResourceManager.GetString("РедакцияПартнёра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция слайда рекламной компании".
        /// </summary>
        public static string РедакцияСлайдаРекламнойКомпании {
            get {
                return ResourceManager.GetString("РедакцияСлайдаРекламнойКомпании", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция товара ID".
        /// </summary>
        public static string РедакцияТовараID {
            get {
                return ResourceManager.GetString("РедакцияТовараID", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Редакция устройства".
        /// </summary>
        public static string РедакцияУстройства {
            get {
                return ResourceManager.GetString("РедакцияУстройства", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Режим настройки избранного".
        /// </summary>
        public static string РежимНастройкиИзбранного {
            get {
                return ResourceManager.GetString("РежимНастройкиИзбранного", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Режим настройки интерфейса отключен настройки сохранены".
        /// </summary>
        public static string РежимНастройкиИнтерфейсаОтключенНастройкиСохранены {
            get {
                return ResourceManager.GetString("РежимНастройкиИнтерфейсаОтключенНастройкиСохранены", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Режим редакции печатной формы".
        /// </summary>
        public static string РежимРедакцииПечатнойФормы {
            get {
                return ResourceManager.GetString("РежимРедакцииПечатнойФормы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Результат".
        /// </summary>
        public static string Результат {
            get {
                return ResourceManager.GetString("Результат", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Результат или ингредиенты".
        /// </summary>
        public static string РезультатИлиИнгредиенты {
            get {
                return ResourceManager.GetString("РезультатИлиИнгредиенты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Россия".
        /// </summary>
        public static string Россия {
            get {
                return ResourceManager.GetString("Россия", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ручное внечесение списение бонусов из фронта".
        /// </summary>
        public static string РучноеВнечесениеСписениеБонусовИзФронта {
            get {
                return ResourceManager.GetString("РучноеВнечесениеСписениеБонусовИзФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ручной ввод".
        /// </summary>
        public static string РучнойВвод {
            get {
                return ResourceManager.GetString("РучнойВвод", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "С поиском".
        /// </summary>
        public static string СПоиском {
            get {
                return ResourceManager.GetString("СПоиском", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сайт".
        /// </summary>
        public static string Сайт {
            get {
                return ResourceManager.GetString("Сайт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Самовывоз".
        /// </summary>
        public static string Самовывоз {
            get {
                return ResourceManager.GetString("Самовывоз", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Самолёт".
        /// </summary>
        public static string Самолёт {
            get {
                return ResourceManager.GetString("Самолёт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сборка и".
        /// </summary>
        public static string СборкаИ {
            get {
                return ResourceManager.GetString("СборкаИ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сбрасывать опцию".
        /// </summary>
        public static string СбрасыватьОпцию {
            get {
                return ResourceManager.GetString("СбрасыватьОпцию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сброс".
        /// </summary>
        public static string Сброс {
            get {
                return ResourceManager.GetString("Сброс", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сброс групп".
        /// </summary>
        public static string СбросГрупп {
            get {
                return ResourceManager.GetString("СбросГрупп", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сбросить выбранные группы товаров для полного переучёта".
        /// </summary>
        public static string СброситьВыбранныеГруппыТоваровДляПолногоПереучёта {
            get {
                return ResourceManager.GetString("СброситьВыбранныеГруппыТоваровДляПолногоПереучёта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сверка итогов".
        /// </summary>
        public static string СверкаИтогов {
            get {
                return ResourceManager.GetString("СверкаИтогов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сверка итогов по терминалу выполнена успешно".
        /// </summary>
        public static string СверкаИтоговПоТерминалуВыполненаУспешно {
            get {
                return ResourceManager.GetString("СверкаИтоговПоТерминалуВыполненаУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Свернуть развернуть панель".
        /// </summary>
        public static string СвернутьРазвернутьПанель {
            get {
                return ResourceManager.GetString("СвернутьРазвернутьПанель", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Свободны".
        /// </summary>
        public static string Свободны {
            get {
                return ResourceManager.GetString("Свободны", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сводка".
        /// </summary>
        public static string Сводка {
            get {
                return ResourceManager.GetString("Сводка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сводка по заказанным товарам".
        /// </summary>
        public static string СводкаПоЗаказаннымТоварам {
            get {
                return ResourceManager.GetString("СводкаПоЗаказаннымТоварам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Свойства драйвера".
        /// </summary>
        public static string СвойстваДрайвера {
            get {
                return ResourceManager.GetString("СвойстваДрайвера", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Свойства столбцов таблицы".
        /// </summary>
        public static string СвойстваСтолбцовТаблицы {
            get {
                return ResourceManager.GetString("СвойстваСтолбцовТаблицы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Своё".
        /// </summary>
        public static string Своё {
            get {
                return ResourceManager.GetString("Своё", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Связать с устройством".
        /// </summary>
        public static string СвязатьСУстройством {
            get {
                return ResourceManager.GetString("СвязатьСУстройством", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сгруппировать позиции".
        /// </summary>
        public static string СгруппироватьПозиции {
            get {
                return ResourceManager.GetString("СгруппироватьПозиции", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сдача".
        /// </summary>
        public static string Сдача {
            get {
                return ResourceManager.GetString("Сдача", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сделайте приход товаров укажите цены и количества поступившего товара".
        /// </summary>
        public static string СделайтеПриходТоваровУкажитеЦеныИКоличестваПоступившегоТовара {
            get {
                return ResourceManager.GetString("СделайтеПриходТоваровУкажитеЦеныИКоличестваПоступившегоТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сервер".
        /// </summary>
        public static string Сервер {
            get {
                return ResourceManager.GetString("Сервер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сервис".
        /// </summary>
        public static string Сервис {
            get {
                return ResourceManager.GetString("Сервис", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Серийный ФР или ФН".
        /// </summary>
        public static string СерийныйФРИлиФН {
            get {
                return ResourceManager.GetString("СерийныйФРИлиФН", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сжимать изображение".
        /// </summary>
        public static string СжиматьИзображение {
            get {
                return ResourceManager.GetString("СжиматьИзображение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Синхронизировано".
        /// </summary>
        public static string Синхронизировано {
            get {
                return ResourceManager.GetString("Синхронизировано", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Система".
        /// </summary>
        public static string Система {
            get {
                return ResourceManager.GetString("Система", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Система налогооблажения".
        /// </summary>
        public static string СистемаНалогооблажения {
            get {
                return ResourceManager.GetString("СистемаНалогооблажения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачать драйвера".
        /// </summary>
        public static string СкачатьДрайвера {
            get {
                return ResourceManager.GetString("СкачатьДрайвера", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачать и установить MSSQL Local DB2014 не для работы по сети".
        /// </summary>
        public static string СкачатьИУстановитьMSSQLLocalDB2014НеДляРаботыПоСети {
            get {
                return ResourceManager.GetString("СкачатьИУстановитьMSSQLLocalDB2014НеДляРаботыПоСети", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачать и установить MSSQL Server 2014 Express".
        /// </summary>
        public static string СкачатьИУстановитьMSSQLServer2014Express {
            get {
                return ResourceManager.GetString("СкачатьИУстановитьMSSQLServer2014Express", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачать и установить архиватор баз даных Sql Backup And FTP".
        /// </summary>
        public static string СкачатьИУстановитьАрхиваторБазДаныхSqlBackupAndFTP {
            get {
                return ResourceManager.GetString("СкачатьИУстановитьАрхиваторБазДаныхSqlBackupAndFTP", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачивание и установка".
        /// </summary>
        public static string СкачиваниеИУстановка {
            get {
                return ResourceManager.GetString("СкачиваниеИУстановка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачивание и установка MSSQL Server настройка подключения к серверу и создание базы данных".
        /// </summary>
        public static string СкачиваниеИУстановкаMSSQLServerНастройкаПодключенияКСерверуИСозданиеБазыДанных {
            get {
                return ResourceManager.GetString("СкачиваниеИУстановкаMSSQLServerНастройкаПодключенияКСерверуИСозданиеБазыДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачивание и установка утилиты SQL Backup And FTP для резервного копирования базы данных".
        /// </summary>
        public static string СкачиваниеИУстановкаУтилитыSQLBackupAndFTPДляРезервногоКопированияБазыДанных {
            get {
                return ResourceManager.GetString("СкачиваниеИУстановкаУтилитыSQLBackupAndFTPДляРезервногоКопированияБазыДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скачивание не завершено будет продолжено в фоновом режиме".
        /// </summary>
        public static string СкачиваниеНеЗавершеноБудетПродолженоВФоновомРежиме {
            get {
                return ResourceManager.GetString("СкачиваниеНеЗавершеноБудетПродолженоВФоновомРежиме", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скидка в зависимости от даты выкладки товара".
        /// </summary>
        public static string СкидкаВЗависимостиОтДатыВыкладкиТовара {
            get {
                return ResourceManager.GetString("СкидкаВЗависимостиОтДатыВыкладкиТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скидка дня".
        /// </summary>
        public static string СкидкаДня {
            get {
                return ResourceManager.GetString("СкидкаДня", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скидка превышает максимально допустимую для вашего пользователя".
        /// </summary>
        public static string СкидкаПревышаетМаксимальноДопустимуюДляВашегоПользователя {
            get {
                return ResourceManager.GetString("СкидкаПревышаетМаксимальноДопустимуюДляВашегоПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скорость".
        /// </summary>
        public static string Скорость {
            get {
                return ResourceManager.GetString("Скорость", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скрывать".
        /// </summary>
        public static string Скрывать {
            get {
                return ResourceManager.GetString("Скрывать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скрывать автоматически".
        /// </summary>
        public static string СкрыватьАвтоматически {
            get {
                return ResourceManager.GetString("СкрыватьАвтоматически", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скрыт".
        /// </summary>
        public static string Скрыт {
            get {
                return ResourceManager.GetString("Скрыт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скрытый".
        /// </summary>
        public static string Скрытый {
            get {
                return ResourceManager.GetString("Скрытый", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Скрыть".
        /// </summary>
        public static string Скрыть {
            get {
                return ResourceManager.GetString("Скрыть", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Следуйте действиям на RN терминале".
        /// </summary>
        public static string СледуйтеДействиямНаRNтерминале {
            get {
                return ResourceManager.GetString("СледуйтеДействиямНаRNтерминале", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Следующая".
        /// </summary>
        public static string Следующая {
            get {
                return ResourceManager.GetString("Следующая", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Следующий заказ".
        /// </summary>
        public static string СледующийЗаказ {
            get {
                return ResourceManager.GetString("СледующийЗаказ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Служ чек".
        /// </summary>
        public static string СлужЧек {
            get {
                return ResourceManager.GetString("СлужЧек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Служебный".
        /// </summary>
        public static string Служебный {
            get {
                return ResourceManager.GetString("Служебный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Служебный объект".
        /// </summary>
        public static string СлужебныйОбъект {
            get {
                return ResourceManager.GetString("СлужебныйОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Служебный чек распечатан успешно документ закрыт".
        /// </summary>
        public static string СлужебныйЧекРаспечатанУспешноДокументЗакрыт {
            get {
                return ResourceManager.GetString("СлужебныйЧекРаспечатанУспешноДокументЗакрыт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Смена превысила 24 часа будет предпринята попытка снятия Z отчета".
        /// </summary>
        public static string СменаПревысила24ЧасаБудетПредпринятаПопыткаСнятияZОтчета {
            get {
                return ResourceManager.GetString("СменаПревысила24ЧасаБудетПредпринятаПопыткаСнятияZОтчета", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Смена превысила 24 часа было выполнено снятие Z отчета повторите операцию".
        /// </summary>
        public static string СменаПревысила24ЧасаБылоВыполненоСнятиеZОтчетаПовторитеОперацию {
            get {
                return ResourceManager.GetString("СменаПревысила24ЧасаБылоВыполненоСнятиеZОтчетаПовторитеОперацию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Смена уже закрыта повторное снятие Z отчета не возможно".
        /// </summary>
        public static string СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно {
            get {
                return ResourceManager.GetString("СменаУжеЗакрытаПовторноеСнятиеZОтчетаНеВозможно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сменить базу".
        /// </summary>
        public static string СменитьБазу {
            get {
                return ResourceManager.GetString("СменитьБазу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Снимок с камеры".
        /// </summary>
        public static string СнимокСКамеры {
            get {
                return ResourceManager.GetString("СнимокСКамеры", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Снять отметки со всех групп".
        /// </summary>
        public static string СнятьОтметкиСоВсехГрупп {
            get {
                return ResourceManager.GetString("СнятьОтметкиСоВсехГрупп", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Совпадений не найдено".
        /// </summary>
        public static string СовпаденийНеНайдено {
            get {
                return ResourceManager.GetString("СовпаденийНеНайдено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Соединение с MSSQL Server установлено".
        /// </summary>
        public static string СоединениеСMSSQLServerУстановлено {
            get {
                return ResourceManager.GetString("СоединениеСMSSQLServerУстановлено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Соединение с базой данных успешно установлено".
        /// </summary>
        public static string СоединениеСБазойДанныхУспешноУстановлено {
            get {
                return ResourceManager.GetString("СоединениеСБазойДанныхУспешноУстановлено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создан кран".
        /// </summary>
        public static string СозданКран {
            get {
                return ResourceManager.GetString("СозданКран", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создан объект".
        /// </summary>
        public static string СозданОбъект {
            get {
                return ResourceManager.GetString("СозданОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создан партнёр".
        /// </summary>
        public static string СозданПартнёр {
            get {
                return ResourceManager.GetString("СозданПартнёр", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создан слайд для рекламной компании".
        /// </summary>
        public static string СозданСлайдДляРекламнойКомпании {
            get {
                return ResourceManager.GetString("СозданСлайдДляРекламнойКомпании", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создан товар CID код имя".
        /// </summary>
        public static string СозданТоварCIDКодИмя {
            get {
                return ResourceManager.GetString("СозданТоварCIDКодИмя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создана единица измерения".
        /// </summary>
        public static string СозданаЕдиницаИзмерения {
            get {
                return ResourceManager.GetString("СозданаЕдиницаИзмерения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создана новая реклама".
        /// </summary>
        public static string СозданаНоваяРеклама {
            get {
                return ResourceManager.GetString("СозданаНоваяРеклама", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создана новая характеристика к товару с".
        /// </summary>
        public static string СозданаНоваяХарактеристикаКТоваруС {
            get {
                return ResourceManager.GetString("СозданаНоваяХарактеристикаКТоваруС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создание единицы измерения завершилось не успешно возможна проблема с доступом к базе данных".
        /// </summary>
        public static string СозданиеЕдиницыИзмеренияЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("СозданиеЕдиницыИзмеренияЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создание новой базы данных".
        /// </summary>
        public static string СозданиеНовойБазыДанных {
            get {
                return ResourceManager.GetString("СозданиеНовойБазыДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создание новой базы данных и первичная настройка".
        /// </summary>
        public static string СозданиеНовойБазыДанныхИПервичнаяНастройка {
            get {
                return ResourceManager.GetString("СозданиеНовойБазыДанныхИПервичнаяНастройка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создание объекта завершилось не успешно возможна проблема с доступом к базе данных".
        /// </summary>
        public static string СозданиеОбъектаЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("СозданиеОбъектаЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создание партнёра завершилось не успешно возможна проблема с доступом к базе данных".
        /// </summary>
        public static string СозданиеПартнёраЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных {
            get {
                return ResourceManager.GetString("СозданиеПартнёраЗавершилосьНеУспешноВозможнаПроблемаСДоступомКБазеДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создание уведомления завершилось не успешно".
        /// </summary>
        public static string СозданиеУведомленияЗавершилосьНеУспешно {
            get {
                return ResourceManager.GetString("СозданиеУведомленияЗавершилосьНеУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создано оборудование".
        /// </summary>
        public static string СозданоОборудование {
            get {
                return ResourceManager.GetString("СозданоОборудование", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создано уведомление".
        /// </summary>
        public static string СозданоУведомление {
            get {
                return ResourceManager.GetString("СозданоУведомление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создать базу данных".
        /// </summary>
        public static string СоздатьБазуДанных {
            get {
                return ResourceManager.GetString("СоздатьБазуДанных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создать на основании".
        /// </summary>
        public static string СоздатьНаОсновании {
            get {
                return ResourceManager.GetString("СоздатьНаОсновании", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создать операцию".
        /// </summary>
        public static string СоздатьОперацию {
            get {
                return ResourceManager.GetString("СоздатьОперацию", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Создать характеристику".
        /// </summary>
        public static string СоздатьХарактеристику {
            get {
                return ResourceManager.GetString("СоздатьХарактеристику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Солнце пустыни".
        /// </summary>
        public static string СолнцеПустыни {
            get {
                return ResourceManager.GetString("СолнцеПустыни", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сообщение в техподдержку".
        /// </summary>
        public static string СообщениеВТехподдержку {
            get {
                return ResourceManager.GetString("СообщениеВТехподдержку", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сообщение слишком много кнопок товаров для запуска фронта".
        /// </summary>
        public static string СообщениеСлишкомМногоКнопокТоваровДляЗапускаФронта {
            get {
                return ResourceManager.GetString("СообщениеСлишкомМногоКнопокТоваровДляЗапускаФронта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Составляющие".
        /// </summary>
        public static string Составляющие {
            get {
                return ResourceManager.GetString("Составляющие", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Составляющие или рецепты".
        /// </summary>
        public static string СоставляющиеИлиРецепты {
            get {
                return ResourceManager.GetString("СоставляющиеИлиРецепты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Состояния RN ожидание действий пользователя".
        /// </summary>
        public static string СостоянияRNОжиданиеДействийПользователя {
            get {
                return ResourceManager.GetString("СостоянияRNОжиданиеДействийПользователя", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранен и проведён документ для объекта".
        /// </summary>
        public static string СохраненИПроведёнДокументДляОбъекта {
            get {
                return ResourceManager.GetString("СохраненИПроведёнДокументДляОбъекта", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранение".
        /// </summary>
        public static string Сохранение {
            get {
                return ResourceManager.GetString("Сохранение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранение не возможно для редактирования документа переведите его в черновик".
        /// </summary>
        public static string СохранениеНеВозможноДляРедактированияДокументаПереведитеЕгоВЧерновик {
            get {
                return ResourceManager.GetString("СохранениеНеВозможноДляРедактированияДокументаПереведитеЕгоВЧерновик", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранение не возможно документ переоценки доступен только для просмотра".
        /// </summary>
        public static string СохранениеНеВозможноДокументПереоценкиДоступенТолькоДляПросмотра {
            get {
                return ResourceManager.GetString("СохранениеНеВозможноДокументПереоценкиДоступенТолькоДляПросмотра", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранение не возможно нет доступных COM портов".
        /// </summary>
        public static string СохранениеНеВозможноНетДоступныхCOMПортов {
            get {
                return ResourceManager.GetString("СохранениеНеВозможноНетДоступныхCOMПортов", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранение невозможно штрихкод пустой или имеет недопустимую длину".
        /// </summary>
        public static string СохранениеНевозможноШтрихкодПустойИлиИмеетНедопустимуюДлину {
            get {
                return ResourceManager.GetString("СохранениеНевозможноШтрихкодПустойИлиИмеетНедопустимуюДлину", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранение операции".
        /// </summary>
        public static string СохранениеОперации {
            get {
                return ResourceManager.GetString("СохранениеОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранить в черновик".
        /// </summary>
        public static string СохранитьВЧерновик {
            get {
                return ResourceManager.GetString("СохранитьВЧерновик", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранить и закрыть".
        /// </summary>
        public static string СохранитьИЗакрыть {
            get {
                return ResourceManager.GetString("СохранитьИЗакрыть", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сохранить и провести".
        /// </summary>
        public static string СохранитьИПровести {
            get {
                return ResourceManager.GetString("СохранитьИПровести", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сочетание клавиш для".
        /// </summary>
        public static string СочетаниеКлавишДля {
            get {
                return ResourceManager.GetString("СочетаниеКлавишДля", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Специальные".
        /// </summary>
        public static string Специальные {
            get {
                return ResourceManager.GetString("Специальные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Список по первым символам".
        /// </summary>
        public static string СписокПоПервымСимволам {
            get {
                return ResourceManager.GetString("СписокПоПервымСимволам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Список с выбранными товарами будет очищен желаете продолжить".
        /// </summary>
        public static string СписокСВыбраннымиТоварамиБудетОчищенЖелаетеПродолжить {
            get {
                return ResourceManager.GetString("СписокСВыбраннымиТоварамиБудетОчищенЖелаетеПродолжить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Список с ценой кол вом по первым символам".
        /// </summary>
        public static string СписокСЦенойКолВомПоПервымСимволам {
            get {
                return ResourceManager.GetString("СписокСЦенойКолВомПоПервымСимволам", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Список с ценой кол вом по совпадению".
        /// </summary>
        public static string СписокСЦенойКолВомПоСовпадению {
            get {
                return ResourceManager.GetString("СписокСЦенойКолВомПоСовпадению", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Справка".
        /// </summary>
        public static string Справка {
            get {
                return ResourceManager.GetString("Справка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Справочник".
        /// </summary>
        public static string Справочник {
            get {
                return ResourceManager.GetString("Справочник", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Справочника товаров".
        /// </summary>
        public static string СправочникаТоваров {
            get {
                return ResourceManager.GetString("СправочникаТоваров", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Справочники".
        /// </summary>
        public static string Справочники {
            get {
                return ResourceManager.GetString("Справочники", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Срок годности".
        /// </summary>
        public static string СрокГодности {
            get {
                return ResourceManager.GetString("СрокГодности", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ст ть".
        /// </summary>
        public static string СтТь {
            get {
                return ResourceManager.GetString("СтТь", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ст ть без НДС".
        /// </summary>
        public static string СтТьБезНДС {
            get {
                return ResourceManager.GetString("СтТьБезНДС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ст ть прих или прод".
        /// </summary>
        public static string СтТьПрихИлиПрод {
            get {
                return ResourceManager.GetString("СтТьПрихИлиПрод", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ставка НДС".
        /// </summary>
        public static string СтавкаНДС {
            get {
                return ResourceManager.GetString("СтавкаНДС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стандартная".
        /// </summary>
        public static string Стандартная {
            get {
                return ResourceManager.GetString("Стандартная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стандартная с фоном текста".
        /// </summary>
        public static string СтандартнаяСФономТекста {
            get {
                return ResourceManager.GetString("СтандартнаяСФономТекста", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стандартное".
        /// </summary>
        public static string Стандартное {
            get {
                return ResourceManager.GetString("Стандартное", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стандартный".
        /// </summary>
        public static string Стандартный {
            get {
                return ResourceManager.GetString("Стандартный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стандартный с избранными товарами".
        /// </summary>
        public static string СтандартныйСИзбраннымиТоварами {
            get {
                return ResourceManager.GetString("СтандартныйСИзбраннымиТоварами", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стол".
        /// </summary>
        public static string Стол {
            get {
                return ResourceManager.GetString("Стол", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Стол удалён".
        /// </summary>
        public static string СтолУдалён {
            get {
                return ResourceManager.GetString("СтолУдалён", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Столы на которых играют".
        /// </summary>
        public static string СтолыНаКоторыхИграют {
            get {
                return ResourceManager.GetString("СтолыНаКоторыхИграют", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Столы на уборке".
        /// </summary>
        public static string СтолыНаУборке {
            get {
                return ResourceManager.GetString("СтолыНаУборке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Строк".
        /// </summary>
        public static string Строк {
            get {
                return ResourceManager.GetString("Строк", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Строк кол во".
        /// </summary>
        public static string СтрокКолВо {
            get {
                return ResourceManager.GetString("СтрокКолВо", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сумма".
        /// </summary>
        public static string Сумма {
            get {
                return ResourceManager.GetString("Сумма", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сумма значение".
        /// </summary>
        public static string СуммаЗначение {
            get {
                return ResourceManager.GetString("СуммаЗначение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сумма НДС".
        /// </summary>
        public static string СуммаНДС {
            get {
                return ResourceManager.GetString("СуммаНДС", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сумма приходные значение".
        /// </summary>
        public static string СуммаПриходныеЗначение {
            get {
                return ResourceManager.GetString("СуммаПриходныеЗначение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сумма продажные значение".
        /// </summary>
        public static string СуммаПродажныеЗначение {
            get {
                return ResourceManager.GetString("СуммаПродажныеЗначение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Суммирующиеся столбцы".
        /// </summary>
        public static string СуммирующиесяСтолбцы {
            get {
                return ResourceManager.GetString("СуммирующиесяСтолбцы", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Сформировать".
        /// </summary>
        public static string Сформировать {
            get {
                return ResourceManager.GetString("Сформировать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Схема".
        /// </summary>
        public static string Схема {
            get {
                return ResourceManager.GetString("Схема", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Счёт на".
        /// </summary>
        public static string СчётНа {
            get {
                return ResourceManager.GetString("СчётНа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Таблица".
        /// </summary>
        public static string Таблица {
            get {
                return ResourceManager.GetString("Таблица", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Текущий".
        /// </summary>
        public static string Текущий {
            get {
                return ResourceManager.GetString("Текущий", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Текущий клиент".
        /// </summary>
        public static string ТекущийКлиент {
            get {
                return ResourceManager.GetString("ТекущийКлиент", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Текущий консультант".
        /// </summary>
        public static string ТекущийКонсультант {
            get {
                return ResourceManager.GetString("ТекущийКонсультант", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Текущий объект".
        /// </summary>
        public static string ТекущийОбъект {
            get {
                return ResourceManager.GetString("ТекущийОбъект", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Текущий пользователь".
        /// </summary>
        public static string ТекущийПользователь {
            get {
                return ResourceManager.GetString("ТекущийПользователь", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тема".
        /// </summary>
        public static string Тема {
            get {
                return ResourceManager.GetString("Тема", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тема интерфейса".
        /// </summary>
        public static string ТемаИнтерфейса {
            get {
                return ResourceManager.GetString("ТемаИнтерфейса", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тест".
        /// </summary>
        public static string Тест {
            get {
                return ResourceManager.GetString("Тест", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тестирование SMTP".
        /// </summary>
        public static string ТестированиеSMTP {
            get {
                return ResourceManager.GetString("ТестированиеSMTP", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тестовое письмо для проверки SMTP".
        /// </summary>
        public static string ТестовоеПисьмоДляПроверкиSMTP {
            get {
                return ResourceManager.GetString("ТестовоеПисьмоДляПроверкиSMTP", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тип".
        /// </summary>
        public static string Тип {
            get {
                return ResourceManager.GetString("Тип", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тип данного товара не является товар с характеристикой хотите изменить тип и создать характеристику".
        /// </summary>
        public static string ТипДанногоТовараНеЯвляетсяТоварСХарактеристикойХотитеИзменитьТипИСоздатьХарактеристику {
            get {
                return ResourceManager.GetString("ТипДанногоТовараНеЯвляетсяТоварСХарактеристикойХотитеИзменитьТипИСоздатьХарактеристику", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тип оплаты".
        /// </summary>
        public static string ТипОплаты {
            get {
                return ResourceManager.GetString("ТипОплаты", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тип подключения".
        /// </summary>
        public static string ТипПодключения {
            get {
                return ResourceManager.GetString("ТипПодключения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тип чека".
        /// </summary>
        public static string ТипЧека {
            get {
                return ResourceManager.GetString("ТипЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар".
        /// </summary>
        public static string Товар {
            get {
                return ResourceManager.GetString("Товар", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар добавлен автоматически".
        /// </summary>
        public static string ТоварДобавленАвтоматически {
            get {
                return ResourceManager.GetString("ТоварДобавленАвтоматически", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар добавлен в чек количестве в текущей строке".
        /// </summary>
        public static string ТоварДобавленВЧекКоличествеВТекущейСтроке {
            get {
                return ResourceManager.GetString("ТоварДобавленВЧекКоличествеВТекущейСтроке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар добавлен в чек количестве в текущей строке текст поиска".
        /// </summary>
        public static string ТоварДобавленВЧекКоличествеВТекущейСтрокеТекстПоиска {
            get {
                return ResourceManager.GetString("ТоварДобавленВЧекКоличествеВТекущейСтрокеТекстПоиска", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар не добавлен в производство так как не является рецептом".
        /// </summary>
        public static string ТоварНеДобавленВПроизводствоТакКакНеЯвляетсяРецептом {
            get {
                return ResourceManager.GetString("ТоварНеДобавленВПроизводствоТакКакНеЯвляетсяРецептом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар не зафиксирован".
        /// </summary>
        public static string ТоварНеЗафиксирован {
            get {
                return ResourceManager.GetString("ТоварНеЗафиксирован", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар не найден".
        /// </summary>
        public static string ТоварНеНайден {
            get {
                return ResourceManager.GetString("ТоварНеНайден", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар не найден по значению {0}".
        /// </summary>
        public static string ТоварНеНайденПоЗначению0 {
            get {
                return ResourceManager.GetString("ТоварНеНайденПоЗначению0", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар ранее участвовал в операциях не возможно изменить тип товара".
        /// </summary>
        public static string ТоварРанееУчаствовалВОперацияхНеВозможноИзменитьТипТовара {
            get {
                return ResourceManager.GetString("ТоварРанееУчаствовалВОперацияхНеВозможноИзменитьТипТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар с кодом {0} не был найден и добавлен".
        /// </summary>
        public static string ТоварСКодом0НеБылНайденИДобавлен {
            get {
                return ResourceManager.GetString("ТоварСКодом0НеБылНайденИДобавлен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар с такой маркой акцизом уже присутствует в операции".
        /// </summary>
        public static string ТоварСТакойМаркойАкцизомУжеПрисутствуетВОперации {
            get {
                return ResourceManager.GetString("ТоварСТакойМаркойАкцизомУжеПрисутствуетВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар с такой маркой уже присутствует в операции".
        /// </summary>
        public static string ТоварСТакойМаркойУжеПрисутствуетВОперации {
            get {
                return ResourceManager.GetString("ТоварСТакойМаркойУжеПрисутствуетВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар с штрихкодом не был найден и добавлен".
        /// </summary>
        public static string ТоварСШтрихкодомНеБылНайденИДобавлен {
            get {
                return ResourceManager.GetString("ТоварСШтрихкодомНеБылНайденИДобавлен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар уже добавлен как компонент в операции".
        /// </summary>
        public static string ТоварУжеДобавленКакКомпонентВОперации {
            get {
                return ResourceManager.GetString("ТоварУжеДобавленКакКомпонентВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товар уже добавлен как продукт в операции".
        /// </summary>
        public static string ТоварУжеДобавленКакПродуктВОперации {
            get {
                return ResourceManager.GetString("ТоварУжеДобавленКакПродуктВОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Товары не прошли проверку возникла неопознанная ошибка".
        /// </summary>
        public static string ТоварыНеПрошлиПроверкуВозниклаНеопознаннаяОшибка {
            get {
                return ResourceManager.GetString("ТоварыНеПрошлиПроверкуВозниклаНеопознаннаяОшибка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Только в бэке".
        /// </summary>
        public static string ТолькоВБэке {
            get {
                return ResourceManager.GetString("ТолькоВБэке", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Только для ФР вики принт".
        /// </summary>
        public static string ТолькоДляФРВикиПринт {
            get {
                return ResourceManager.GetString("ТолькоДляФРВикиПринт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Только изображение".
        /// </summary>
        public static string ТолькоИзображение {
            get {
                return ResourceManager.GetString("ТолькоИзображение", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Только сегодня".
        /// </summary>
        public static string ТолькоСегодня {
            get {
                return ResourceManager.GetString("ТолькоСегодня", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Только текст".
        /// </summary>
        public static string ТолькоТекст {
            get {
                return ResourceManager.GetString("ТолькоТекст", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Только уведомление".
        /// </summary>
        public static string ТолькоУведомление {
            get {
                return ResourceManager.GetString("ТолькоУведомление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Тонкий".
        /// </summary>
        public static string Тонкий {
            get {
                return ResourceManager.GetString("Тонкий", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "У вашего пользователя недостаточно прав для этой операции".
        /// </summary>
        public static string УВашегоПользователяНедостаточноПравДляЭтойОперации {
            get {
                return ResourceManager.GetString("УВашегоПользователяНедостаточноПравДляЭтойОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "У данного пользователя не достаточно прав для выполнения данной операции".
        /// </summary>
        public static string УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации {
            get {
                return ResourceManager.GetString("УДанногоПользователяНеДостаточноПравДляВыполненияДаннойОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Уборка".
        /// </summary>
        public static string Уборка {
            get {
                return ResourceManager.GetString("Уборка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Убран товар из операции".
        /// </summary>
        public static string УбранТоварИзОперации {
            get {
                return ResourceManager.GetString("УбранТоварИзОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Убрана позиция".
        /// </summary>
        public static string УбранаПозиция {
            get {
                return ResourceManager.GetString("УбранаПозиция", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Уведомление с вопросом".
        /// </summary>
        public static string УведомлениеСВопросом {
            get {
                return ResourceManager.GetString("УведомлениеСВопросом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Уведомление удалено".
        /// </summary>
        public static string УведомлениеУдалено {
            get {
                return ResourceManager.GetString("УведомлениеУдалено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Уведомлений".
        /// </summary>
        public static string Уведомлений {
            get {
                return ResourceManager.GetString("Уведомлений", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удален алкокод для товара ID".
        /// </summary>
        public static string УдаленАлкокодДляТовараID {
            get {
                return ResourceManager.GetString("УдаленАлкокодДляТовараID", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удалена рекламная компания".
        /// </summary>
        public static string УдаленаРекламнаяКомпания {
            get {
                return ResourceManager.GetString("УдаленаРекламнаяКомпания", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удаление будет нельзя отменить вы действительно хотите удалить тариф".
        /// </summary>
        public static string УдалениеБудетНельзяОтменитьВыДействительноХотитеУдалитьТариф {
            get {
                return ResourceManager.GetString("УдалениеБудетНельзяОтменитьВыДействительноХотитеУдалитьТариф", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удалено правило лояльности".
        /// </summary>
        public static string УдаленоПравилоЛояльности {
            get {
                return ResourceManager.GetString("УдаленоПравилоЛояльности", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удалить".
        /// </summary>
        public static string Удалить {
            get {
                return ResourceManager.GetString("Удалить", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Удалён слайд с текстом и товаром".
        /// </summary>
        public static string УдалёнСлайдСТекстомИТоваром {
            get {
                return ResourceManager.GetString("УдалёнСлайдСТекстомИТоваром", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Узбекистан".
        /// </summary>
        public static string Узбекистан {
            get {
                return ResourceManager.GetString("Узбекистан", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Укажите настройки соединения и нажмите кнопку тест".
        /// </summary>
        public static string УкажитеНастройкиСоединенияИНажмитеКнопкуТест {
            get {
                return ResourceManager.GetString("УкажитеНастройкиСоединенияИНажмитеКнопкуТест", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указана большая цена она правильная".
        /// </summary>
        public static string УказанаБольшаяЦенаОнаПравильная {
            get {
                return ResourceManager.GetString("УказанаБольшаяЦенаОнаПравильная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указание примечания обязательно".
        /// </summary>
        public static string УказаниеПримечанияОбязательно {
            get {
                return ResourceManager.GetString("УказаниеПримечанияОбязательно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указание причины изменения скидки или цены обязательно".
        /// </summary>
        public static string УказаниеПричиныИзмененияСкидкиИлиЦеныОбязательно {
            get {
                return ResourceManager.GetString("УказаниеПричиныИзмененияСкидкиИлиЦеныОбязательно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указание причины удаления позиции из чека обязательно".
        /// </summary>
        public static string УказаниеПричиныУдаленияПозицииИзЧекаОбязательно {
            get {
                return ResourceManager.GetString("УказаниеПричиныУдаленияПозицииИзЧекаОбязательно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указанное количество".
        /// </summary>
        public static string УказанноеКоличество {
            get {
                return ResourceManager.GetString("УказанноеКоличество", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указанный адрес может быть не корректен для подключения используется маска IP порт если вы настраиваете подключение по доменному имени данное сообщение можно проигнорировать".
        /// </summary>
        public static string УказанныйАдресМожетБытьНеКорректенДляПодключенияИспользуетсяМаскаIPПортЕслиВыНастраиваетеПодключениеПоДоменномуИмениДанноеСообщениеМожноПроигнорировать {
            get {
                return ResourceManager.GetString("УказанныйАдресМожетБытьНеКорректенДляПодключенияИспользуетсяМаскаIPПортЕслиВыНастраиваетеПодключениеПоДоменномуИмениДанноеСообщениеМожноПроигнорировать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Указывать".
        /// </summary>
        public static string Указывать {
            get {
                return ResourceManager.GetString("Указывать", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Универсальная".
        /// </summary>
        public static string Универсальная {
            get {
                return ResourceManager.GetString("Универсальная", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Управление".
        /// </summary>
        public static string Управление {
            get {
                return ResourceManager.GetString("Управление", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Услуга не добавлена не удалось обновить состояние заказа".
        /// </summary>
        public static string УслугаНеДобавленаНеУдалосьОбновитьСостояниеЗаказа {
            get {
                return ResourceManager.GetString("УслугаНеДобавленаНеУдалосьОбновитьСостояниеЗаказа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Услуга не добавлена ранее добавленная услуга ещё активна".
        /// </summary>
        public static string УслугаНеДобавленаРанееДобавленнаяУслугаЕщёАктивна {
            get {
                return ResourceManager.GetString("УслугаНеДобавленаРанееДобавленнаяУслугаЕщёАктивна", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Устали".
        /// </summary>
        public static string Устали {
            get {
                return ResourceManager.GetString("Устали", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Установка архиватора баз даных".
        /// </summary>
        public static string УстановкаАрхиватораБазДаных {
            get {
                return ResourceManager.GetString("УстановкаАрхиватораБазДаных", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Установлена процентная скидка на весь чека".
        /// </summary>
        public static string УстановленаПроцентнаяСкидкаНаВесьЧека {
            get {
                return ResourceManager.GetString("УстановленаПроцентнаяСкидкаНаВесьЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Установлена суммовая скидка на весь чека".
        /// </summary>
        public static string УстановленаСуммоваяСкидкаНаВесьЧека {
            get {
                return ResourceManager.GetString("УстановленаСуммоваяСкидкаНаВесьЧека", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Установлено соединение с фискальным регистратором".
        /// </summary>
        public static string УстановленоСоединениеСФискальнымРегистратором {
            get {
                return ResourceManager.GetString("УстановленоСоединениеСФискальнымРегистратором", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Устройства для привязки".
        /// </summary>
        public static string УстройстваДляПривязки {
            get {
                return ResourceManager.GetString("УстройстваДляПривязки", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Устройство вернуло не опознанную ошибку пожалуйста свяжитесь со специалистом".
        /// </summary>
        public static string УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом {
            get {
                return ResourceManager.GetString("УстройствоВернулоНеОпознаннуюОшибкуПожалуйстаСвяжитесьСоСпециалистом", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Устройство удалено".
        /// </summary>
        public static string УстройствоУдалено {
            get {
                return ResourceManager.GetString("УстройствоУдалено", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ФИО кассира".
        /// </summary>
        public static string ФИОКассира {
            get {
                return ResourceManager.GetString("ФИОКассира", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Файл".
        /// </summary>
        public static string Файл {
            get {
                return ResourceManager.GetString("Файл", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Файл к документу".
        /// </summary>
        public static string ФайлКДокументу {
            get {
                return ResourceManager.GetString("ФайлКДокументу", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Файл к операции".
        /// </summary>
        public static string ФайлКОперации {
            get {
                return ResourceManager.GetString("ФайлКОперации", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Файл по указанному пути не найден".
        /// </summary>
        public static string ФайлПоУказанномуПутиНеНайден {
            get {
                return ResourceManager.GetString("ФайлПоУказанномуПутиНеНайден", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Файл уже прикреплён к операции при нажатии да будет открыт файл при нажатии нет можно заменить прикрепленный файл".
        /// </summary>
        public static string ФайлУжеПрикреплёнКОперацииПриНажатииДаБудетОткрытФайлПриНажатииНетМожноЗаменитьПрикрепленныйФайл {
            get {
                return ResourceManager.GetString("ФайлУжеПрикреплёнКОперацииПриНажатииДаБудетОткрытФайлПриНажатииНетМожноЗаменитьПрикрепленныйФайл", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фасовка".
        /// </summary>
        public static string Фасовка {
            get {
                return ResourceManager.GetString("Фасовка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фиксация".
        /// </summary>
        public static string Фиксация {
            get {
                return ResourceManager.GetString("Фиксация", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фиксация и печать на кухонный принтер".
        /// </summary>
        public static string ФиксацияИПечатьНаКухонныйПринтер {
            get {
                return ResourceManager.GetString("ФиксацияИПечатьНаКухонныйПринтер", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фиксированная цена".
        /// </summary>
        public static string ФиксированнаяЦена {
            get {
                return ResourceManager.GetString("ФиксированнаяЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фильтр настроек".
        /// </summary>
        public static string ФильтрНастроек {
            get {
                return ResourceManager.GetString("ФильтрНастроек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фильтры развернуть".
        /// </summary>
        public static string ФильтрыРазвернуть {
            get {
                return ResourceManager.GetString("ФильтрыРазвернуть", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фискальная сумма".
        /// </summary>
        public static string ФискальнаяСумма {
            get {
                return ResourceManager.GetString("ФискальнаяСумма", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фискальный".
        /// </summary>
        public static string Фискальный {
            get {
                return ResourceManager.GetString("Фискальный", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фискальный регистратор".
        /// </summary>
        public static string ФискальныйРегистратор {
            get {
                return ResourceManager.GetString("ФискальныйРегистратор", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фронт".
        /// </summary>
        public static string Фронт {
            get {
                return ResourceManager.GetString("Фронт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Фронт часть на этом ПК".
        /// </summary>
        public static string ФронтЧастьНаЭтомПК {
            get {
                return ResourceManager.GetString("ФронтЧастьНаЭтомПК", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Х отчет по картам краткий отчет выполнен успешно".
        /// </summary>
        public static string ХОтчетПоКартамКраткийОтчетВыполненУспешно {
            get {
                return ResourceManager.GetString("ХОтчетПоКартамКраткийОтчетВыполненУспешно", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Хар ка".
        /// </summary>
        public static string ХарКа {
            get {
                return ResourceManager.GetString("ХарКа", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Характеристика базовая цена".
        /// </summary>
        public static string ХарактеристикаБазоваяЦена {
            get {
                return ResourceManager.GetString("ХарактеристикаБазоваяЦена", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ЦГ".
        /// </summary>
        public static string ЦГ {
            get {
                return ResourceManager.GetString("ЦГ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ЦПП".
        /// </summary>
        public static string ЦПП {
            get {
                return ResourceManager.GetString("ЦПП", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цвет столбца".
        /// </summary>
        public static string ЦветСтолбца {
            get {
                return ResourceManager.GetString("ЦветСтолбца", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цвет текста".
        /// </summary>
        public static string ЦветТекста {
            get {
                return ResourceManager.GetString("ЦветТекста", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цена всегда из МРЦ".
        /// </summary>
        public static string ЦенаВсегдаИзМРЦ {
            get {
                return ResourceManager.GetString("ЦенаВсегдаИзМРЦ", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цена всегда из товара".
        /// </summary>
        public static string ЦенаВсегдаИзТовара {
            get {
                return ResourceManager.GetString("ЦенаВсегдаИзТовара", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цена до изменения".
        /// </summary>
        public static string ЦенаДоИзменения {
            get {
                return ResourceManager.GetString("ЦенаДоИзменения", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Ценник".
        /// </summary>
        public static string Ценник {
            get {
                return ResourceManager.GetString("Ценник", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Центр".
        /// </summary>
        public static string Центр {
            get {
                return ResourceManager.GetString("Центр", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Цикл скидок не настроен".
        /// </summary>
        public static string ЦиклСкидокНеНастроен {
            get {
                return ResourceManager.GetString("ЦиклСкидокНеНастроен", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Час".
        /// </summary>
        public static string Час {
            get {
                return ResourceManager.GetString("Час", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Частичная оплата".
        /// </summary>
        public static string ЧастичнаяОплата {
            get {
                return ResourceManager.GetString("ЧастичнаяОплата", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Чек не был распечатан операция не записана".
        /// </summary>
        public static string ЧекНеБылРаспечатанОперацияНеЗаписана {
            get {
                return ResourceManager.GetString("ЧекНеБылРаспечатанОперацияНеЗаписана", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Чек переведен в отложенные".
        /// </summary>
        public static string ЧекПереведенВОтложенные {
            get {
                return ResourceManager.GetString("ЧекПереведенВОтложенные", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Чек распечатан успешно документ закрыт".
        /// </summary>
        public static string ЧекРаспечатанУспешноДокументЗакрыт {
            get {
                return ResourceManager.GetString("ЧекРаспечатанУспешноДокументЗакрыт", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Чек с примененными правилами".
        /// </summary>
        public static string ЧекСПримененнымиПравилами {
            get {
                return ResourceManager.GetString("ЧекСПримененнымиПравилами", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Чередовать цвета строк".
        /// </summary>
        public static string ЧередоватьЦветаСтрок {
            get {
                return ResourceManager.GetString("ЧередоватьЦветаСтрок", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Черновик".
        /// </summary>
        public static string Черновик {
            get {
                return ResourceManager.GetString("Черновик", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Честный знак".
        /// </summary>
        public static string ЧестныйЗнак {
            get {
                return ResourceManager.GetString("ЧестныйЗнак", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Что хотите сделать с выбранной позицией".
        /// </summary>
        public static string ЧтоХотитеСделатьСВыбраннойПозицией {
            get {
                return ResourceManager.GetString("ЧтоХотитеСделатьСВыбраннойПозицией", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Шаблон".
        /// </summary>
        public static string Шаблон {
            get {
                return ResourceManager.GetString("Шаблон", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Электронный чек".
        /// </summary>
        public static string ЭлектронныйЧек {
            get {
                return ResourceManager.GetString("ЭлектронныйЧек", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Эмулятор ФР".
        /// </summary>
        public static string ЭмуляторФР {
            get {
                return ResourceManager.GetString("ЭмуляторФР", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Этикетка".
        /// </summary>
        public static string Этикетка {
            get {
                return ResourceManager.GetString("Этикетка", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "Этикеток".
        /// </summary>
        public static string Этикеток {
            get {
                return ResourceManager.GetString("Этикеток", resourceCulture);
            }
        }

        /// <summary>
        ///   Ищет локализованную строку "ℹВСлучаеЗатрудненийОбратитесьКСотруднику".
        /// </summary>
        public static string ℹВСлучаеЗатрудненийОбратитесьКСотруднику {
            get {
                return ResourceManager.GetString("ℹВСлучаеЗатрудненийОбратитесьКСотруднику", resourceCulture);
            }
        }
    }
}
