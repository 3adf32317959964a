/*
 * Supplies the console's interface text in two languages. Each member is a conditional on
 * ConsoleOptions.isLanguageBg: true gives the Bulgarian text and false gives the Russian one, with
 * no third language and no fallback. The class holds no state of its own, and the only shared
 * input is that flag. Get-only properties make up the first part and public static fields the
 * second. Whether a text is a property or a field decides whether it follows a later change of the
 * flag, so moving a member between the two parts changes its behaviour and not just its layout.
 */
using System;

namespace Console
{
    /// <summary>
    /// Interface strings with a Bulgarian or a Russian value, picked by
    /// ConsoleOptions.isLanguageBg. Members are named after the controls they label.
    /// </summary>
    public static class Translate
    {

        /// <summary>
        /// Properties re-read the language flag on every access, so these labels follow a language
        /// change at run time.
        /// </summary>
        public static string lblServer { get { return ConsoleOptions.isLanguageBg ? "Сървър" : "Сервер"; } }
        /// <summary>
        /// Each property is get-only with no backing field, so callers can read it but not assign
        /// it. The Russian text sits in the else branch, so false, the only other bool value,
        /// always selects Russian.
        /// </summary>
        public static string kpConnection { get { return ConsoleOptions.isLanguageBg ? "Връзка" : "Подключение"; } }
        /// <summary>
        /// The label text in both languages is about SQL authentication. The member name is kept as
        /// it stands, so look it up by name rather than by what it shows.
        /// </summary>
        public static string chbIsWinUser { get { return ConsoleOptions.isLanguageBg ? "Проверка на автентичността SQL" : "Проверка подлинности SQL"; } }
        /// <summary>
        /// The configuration source named here is the same one kcmiReadConfig names further down,
        /// so if that source is renamed in one text, the other should change with it.
        /// </summary>
        public static string btnSettApp { get { return ConsoleOptions.isLanguageBg ? "Настройки от конфигурацията TeltaRex" : "Настройки из конфига TeltaRex"; } }
        public static string lblBase { get { return ConsoleOptions.isLanguageBg ? "Име на базата" : "Имя базы данных"; } }
        public static string lblUser { get { return ConsoleOptions.isLanguageBg ? "Име" : "Пользователь"; } }
        public static string lblPassword { get { return ConsoleOptions.isLanguageBg ? "Парола" : "Пароль"; } }
        /// <summary>
        /// A single button text covers both saving and a connection test in each language, so one
        /// control carries both actions.
        /// </summary>
        public static string bSave { get { return ConsoleOptions.isLanguageBg ? "Запис/тест за свързване" : "Сохранить/тест подключения"; } }

        /// <summary>
        /// Some entries have the same text in both languages, and are still kept so every control
        /// has an entry here.
        /// </summary>
        public static string kpTreeBase { get { return ConsoleOptions.isLanguageBg ? "Структура" : $"Структура"; } }
        /// <summary>
        /// In Bulgarian these three menu headings all show "Сървър", while the Russian ones are
        /// different from each other.
        /// </summary>
        public static string kryptonContextMenuHeading2 { get { return ConsoleOptions.isLanguageBg ? "Сървър" : "Опции"; } }
        /// <summary>
        /// The Bulgarian text ends in a space and the Russian one does not. Where this caption is
        /// joined with other text or compared, the two languages can differ by that space.
        /// </summary>
        public static string kcmiShowConnect { get { return ConsoleOptions.isLanguageBg ? "Връзка " : "Подключение к БД"; } }
        /// <summary>
        /// The Bulgarian text here is the same as kpTreeBase's, while the Russian one is longer.
        /// </summary>
        public static string kcmiShowBDTree { get { return ConsoleOptions.isLanguageBg ? "Структура" : "Структура базы данных"; } }
        public static string kryptonContextMenuHeading3 { get { return ConsoleOptions.isLanguageBg ? "Сървър" : "Дополнительно"; } }
        public static string kcmiReadConfig { get { return ConsoleOptions.isLanguageBg ? "Конфигурацията TeltaRex" : "Прочитать конфиг TeltaRex"; } }
        public static string bsamHelp { get { return ConsoleOptions.isLanguageBg ? "За програмата" : "О программе"; } }
        public static string bsamExit { get { return ConsoleOptions.isLanguageBg ? "Изход" : "Выход"; } }

