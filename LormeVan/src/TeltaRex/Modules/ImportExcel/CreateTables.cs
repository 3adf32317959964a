/*
 * Builds the Name/Text/Value DataTable that describes one Excel import layout: each row pairs a
 * key in Name with a display label in Text and starts with an empty Value, to be filled by the
 * user or by CreateClasses.FillDataTableFromClass. Every builder writes into the shared static
 * dtCollection and adds its three columns first, so dtCollection must be a new, column-less table
 * before each call; a second Name column on the same table throws DuplicateNameException. The
 * shared isSettingsMode flag picks the layout: when false, Sheet and EndRow rows surround StartRow
 * and all price groups are listed; when true, those two rows are left out and only price groups 1
 * and 2 remain, which lines the rows up with the string properties of the CreateClasses holders.
 * The goods and alco goods builders also pull rows from FImportExcel.DTPriceGroups and
 * DbManagerImportExcel queries, so those sources must be available when they run.
 */
using System;
using System.Data;
using System.Linq;

namespace LormeVan.TeltaRex.Modules.ImportExcel {
    class CreateTables {
        /// <summary>
        /// Null until assigned; every builder dereferences it at once, so calling one before a
        /// table is assigned throws NullReferenceException. Its Name column (index 0) and Value
        /// column (index 2) are the ones the CreateClasses fill helpers read and write.
        /// </summary>
        public static DataTable dtCollection;
        /// <summary>
        /// Read while a builder runs, so it must be set beforehand; changing it later does not
        /// alter rows already added. The default false gives the full import layout.
        /// </summary>
        public static bool isSettingsMode = false;