        /// <summary>
        /// krtAction and kryptonRibbonGroup1 share the Bulgarian text "Действията" but differ in
        /// Russian, so a Bulgarian user sees two identical captions.
        /// </summary>
        public static string krtAction { get { return ConsoleOptions.isLanguageBg ? "Действията" : "Действия"; } }
        public static string kryptonRibbonGroup1 { get { return ConsoleOptions.isLanguageBg ? "Действията" : "Быстрые действия"; } }
        /// <summary>
        /// Bulgarian and Russian each give the start action as a single verb.
        /// </summary>
        public static string krgbStart { get { return ConsoleOptions.isLanguageBg ? "Изпълня" : "Выполнить"; } }
        public static string krgbAddTabLine1 { get { return ConsoleOptions.isLanguageBg ? "Добавяне" : "Добавить"; } }
        /// <summary>
        /// Two-line ribbon captions are split into Line1 and Line2 members. Each pair must be kept
        /// together when it is translated.
        /// </summary>
        public static string krgbAddTabLine2 { get { return ConsoleOptions.isLanguageBg ? "на страница" : "Вкладку"; } }
        /// <summary>
        /// This Line1/Line2 pair has the same Line2 as the add-tab pair above in both languages.
        /// Only Line1 tells adding and deleting apart.
        /// </summary>
        public static string krgbDelTabTabLine1 { get { return ConsoleOptions.isLanguageBg ? "Изтриване" : "Удалить"; } }
        public static string krgbDelTabTabLine2 { get { return ConsoleOptions.isLanguageBg ? "на страница" : "Вкладку"; } }

        public static string krbQueries { get { return ConsoleOptions.isLanguageBg ? "Заявки" : "Запросы"; } }
        /// <summary>
        /// Line1 and Line2 together make one caption, such as "Бекап" over "и восстановление" in
        /// Russian.
        /// </summary>
        public static string kryptonRibbonGroup2Line1 { get { return ConsoleOptions.isLanguageBg ? "Бъкап" : "Бекап"; } }
        public static string kryptonRibbonGroup2Line2 { get { return ConsoleOptions.isLanguageBg ? "и възстановяване" : "и восстановление"; } }
        /// <summary>
        /// Both texts name a service action on the database as a whole.
        /// </summary>
        public static string krtbAutoRepairDB { get { return ConsoleOptions.isLanguageBg ? "Сервиз на базата" : "Сервис базы данных"; } }

        /// <summary>
        /// The cms entries have longer companions among the fields further down. For example,
        /// cmsGoodStatus and the GoodStatus field share their Bulgarian text. But cmsGoodStatus is
        /// a property and GoodStatus a field, so after a switch of the flag only cmsGoodStatus
        /// shows the new language.
        /// </summary>
        public static string cmsGoodsCode { get { return ConsoleOptions.isLanguageBg ? "Код на стоки" : "Коды товаров"; } }
        public static string cmsPartnersCode { get { return ConsoleOptions.isLanguageBg ? "Код на партньори" : "Коды партнеров"; } }
        public static string cmsGoodWeightBarcode { get { return ConsoleOptions.isLanguageBg ? "Тегловен баркод" : "Весовой штрихкод"; } }
        public static string cmsGoodNoGroup { get { return ConsoleOptions.isLanguageBg ? "Стоки без групи" : "Товары без групп"; } }
        public static string cmsGoodNoOperation { get { return ConsoleOptions.isLanguageBg ? "Стоки без операции" : "Товары без операций"; } }
        public static string cmsGoodStatus { get { return ConsoleOptions.isLanguageBg ? "Състояние на стока" : "Состояние товара"; } }
        public static string cmsGoodVatGroup { get { return ConsoleOptions.isLanguageBg ? "ДДС на стока" : "НДС товаров"; } }
        /// <summary>
        /// Both branches hold the same text, so the flag has no visible effect on this label.
        /// </summary>
        public static string cmsGoodMeasure { get { return ConsoleOptions.isLanguageBg ? "Единица измерения" : "Единица измерения"; } }
        public static string cmsDoubleGoods { get { return ConsoleOptions.isLanguageBg ? "Дублиращи стоки" : "Дублирующиеся товары"; } }
        public static string cmsDoublePartners { get { return ConsoleOptions.isLanguageBg ? "Дублиращи партньори" : "Дублирующиеся партнеры"; } }
        /// <summary>
        /// Together with cmsDoubleGoods and cmsDoublePartners, this is one of three parallel
        /// "duplicates" entries, each naming a different kind of record.
        /// </summary>
        public static string cmsDoubleRecipes { get { return ConsoleOptions.isLanguageBg ? "Дублиращи се рецепти" : "Дубли рецептов"; } }
        public static string cmsRecipesNoIngredients { get { return ConsoleOptions.isLanguageBg ? "Рецепти без суровини" : "Рецепты без ингредиентов"; } }
        /// <summary>
        /// The Bulgarian text is a single word, while the Russian text spells out that the fixes
        /// are for goods.
        /// </summary>
        public static string cmsGoodOtherFix { get { return ConsoleOptions.isLanguageBg ? "Други" : "Прочие исправления товаров"; } }


        /// <summary>
        /// krgbOperation and krgbSystem return the same text in both languages.
        /// kryptonRibbonGroupComboBox2 and kryptonRibbonGroupComboBox3 repeat these two texts.
        /// </summary>
        public static string krgbOperation { get { return ConsoleOptions.isLanguageBg ? "Операции" : "Операции"; } }
        /// <summary>
        /// The numbered context menu items differ only by their suffix, so the number is the only
        /// way to match a member to its control.
        /// </summary>
        public static string kryptonContextMenuItem6 { get { return ConsoleOptions.isLanguageBg ? "Датата на операции" : "Дата в операциях"; } }
        public static string kryptonContextMenuItem7 { get { return ConsoleOptions.isLanguageBg ? "Партньор в операции" : "Партнер в операциях"; } }
        public static string krgbSystem { get { return ConsoleOptions.isLanguageBg ? "Система" : "Система"; } }
        public static string kryptonContextMenuItem8 { get { return ConsoleOptions.isLanguageBg ? "Разделител" : "Разделитель в ОС"; } }
        /// <summary>
        /// Both branches hold the same text.
        /// </summary>
        public static string kryptonContextMenuItem9 { get { return ConsoleOptions.isLanguageBg ? "Локализация MSSQL" : "Локализация MSSQL"; } }
        /// <summary>
        /// The two languages word this item differently: the Bulgarian text is about install and
        /// start rights, the Russian one about folder access rights.
        /// </summary>
        public static string kryptonContextMenuItem10 { get { return ConsoleOptions.isLanguageBg ? "Права за инсталиране и стартиране" : "Права доступа на папки МИ"; } }
        public static string kryptonContextMenuItem11 { get { return ConsoleOptions.isLanguageBg ? "Дублиращи се настройки" : "Дубли в настройках"; } }
        public static string kryptonContextMenuItem12 { get { return ConsoleOptions.isLanguageBg ? "Дублиращи се ДДС групи" : "Дубли в НДС"; } }
        /// <summary>
        /// This item and kryptonContextMenuItem14 carry actions with lasting effects. Their longer
        /// texts are the ClearDatabaseDescription1 and ResetPassword fields.
        /// </summary>
        public static string kryptonContextMenuItem13 { get { return ConsoleOptions.isLanguageBg ? "Изчистване на базата" : "Очистить базу данных"; } }
        public static string kryptonContextMenuItem14 { get { return ConsoleOptions.isLanguageBg ? "Нулиране на паролата" : "Сбросить пароль"; } }