        #region Характеристики товаров
        /// <summary>
        /// Gives ten rows in settings mode (StartRow and nine fields) and twelve otherwise; each
        /// field Name matches a property of CreateClasses.CreateAttributes.
        /// </summary>
        public static void CreateAttributes() {

            // Column order fixes the indexes Name 0, Text 1, Value 2, which the CreateClasses fill
            // helpers address by position.
            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                // Rows.Add receives the string array as its params object[] values, one item per
                // column in the order Name, Text, Value; Value starts as an empty string rather
                // than DBNull, so reading an untouched table back into a holder sets empty
                // strings.
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            // StartRow is added in both modes, while Sheet and EndRow appear only for an actual
            // import, so settings-mode tables contain no row without a holder property.
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "GoodName", "Имя", "" });
            dtCollection.Rows.Add(new[] { "Value", "Значение", "" });
            dtCollection.Rows.Add(new[] { "Barcode", "Штрихкод", "" });
            dtCollection.Rows.Add(new[] { "PriceIN", "Приходная цена", "" });
            dtCollection.Rows.Add(new[] { "PriceOut", "Розничная цена", "" });
            dtCollection.Rows.Add(new[] { "TypeID", "Тип характеристики", "" });
            dtCollection.Rows.Add(new[] { "ExpDate", "Срок годности (дата)", "" });
            dtCollection.Rows.Add(new[] { "Grouping", "Группировка", "" });
            dtCollection.Rows.Add(new[] { "GoodGroup", "Группа товара", "" });
        }

        #endregion

        #region Партнеры
        /// <summary>
        /// Twenty-eight field rows follow the StartRow block, each Name matching a property of
        /// CreateClasses.CreatePartners.
        /// </summary>
        public static void CreatePartners() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "Code", "Код", "" });
            dtCollection.Rows.Add(new[] { "DisplayName", "Имя", "" });
            dtCollection.Rows.Add(new[] { "PrintName", "Имя для печати", "" });
            dtCollection.Rows.Add(new[] { "Address", "Фактический адрес", "" });
            dtCollection.Rows.Add(new[] { "AddressBusiness", "Юридический адрес", "" });
            dtCollection.Rows.Add(new[] { "IdentityNumber", "ИНН", "" });
            dtCollection.Rows.Add(new[] { "TaxNumber", "КПП", "" });
            dtCollection.Rows.Add(new[] { "RegistrationNumber", "ОГРН", "" });
            dtCollection.Rows.Add(new[] { "UniqueCode", "Уникальный код", "" });
            dtCollection.Rows.Add(new[] { "ResponsiblePerson", "М.О.Л.", "" });
            dtCollection.Rows.Add(new[] { "Director", "Директор", "" });
            dtCollection.Rows.Add(new[] { "Accountant", "Бухгалтер", "" });
            dtCollection.Rows.Add(new[] { "Phone", "Телефон", "" });
            dtCollection.Rows.Add(new[] { "Email", "Email", "" });
            dtCollection.Rows.Add(new[] { "CardNumber", "Карточка №", "" });
            dtCollection.Rows.Add(new[] { "BankName", "Банк", "" });
            dtCollection.Rows.Add(new[] { "BankCode", "БИК", "" });
            dtCollection.Rows.Add(new[] { "BankSwift", "SWIFT", "" });
            dtCollection.Rows.Add(new[] { "BankAccount", "Рассчетный счет", "" });
            dtCollection.Rows.Add(new[] { "BankAccount2", "Корреспондентский счет", "" });
            dtCollection.Rows.Add(new[] { "ClassifierCode", "ОКПД", "" });
            dtCollection.Rows.Add(new[] { "PublicCode", "ОКПО", "" });
            dtCollection.Rows.Add(new[] { "Discount", "Скидка", "" });
            dtCollection.Rows.Add(new[] { "TypeID", "Тип партнера", "" });
            dtCollection.Rows.Add(new[] { "PriceGroupID", "Ценовая группа", "" });
            dtCollection.Rows.Add(new[] { "Note", "Примечание", "" });
            dtCollection.Rows.Add(new[] { "GroupID", "Группа", "" });
            dtCollection.Rows.Add(new[] { "Status", "Статус", "" });

        }
        #endregion

        #region Алкокоды
        /// <summary>
        /// Five field rows follow the StartRow block, each Name matching a property of
        /// CreateClasses.CreateExcise.
        /// </summary>
        public static void CreateExcise() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "AlcoCode", "Алкокод", "" });
            dtCollection.Rows.Add(new[] { "ObjectCode", "Объект (код)", "" });
            dtCollection.Rows.Add(new[] { "FormA", "Справка А", "" });
            dtCollection.Rows.Add(new[] { "FormB", "Справка Б", "" });
            dtCollection.Rows.Add(new[] { "Excise", "Марка", "" });
        }
        #endregion

        #region Товары
        /// <summary>
        /// Row order is the fixed fields through Quantity, one row per price group, GroupID, TypeID
        /// and Status, one row per property type, then Image; the row count depends on the data
        /// returned by the two lookups.
        /// </summary>
        public static void CreateGoods() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "Code", "Код", "" });
            dtCollection.Rows.Add(new[] { "Article", "Артикул", "" });
            dtCollection.Rows.Add(new[] { "DisplayName", "Имя", "" });
            dtCollection.Rows.Add(new[] { "PrintName", "Имя для печати", "" });
            dtCollection.Rows.Add(new[] { "Description", "Описание", "" });
            dtCollection.Rows.Add(new[] { "Barcode", "Штрихкод", "" });
            dtCollection.Rows.Add(new[] { "OtherBarcode", "Дополнительные штрихкоды", "" });
            dtCollection.Rows.Add(new[] { "BarcodeWeight", "Весовой штрихкод", "" });
            dtCollection.Rows.Add(new[] { "MeasureMain", "Единица измерения", "" });
            dtCollection.Rows.Add(new[] { "MeasureAdv", "Доп. Единица измерения", "" });
            dtCollection.Rows.Add(new[] { "Ratio", "Коэф. трансформации", "" });
            dtCollection.Rows.Add(new[] { "VatGroupID", "Группа НДС", "" });
            dtCollection.Rows.Add(new[] { "Tags", "Тэги", "" });
            dtCollection.Rows.Add(new[] { "Quantity", "Количество", "" });
            // Select() with no filter returns every price-group row, and each ID must convert to
            // int or the call throws. Example: IDs 1, 2 and 3 give PriceGroup1, PriceGroup2 and
            // PriceGroup3 in import mode but only the first two in settings mode, matching
            // PriceGroup1 and PriceGroup2 of CreateClasses.CreateGoods.
            foreach (DataRow dr in FImportExcel.DTPriceGroups.Select()) {
                int pGroupID = Convert.ToInt32(dr["ID"]);
                if (!isSettingsMode || pGroupID == 1 || pGroupID == 2) {
                    dtCollection.Rows.Add(new[] { "PriceGroup" + dr["ID"].ToString(), dr["Name"].ToString(), "" });
                }
            }
            dtCollection.Rows.Add(new[] { "GroupID", "Группа", "" });
            dtCollection.Rows.Add(new[] { "TypeID", "Тип товара", "" });
            dtCollection.Rows.Add(new[] { "Status", "Статус", "" });

            // Получаем свойства товаров
            foreach (DataRow dr in DbManagerImportExcel.GetPropertiesTypes(isSettingsMode).Select()) {
                // Each property type becomes a row named Prop plus its ID, e.g. ID 10 gives
                // Prop10; the list comes from GetPropertiesTypes called with the current mode, and
                // only IDs with a Prop property in CreateClasses.CreateGoods are carried by the
                // fill helpers.
                dtCollection.Rows.Add(new[] { "Prop" + dr["ID"].ToString(), dr["Name"].ToString(), "" });
            }
            // Added after both data-driven loops, so Image stays the last row whatever those
            // lookups return.
            dtCollection.Rows.Add(new[] { "Image", "Изображение (путь до файла)", "" });
        }
        #endregion

        #region Быстрые операции
        /// <summary>
        /// Adds VatIn and VatOut between the prices; CreateClasses.CreateShortsOperations has no
        /// properties of those names, so these two rows are only used through the table itself.
        /// </summary>
        public static void CreateShortsOperations() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "Code", "Код", "" });
            dtCollection.Rows.Add(new[] { "DisplayName", "Имя", "" });
            dtCollection.Rows.Add(new[] { "PriceIn", "Приходная цена", "" });
            dtCollection.Rows.Add(new[] { "VatIn", "Приходная цена без НДС", "" });
            dtCollection.Rows.Add(new[] { "PriceOut", "Продажная цена", "" });
            dtCollection.Rows.Add(new[] { "VatOut", "Продажная цена без НДС", "" });
            dtCollection.Rows.Add(new[] { "Quantity", "Количество", "" });
        }
        #endregion

        #region Алкотовары
        /// <summary>
        /// Price groups follow the same rule as CreateGoods, written as a skip: in settings mode
        /// every group other than 1 and 2 is passed over by continue, and the ID is parsed only in
        /// that mode. Property rows come from GetPropertiesTypesShorts, which takes no mode
        /// argument, so the same property list is used in both modes.
        /// </summary>
        public static void CreateAlcoGoods() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "Code", "Код", "" });
            dtCollection.Rows.Add(new[] { "DisplayName", "Имя", "" });
            dtCollection.Rows.Add(new[] { "Barcode", "Штрихкод", "" });
            dtCollection.Rows.Add(new[] { "MeasureMain", "Единица измерения", "" });
            dtCollection.Rows.Add(new[] { "MeasureAdv", "Доп. Единица измерения", "" });
            dtCollection.Rows.Add(new[] { "Ratio", "Коэф. трансформации", "" });
            dtCollection.Rows.Add(new[] { "VatGroupID", "Группа НДС", "" });
            foreach (DataRow dr in FImportExcel.DTPriceGroups.Select()) {
                if (isSettingsMode) {
                    int pGroupID = Convert.ToInt32(dr["ID"]);
                    if (pGroupID != 1 && pGroupID != 2) continue;
                }
                dtCollection.Rows.Add(new[] { "PriceGroup" + dr["ID"].ToString(), dr["Name"].ToString(), "" });
            }
            dtCollection.Rows.Add(new[] { "GroupID", "Группа", "" });

            // Получаем свойства товаров
            foreach (DataRow dr in DbManagerImportExcel.GetPropertiesTypesShorts().Select()) {
                dtCollection.Rows.Add(new[] { "Prop" + dr["ID"].ToString(), dr["Name"].ToString(), "" });
            }

            // The alcohol-specific rows come after the property rows, from AlcoCode to Capacity,
            // each matching a property of CreateClasses.CreateAlcoGoods.
            dtCollection.Rows.Add(new[] { "AlcoCode", "Алкокод", "" });
            dtCollection.Rows.Add(new[] { "CodeAP", "Код АП", "" });
            dtCollection.Rows.Add(new[] { "Importer", "Импортер", "" });
            dtCollection.Rows.Add(new[] { "Producer", "Производитель", "" });
            dtCollection.Rows.Add(new[] { "Volume", "Градусы", "" });
            dtCollection.Rows.Add(new[] { "Capacity", "Литраж", "" });

        }
        #endregion

        #region Операции (тестовые)
        /// <summary>
        /// Adds only the three columns and no rows, so the result is an empty table with the shared
        /// schema.
        /// </summary>
        public static void CreateOperationsTest() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");
        }
        #endregion

        #region Бонусы
        /// <summary>
        /// Four field rows follow the StartRow block, matching the properties of
        /// CreateClasses.CreatePartnerBonuses.
        /// </summary>
        public static void CreatePartnerBonuses() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "Code", "Код", "" });
            dtCollection.Rows.Add(new[] { "Name", "Имя", "" });
            dtCollection.Rows.Add(new[] { "CardNumber", "Номер карты", "" });
            dtCollection.Rows.Add(new[] { "Sum", "Сумма бонусов", "" });
        }
        #endregion

        #region Обороты партнеров
        /// <summary>
        /// Four field rows follow the StartRow block, matching the properties of
        /// CreateClasses.CreatePartnerOborot.
        /// </summary>
        public static void CreatePartnerOborot() {

            dtCollection.Columns.Add("Name");
            dtCollection.Columns.Add("Text");
            dtCollection.Columns.Add("Value");

            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "Sheet", "Страница с данными", "" });
            }
            dtCollection.Rows.Add(new[] { "StartRow", "Начальная строка", "" });
            if (!isSettingsMode) {
                dtCollection.Rows.Add(new[] { "EndRow", "Конечная строка", "" });
            }
            dtCollection.Rows.Add(new[] { "Code", "Код", "" });
            dtCollection.Rows.Add(new[] { "Name", "Имя", "" });
            dtCollection.Rows.Add(new[] { "PartnerType", "Тип", "" });
            dtCollection.Rows.Add(new[] { "Sum", "Сумма", "" });
        }
        #endregion
    }
}