        public static string krgbBackUp { get { return ConsoleOptions.isLanguageBg ? "Архивиране на базата" : "Сделать Бекап БД"; } }
        /// <summary>
        /// This Line1/Line2 pair makes one caption. The Bulgarian Line2 begins with a space, and
        /// the Russian Line2 does not.
        /// </summary>
        public static string kryptonRibbonGroupCheckBox1Line1 { get { return ConsoleOptions.isLanguageBg ? "Архивиране" : "Сделать бекап"; } }
        public static string kryptonRibbonGroupCheckBox1Line2 { get { return ConsoleOptions.isLanguageBg ? " на базата" : "базы данных"; } }
        public static string krgbDataBase { get { return ConsoleOptions.isLanguageBg ? "База данни" : "База данных"; } }
        public static string kryptonRibbonGroupComboBox2 { get { return ConsoleOptions.isLanguageBg ? "Операции" : "Операции"; } }
        public static string kryptonRibbonGroupComboBox3 { get { return ConsoleOptions.isLanguageBg ? "Система" : "Система"; } }
        /// <summary>
        /// The text is the same as kryptonRibbonGroup2Line1 in each language.
        /// </summary>
        public static string btnBackUp { get { return ConsoleOptions.isLanguageBg ? "Бъкап" : "Бекап"; } }
        /// <summary>
        /// The Bulgarian text is left in English for these buttons.
        /// </summary>
        public static string btnRestoreDBLine1 { get { return ConsoleOptions.isLanguageBg ? "Restore" : "Восстановить"; } }
        /// <summary>
        /// Both language versions of Line2 are a two-letter abbreviation. The Bulgarian branch uses
        /// Latin letters and the Russian one Cyrillic.
        /// </summary>
        public static string btnRestoreDBLine2 { get { return ConsoleOptions.isLanguageBg ? "DB" : "БД"; } }
        public static string btnAttachDBLine1 { get { return ConsoleOptions.isLanguageBg ? "Attach" : "Присоединить"; } }
        public static string btnAttachDBLine2 { get { return ConsoleOptions.isLanguageBg ? "DB" : "БД"; } }

        public static string btnRepairBDLine1 { get { return ConsoleOptions.isLanguageBg ? "Поправка БД" : "Исправление БД"; } }
        /// <summary>
        /// "(Suspect)" is the same Latin text in both languages. It stays as it is when Line1 is
        /// translated.
        /// </summary>
        public static string btnRepairBDLine2 { get { return ConsoleOptions.isLanguageBg ? "(Suspect)" : "(Suspect)"; } }

        public static string kryptonRibbonGroup3Line1 { get { return ConsoleOptions.isLanguageBg ? "Полезни" : "Полезные"; } }
        /// <summary>
        /// The Bulgarian Line2 includes "SQL" and the Russian one does not. The pair reads as one
        /// caption with Line1.
        /// </summary>
        public static string kryptonRibbonGroup3Line2 { get { return ConsoleOptions.isLanguageBg ? "SQL заявки" : "запросы"; } }
        public static string btnServerReplNameLine1 { get { return ConsoleOptions.isLanguageBg ? "Проверка" : "Проверка"; } }
        /// <summary>
        /// Line1 is the same in both languages, so only Line2 differs between them.
        /// </summary>
        public static string btnServerReplNameLine2 { get { return ConsoleOptions.isLanguageBg ? "на името на сървъра" : "имени сервера"; } }
        public static string btnRenameServerLine1 { get { return ConsoleOptions.isLanguageBg ? "Преименуване" : "Изменение"; } }
        /// <summary>
        /// The two Russian Line2 texts for checking the server name and changing the server name
        /// are the same. Only Line1 tells the two buttons apart.
        /// </summary>
        public static string btnRenameServerLine2 { get { return ConsoleOptions.isLanguageBg ? "на сървър" : "имени сервера"; } }
        public static string btnUpdSysMergeLine1 { get { return ConsoleOptions.isLanguageBg ? "Разширение" : "Расширение"; } }
        /// <summary>
        /// Line1 and Line2 together make one caption about widening a range.
        /// </summary>
        public static string btnUpdSysMergeLine2 { get { return ConsoleOptions.isLanguageBg ? "на диапазона" : "диапазона"; } }

        public static string krgbAnalizDBLine1 { get { return ConsoleOptions.isLanguageBg ? "Анализ" : "Анализ"; } }
        /// <summary>
        /// Line1 is the same in both languages, and Line2 names the object of the analysis.
        /// </summary>
        public static string krgbAnalizDBLine2 { get { return ConsoleOptions.isLanguageBg ? "на база" : "базы данных"; } }


        /// <summary>
        /// Both branches hold the same text.
        /// </summary>
        public static string krgbNomenclature { get { return ConsoleOptions.isLanguageBg ? "Номенклатура" : "Номенклатура"; } }

        /// <summary>
        /// The Bulgarian texts of lblCounter and lblProcess end in a space and the Russian ones do
        /// not. If a caller appends a value directly, the Bulgarian result has a gap before it and
        /// the Russian result has none.
        /// </summary>
        public static string lblCounter { get { return ConsoleOptions.isLanguageBg ? "Брояч " : "Счетчик"; } }
        public static string lblProcess { get { return ConsoleOptions.isLanguageBg ? "Очакване на стартиране " : "Ожидание выполнения"; } }


        /// <summary>
        /// The text ends in the "№" sign with no space after it in either language, so any number
        /// joined to it follows the sign directly.
        /// </summary>
        public static string QueryNumber { get { return ConsoleOptions.isLanguageBg ? "Заявка №" : "Запрос №"; } }
        /// <summary>
        /// The text is phrased as a yes/no question, so whatever shows it needs a two-way answer.
        /// </summary>
        public static string SaveQuery { get { return ConsoleOptions.isLanguageBg ? "Запазване на въведената заявка?" : "Сохранить введенный запрос?"; } }

        /// <summary>
        /// kpGrid and kpMessage are single-word panel captions in both languages.
        /// </summary>
        public static string kpGrid { get { return ConsoleOptions.isLanguageBg ? "Резултат" : "Результат"; } }
        public static string kpMessage { get { return ConsoleOptions.isLanguageBg ? "Съобщение" : "Сообщение"; } }




        // Коды и штрихкоды 
        public static string EmptyCode = ConsoleOptions.isLanguageBg ? "Само за празни кодове" : "Только для пустых кодов";
        /// <summary>
        /// Unlike the properties above, these static fields are read only once, when the class is
        /// first initialized. A later change to isLanguageBg does not update them.
        /// </summary>
        public static string CodeType = ConsoleOptions.isLanguageBg ? "Тип на номерация" : "Выберите тип нумерации";
        /// <summary>
        /// The class has no static constructor, so C# may run these field initializers, in textual
        /// order, at any point before the first field is read. The flag must already hold its final
        /// value by then. Reading only the properties does not force these fields to be set.
        /// </summary>
        public static string TypeRepairCodeID = ConsoleOptions.isLanguageBg ? "Номериране от ID" : "Код = ID";
        /// <summary>
        /// The three TypeRepair texts are the numbering choices offered under CodeType. Only their
        /// wording differs between languages, not their number.
        /// </summary>
        public static string TypeRepairMaxCode = ConsoleOptions.isLanguageBg ? "Вземам MAX код на стока от базата" : "Максимальный код + 1";
        public static string TypeRepairCode = ConsoleOptions.isLanguageBg ? "Собствена номерация" : "Нумерация по выбору";

        public static string GoodGroup = ConsoleOptions.isLanguageBg ? "За групи" : "Выберите группы товаров";
        /// <summary>
        /// The Russian text ends in a colon and the Bulgarian one does not, so the two languages
        /// differ in punctuation.
        /// </summary>
        public static string StartCode = ConsoleOptions.isLanguageBg ? "Започнете с код" : "Начальный код:";
        /// <summary>
        /// The Russian text ends in a colon and a space, and the Bulgarian one has neither.
        /// </summary>
        public static string Prefix = ConsoleOptions.isLanguageBg ? "Префикс" : "Префикс кода: ";

        /// <summary>
        /// This is the barcode counterpart of EmptyCode.
        /// </summary>
        public static string EmptyBarcode = ConsoleOptions.isLanguageBg ? "Само за празни баркодове" : "Только для пустых штрихкодов";
        /// <summary>
        /// MaskBarcode has the same text as Prefix in both languages.
        /// </summary>
        public static string MaskBarcode = ConsoleOptions.isLanguageBg ? "Префикс" : "Префикс кода: ";

        /// <summary>
        /// The Russian text ends in a space and the Bulgarian one does not.
        /// </summary>
        public static string NewCodeBarcode = ConsoleOptions.isLanguageBg ? "С нов код и баркод" : "Новый код и штрихкод ";

        /// <summary>
        /// These fields are public and not read-only, so an assignment from anywhere replaces the
        /// text for every later reader until the process ends.
        /// </summary>
        public static string GoodsReplaceSymbolCode = ConsoleOptions.isLanguageBg ? "Премахнете символите в кодовете на стокове" : "Убрать символы в кодах товаров";
        public static string GoodsReplaceSymbolName = ConsoleOptions.isLanguageBg ? "Премахнете символите в името на стокове" : "Убрать символы в именах товаров";
        public static string GoodsEmptyName = ConsoleOptions.isLanguageBg ? "Преименувайте стокове без име" : "Переименовать товары без имени";
        /// <summary>
        /// The Bulgarian text is shortened with abbreviations and the Russian one is written out in
        /// full.
        /// </summary>
        public static string GoodEmptyMeasure = ConsoleOptions.isLanguageBg ? "Корекция на праздни ед. изм." : "Исправить пустые единицы измерения";
        public static string GoodEmptyRatio = ConsoleOptions.isLanguageBg ? "Корекция на коеф. на трансформация = 0" : "Исправить коэффициент трансформации = 0";
        public static string GoodsWithoutGroupsDescription = ConsoleOptions.isLanguageBg ? "Корекция на стоки без група" : "Исправить товары без групп";
        /// <summary>
        /// This is the longer text for the cmsDoubleRecipes entry.
        /// </summary>
        public static string DuplicateRecipesDescription = ConsoleOptions.isLanguageBg ? "Премахнете дублирането на рецепти" : "Убрать дубли рецептурных товаров";
        public static string RecipesWithoutIngredientsDescription = ConsoleOptions.isLanguageBg ? "Корекция на рецепти без суровини" : "Исправить рецептурные товары без ингредиентов";

        /// <summary>
        /// The Bulgarian text matches cmsGoodStatus, and the Russian text is a shorter word than
        /// cmsGoodStatus's.
        /// </summary>
        public static string GoodStatus = ConsoleOptions.isLanguageBg ? "Състояние на стока" : "Состояние";
        /// <summary>
        /// Only the Russian text ends in a colon.
        /// </summary>
        public static string TaxGroup = ConsoleOptions.isLanguageBg ? "Група ДДС" : "Группа НДС:";
        /// <summary>
        /// Both branches hold the same text, ending in a colon and a space.
        /// </summary>
        public static string MeasureMain = ConsoleOptions.isLanguageBg ? "Единица измерения: " : "Единица измерения: ";
        public static string AdvMeasure = ConsoleOptions.isLanguageBg ? "За втора ед.изм." : "Исправить 2 ед. измерения";
        /// <summary>
        /// The Russia-only note is part of the label in both languages.
        /// </summary>
        public static string NotAlcohol = ConsoleOptions.isLanguageBg ? "Без алкохол (само за Русия)" : "Не затрагивая алкогольные товары (только для России)";
        /// <summary>
        /// The Bulgarian text is a caption ending in a colon, and the Russian text is an action
        /// phrase.
        /// </summary>
        public static string TypeChangeDate = ConsoleOptions.isLanguageBg ? "Дата на операциите:" : "Исправить дату в операциях";
        /// <summary>
        /// StartDate and EndDate are a from/to pair and should stay paired in both languages.
        /// </summary>
        public static string StartDate = ConsoleOptions.isLanguageBg ? "От дата" : "С даты";
        public static string EndDate = ConsoleOptions.isLanguageBg ? "До дата" : "До даты";
        /// <summary>
        /// Both texts limit the action to one object.
        /// </summary>
        public static string Object = ConsoleOptions.isLanguageBg ? "За обект" : "Для Объекта";

        /// <summary>
        /// This is the longer text for kryptonContextMenuItem7.
        /// </summary>
        public static string PartnerInOperationDescription = ConsoleOptions.isLanguageBg ? "Корекция несъществуващ партньор в операциите" : "Исправить несуществующего партнёра в операциях";
        public static string SeparatorDescription = ConsoleOptions.isLanguageBg ? "Корекция разделителя в системата на точка (.) " : "Исправить разделитель в системе на точку (.)";
        /// <summary>
        /// The Bulgarian text names English as the target, and the Russian text names the user
        /// language without a target.
        /// </summary>
        public static string LocalizationMSSQL = ConsoleOptions.isLanguageBg ? "Корекция локализация MS SQL на En" : "Исправить язык пользователя в MS SQL ";
        public static string FolderAndREgistr = ConsoleOptions.isLanguageBg ? "Присвояване на права върху папки и системен регистър" : "Назначить права на папки и ветки реестра";
        public static string DuplicatesInSettingsDescription = ConsoleOptions.isLanguageBg ? "Коректиране дублиращите се настройки на програмата в базата данни " : "Исправить дублирующиеся настройки программы в базе данных";
        /// <summary>
        /// The trailing 1 is part of the name as used by callers.
        /// </summary>
        public static string ClearDatabaseDescription1 = ConsoleOptions.isLanguageBg ? "Изчистване базата от всички операции" : "Очистить базу данных от операций";
        public static string DuplicatesInVAT = ConsoleOptions.isLanguageBg ? "Коректиране дублиращите се групи по ДДС" : "Исправить дублирующиеся группы НДС";
        /// <summary>
        /// The Bulgarian text is an empty string, so this message shows no text in Bulgarian mode.
        /// </summary>
        public static string ResetPassword = ConsoleOptions.isLanguageBg ? "" : "Будет сброшен пароль для пользователя с правами 'Собственник'";

        /// <summary>
        /// GoodAvailable, GoodUsed and GoodNotAvailable are three status labels. In Bulgarian,
        /// GoodAvailable and GoodUsed differ only by the added word "често".
        /// </summary>
        public static string GoodAvailable = ConsoleOptions.isLanguageBg ? "Стока се използва" : "Доступен";
        public static string GoodUsed = ConsoleOptions.isLanguageBg ? "Стока се използва често" : "Используется часто";
        public static string GoodNotAvailable = ConsoleOptions.isLanguageBg ? "Стока не се използва" : "Не доступен";
        /// <summary>
        /// The Russian text says "quantity &lt;= 0", while the Bulgarian text refers to a count of
        /// 0.
        /// </summary>
        public static string GoodNotAvailableIfQuantity0 = ConsoleOptions.isLanguageBg ? "Правя стоката не се използва ако броят и е 0" : "Не доступен, если количество <= 0";

        /// <summary>
        /// The DoubleBy texts are the fields that ColumnCompare offers for comparing goods.
        /// DoubleByCatalog2 is the same in both languages.
        /// </summary>
        public static string DoubleByCatalog2 = ConsoleOptions.isLanguageBg ? "Каталог 2" : "Каталог 2";
        public static string DoubleByBarcode = ConsoleOptions.isLanguageBg ? "Баркод" : "Штрихкод";
        public static string DoubleByName = ConsoleOptions.isLanguageBg ? "Име на стока" : "Имя товара";
        /// <summary>
        /// The text is a caption for the comparison field choices above it.
        /// </summary>
        public static string ColumnCompare = ConsoleOptions.isLanguageBg ? "Поле за сравнение" : "Поле для сравнения";

        /// <summary>
        /// The two languages state the direction in different forms: the Bulgarian text as an
        /// assignment, the Russian one in words. Keep both meaning the same direction.
        /// </summary>
        public static string DateInUserRealTime = ConsoleOptions.isLanguageBg ? "[Date] = [UserRealTime]" : "Изменить [Date] на основе [UserRealTime]";
        /// <summary>
        /// This is the reverse of DateInUserRealTime, and it uses the same form in each language:
        /// an assignment in Bulgarian and a sentence in Russian.
        /// </summary>
        public static string UserRealTimeInDate = ConsoleOptions.isLanguageBg ? "[UserRealTime] = [Date]" : "Изменить [UserRealTime] на основе [Date]";


        /// <summary>
        /// The Bulgarian and Russian texts name the tax identifiers that apply in each of the two
        /// countries.
        /// </summary>
        public static string PartnerBulstatTaxNo = ConsoleOptions.isLanguageBg ? "Идент.№ + ДДС №" : "ИНН + КПП";
        /// <summary>
        /// PartnerEmail keeps the Latin "e-Mail" in both languages, and only the Russian text adds
        /// a word.
        /// </summary>
        public static string PartnerEmail = ConsoleOptions.isLanguageBg ? "e-Mail" : "e-Mail партнера";
        public static string PartnerName = ConsoleOptions.isLanguageBg ? "Име на партньор" : "Имя партнера";
        /// <summary>
        /// All is a plain "everything" choice with no colon or space in either language.
        /// </summary>
        public static string All = ConsoleOptions.isLanguageBg ? "Всички" : "Все";

    }

}
