/*
 * Builds the DataSet that label templates print from: goods, partners or users loaded from SQL
 * Server, plus goods attributes and one organization row. Each public GetData* call recreates the
 * private dataset with empty named tables. A DataCollection* method then clears them and merges in
 * a table from a Get*Base method whose columns carry display aliases. For goods, GetQuery writes
 * the SQL, pivoting each property type and price group into its own column, and the public
 * operation fields switch the source to operation lines. The goods paths then relate attributes to
 * goods and copy one organization from dsGlobalData, which the caller must set first.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic.LabelManager
{
    public class Labels
    {
        /// <summary>
        /// Recreated by PreparingTables or GetDataSimple on every public call and handed to the
        /// caller as is, so a dataset already returned is not cleared by a later call, which builds
        /// a new one.
        /// </summary>
        private DataSet dsLabels;
        /// <summary>
        /// Read only by SelectOrganization, so the GetData overloads need it assigned with an
        /// Organizations table that has an ID column; GetDataPartners, GetDataUsers and
        /// GetDataSimple don't read it.
        /// </summary>
        public DataSet dsGlobalData;

        /// <summary>
        /// Inclusive DocNumber bounds for the operation filter, used only when TypeOperation is
        /// non-zero.
        /// </summary>
        public int StartDocNumber = 0;
        public int EndDocNumber = 0;
        /// <summary>
        /// Zero reads rows from the goods table; any other value reads operation lines of that
        /// OperType, takes each line's PriceOut and turns off relation constraints in
        /// PreparingRelations.
        /// </summary>
        public int TypeOperation = 0;
        /// <summary>
        /// When non-zero, an Op.[ObjectID] condition is appended after the operation filter, so it
        /// relies on the Op alias that a non-zero TypeOperation brings into the query.
        /// </summary>
        public int ObjectOperation = 0;

        /// <summary>
        /// Оставить в фильтре только числовые идентификаторы
        /// </summary>
        private static string SanitizeIdList(string Filter)
        {
            // Null, empty and whitespace-only input comes back unchanged; the callers test for
            // blank input around this call themselves.
            if (string.IsNullOrWhiteSpace(Filter)) return Filter;

            // Splits on commas, trims each entry and keeps only those long.TryParse accepts, so
            // the list can go straight into an IN clause: " 5, x ,7" becomes "5,7", and input with
            // no number becomes an empty string.
            return string.Join(",", Filter.Split(',').Select(s => s.Trim()).Where(s => long.TryParse(s, out long n)));
        }

        /// <summary>
        /// Подготовка запроса для товаров
        /// </summary>
        private string GetQuery(string Filter, int ObjectID)
        {
            // Property types and price groups drive the dynamic columns: each row adds one pivoted
            // column keyed by its ID and shown under its Name.
            Good_v2 good = new Good_v2();
            DataTable dtpt = good.PropertiesTypes.Copy();
            DataTable dtpg = PricesGroups.GetPricesGroups.Copy();

            System.Text.StringBuilder strQuery = new System.Text.StringBuilder();
            System.Text.StringBuilder strFields = new System.Text.StringBuilder();
            System.Text.StringBuilder strFields1 = new System.Text.StringBuilder();
            System.Text.StringBuilder strFields2 = new System.Text.StringBuilder();

            // With an ObjectID, the quantity is the sum of that object's Store rows per good,
            // joined through tbTPX below; a good with no Store row, and every good when ObjectID
            // is 0, gets 0.
            string qtTXT = ObjectID == 0 ? "0 AS [Quantity]" : "ISNULL(S.Quantity, 0) AS [Quantity]";
            string tbTPX = ObjectID == 0 ? string.Empty : $"LEFT JOIN (SELECT [GoodID], SUM([Quantity]) AS [Quantity] FROM [Store] WHERE [ObjectID] = {ObjectID} GROUP BY [GoodID]) AS S ON S.[GoodID] = G.[ID]";

            #region цикл по типам характеристик
            foreach (DataRow dr in dtpt.Rows)
            {
                int idpt = System.Convert.ToInt32(dr["ID"]);
                // The name becomes a bracketed alias, so a closing bracket is doubled to stay
                // inside it: Size] turns into [Size]]].
                string colepp = dr["Name"].ToString().Replace("]", "]]");
                // Every field follows the quantity column, so each one is preceded by a comma.
                strFields.Append(", ");
                if (!string.IsNullOrWhiteSpace(strFields1.ToString()))
                    strFields1.Append(", ");

                strFields.Append(string.Format("ISNULL([PT.{0}], '') AS [{1}]", idpt, colepp));
                // Builds the pivot's IN list with commas only between entries, e.g. [PT.1], [PT.4]
                // for types 1 and 4.
                strFields1.Append(string.Format("[PT.{0}]", idpt));
            }
            #endregion
            #region Цикл по типам цен
            foreach (DataRow dr in dtpg.Rows)
            {
                int idpt = System.Convert.ToInt32(dr["ID"]);
                string colepp = dr["Name"].ToString().Replace("]", "]]");
                // Always preceded by a comma, as every field follows the quantity column.
                strFields.Append(", ");
                if (!string.IsNullOrWhiteSpace(strFields2.ToString()))
                    strFields2.Append(", ");

                // Missing prices read as 0, while missing property values read as an empty string.
                strFields.Append(string.Format("ISNULL([PG.{0}], 0) AS [{1}]", idpt, colepp));
                strFields2.Append(string.Format("[PG.{0}]", idpt));
            }
            #endregion
            // mp holds the head of the FROM clause in the operation case and stays empty in the
            // goods-only case, where the pivot subquery comes first.
            string mp = string.Empty;
            string ws = string.Empty;

            strQuery.Append("SELECT G.[ID], G.[Code] as [Код товара], G.[DisplayName] AS [Имя товара], G.[PrintName] AS [Имя товара для печати], G.[Description] AS [Описание твоара], " +
                "G.[Barcode]  as [Основной Штрихкод], G.[MeasureMain] as [Основная единица измерения], G.[MeasureAdv] as [Дополнительная единица измерения], " +
                "G.[Ratio] as [Коэффициент трансформации], G.[TypeID]  as [Тип товара (ID)], G.[VatGroupID] as [Группа НДС (ID)], " +
                "VG.[Code] as [Группа НДС (Код)], VG.[DisplayName] AS [Группа НДС (Имя)], VG.[VatValue] as [Группа НДС (Значение)], " +
                "G.[GroupID]  as [Группа товара (ID)], GGroup.[Name] as [Группа товара (Имя)], GGroup.[Color] as [Цвет кнопки группы товара], " +
                "G.[GroupReference], G.[Status] as [Статус товара], ");

            // Without an operation type, the price comes from the pivot column of the current
            // price group, falling back to group 2 when the setting is 0; with one, it is the
            // line's PriceOut.
            if (TypeOperation == 0)
                strQuery.Append((CurrentSettings_v2.PriceGroupID == 0 ? "ISNULL([PG.2], 0) AS [Цена], " : string.Format("ISNULL([PG.{0}], 0) AS [Цена], ", CurrentSettings_v2.PriceGroupID)));
            else
                strQuery.Append("Op.[PriceOut] AS [Цена], ");

            strQuery.Append(qtTXT);
            strQuery.Append(strFields.ToString());
            if (TypeOperation != 0)
            {
                // Operation lines drive the rows here, so a good appears once per matching line
                // and goods without lines are left out; the trailing LEFT JOIN takes the property
                // pivot appended next.
                mp = "[Operations] Op LEFT JOIN [Goods] G ON G.ID = Op.[GoodID] LEFT JOIN";
                ws = string.Format("WHERE Op.[OperType] = {0} AND op.[DocNumber] BETWEEN {1} AND {2}",
                    TypeOperation, StartDocNumber, EndDocNumber);
            }
            // Yields " FROM [Operations] Op LEFT JOIN [Goods] G ON G.ID = Op.[GoodID] LEFT JOIN
            // (pivot)" with an operation type, or " FROM (pivot)" followed by the RIGHT JOIN of
            // goods without one.
            strQuery.Append(" FROM " + mp);
            // Pivots the good properties into one row per good. The IN list holds the [PT.x]
            // names built above; with no property types it holds [PT.0], which no type fills and
            // no field reads, as a pivot needs one column.
            strQuery.Append(string.Format(" (SELECT [GoodID], Item = 'PT.' + CAST(TypeID AS NVARCHAR), [Value] FROM [GoodsProperties]) src Pivot(MIN([Value]) for Item IN ({0})) AS pp", strFields1.Length > 0 ? strFields1.ToString() : "[PT.0]"));
            // Without an operation type, the goods table is joined here instead of through
            // Operations, keeping every good, also one with no properties.
            strQuery.Append(TypeOperation == 0 ? " RIGHT JOIN [Goods] G" : string.Empty);
            // With no price groups the prices' IN list holds the column the [Цена] field reads,
            // which then stays empty, so the price is 0.
            strQuery.Append(string.Format(" ON G.[ID] = pp.[GoodID] LEFT JOIN (SELECT [GoodID], Item = 'PG.' + CAST([PriceGroupID] AS NVARCHAR), [Price] FROM [GoodsPrices]) www Pivot(MIN([Price]) for Item IN ({0})) AS pprc ON pprc.[GoodID] = G.[ID] LEFT JOIN [VatsGroups] VG ON VG.[ID] = G.[VatGroupID] LEFT JOIN [GoodsGroups] GGroup ON GGroup.[ID] = G.[GroupID]",
                strFields2.Length > 0 ? strFields2.ToString() : string.Format("[PG.{0}]", CurrentSettings_v2.PriceGroupID == 0 ? 2 : CurrentSettings_v2.PriceGroupID)));
            // The Store join comes after all other joins and before any WHERE, and it is empty
            // when ObjectID is 0.
            strQuery.Append(tbTPX);
            // With a filter, the goods ID list opens the WHERE and the operation conditions are
            // ANDed to it; without one, the operation conditions open the WHERE themselves.
            if (!string.IsNullOrWhiteSpace(Filter))
            {
                strQuery.Append(" WHERE G.[ID] IN (" + SanitizeIdList(Filter) + ")");
                strQuery.Append(TypeOperation == 0 ? string.Empty : string.Format(" AND  Op.[OperType] = {0} AND op.[DocNumber] BETWEEN {1} AND {2}",
                    TypeOperation, StartDocNumber, EndDocNumber));
                strQuery.Append(ObjectOperation == 0 ? string.Empty : string.Format(" AND Op.[ObjectID] = {0}", ObjectOperation));
            }
            else
            {
                // For TypeOperation 3, StartDocNumber 10 and EndDocNumber 12, this adds " WHERE
                // Op.[OperType] = 3 AND op.[DocNumber] BETWEEN 10 AND 12"; with TypeOperation 0
                // nothing is added, and every good is listed.
                strQuery.Append(TypeOperation == 0 ? string.Empty : string.Format(" WHERE Op.[OperType] = {0} AND op.[DocNumber] BETWEEN {1} AND {2}",
                    TypeOperation, StartDocNumber, EndDocNumber));
                strQuery.Append(ObjectOperation == 0 ? string.Empty : string.Format(" AND Op.[ObjectID] = {0}", ObjectOperation));
            }

            return strQuery.ToString();
        }

        /// <summary>
        /// Подключение
        /// </summary>
        private DataTable GetGoodsBase(string Filter = "", int ObjectID = 0)
        {
            try
            {
                // An empty Filter lists all goods, a comma-separated ID string limits them, and a
                // non-zero ObjectID adds per-object quantities.
                string strQuery = GetQuery(Filter, ObjectID);
                DataTable tComboBox = new DataTable("Goods");
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(strQuery, conn);
                    // A timeout of 0 lets the query run without a time limit.
                    da.SelectCommand.CommandTimeout = 0;
                    // Fill takes the column names from the query's aliases, so the table's columns
                    // follow the current property types and price groups.
                    da.Fill(tComboBox);
                    return tComboBox;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                // Only SqlException is caught; it is logged and null is returned, while other
                // exceptions propagate to the caller.
                AppLogs.MessageLog(sqlex, string.Empty, ELogStatus.Information, false, true);
                return null;
            }
        }
        private DataTable GetPartnersBase(string Filter = "")
        {
            try
            {
                DataTable tComboBox = new DataTable("Partners");
                using (System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // Unlike goods, a blank or non-numeric filter becomes IN (NULL), which matches
                    // no row, so the result is an empty table that still carries every column.
                    string ids = SanitizeIdList(Filter);
                    System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("SELECT [ID], [Code] AS [Код], [DisplayName] AS [Имя партнёра], [PrintName] AS [Имя партнёра для печати], [Address] AS [Фактический адрес], [AddressBusiness] AS [Юридический адрес], [IdentityNumber] AS [ИНН], [TaxNumber] AS [КПП], [RegistrationNumber], [UniqueCode] AS [Уникальный код], [ResponsiblePerson], [Director] AS [Директор], [Accountant] AS [Бухгалтер], [Phone] AS [Телефон], [Email], [CardNumber] AS [Номер карты], [BankName] AS [Банк], [BankCode] AS [БИК], [BankSWIFT] AS [SWIFT], [BankAccount], [BankAccount2], [ClassifierCode], [PublicCode], [Discount] AS [Скидка], [TypeID], [PriceGroupID], [Note] AS [Примечание], [GroupID] AS [ИД группы], [Birthday], [Blacklisted] AS [В чёрном списке], [Status] AS [Состояние] FROM [Partners] WHERE ID IN (" + (string.IsNullOrWhiteSpace(ids) ? "NULL" : ids) + ")", conn);
                    da.SelectCommand.CommandTimeout = 0;
                    da.Fill(tComboBox);
                    return tComboBox;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                AppLogs.MessageLog(sqlex, string.Empty, ELogStatus.Information, false, true);
                return null;
            }
        }
        private DataTable GetUsersBase(string Filter = "")
        {
            try
            {
                DataTable tComboBox = new DataTable("Users");
                using (System.Data.SqlClient.SqlConnection conn =
                    new System.Data.SqlClient.SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // Same ID handling as for partners: blank input yields an empty Users table
                    // with its columns, not all users.
                    string ids = SanitizeIdList(Filter);
                    System.Data.SqlClient.SqlDataAdapter da =
                        new System.Data.SqlClient.SqlDataAdapter(
                            @"SELECT [ID], [Code] AS [Код], [DisplayName] AS [Имя пользователя], [PrintName] AS [Имя пользователя для печати], [Position] AS [Должность], [Passport] AS [Данные паспорта], [Address] AS [Адрес], [UniqueCode] AS [Уникальный код (ИНН)], [Phone] AS [Телефон], [Email], [CardNumber] AS [Номер карты], [Note] AS [Примечание], [Password],[RoleID] AS [ИД роли пользователя], [GroupID] AS [ИД группы], [OrganizationID] AS [ИД организации], [ObjectID] AS [ИД объекта],[Birthday] AS [Дата рождения], [Status] AS [Состояние] FROM [Users] WHERE ID IN (" + (string.IsNullOrWhiteSpace(ids) ? "NULL" : ids) + ")", conn);

                    da.SelectCommand.CommandTimeout = 0;
                    da.Fill(tComboBox);
                    return tComboBox;
                }
            }
            catch (System.Data.SqlClient.SqlException sqlex)
            {
                AppLogs.MessageLog(sqlex, string.Empty, ELogStatus.Information, false, true);
                return null;
            }
        }

        /// <summary>
        /// Подготовка таблиц по умолчанию
        /// </summary>
        private void PreparingTables()
        {
            // The tables start without columns; Merge gives them the loaded table's columns, and
            // Organizations is filled only by SelectOrganization.
            dsLabels = new DataSet();
            dsLabels.Tables.Add("Goods");
            dsLabels.Tables.Add("Partners");
            dsLabels.Tables.Add("Users");
            dsLabels.Tables.Add("GoodsAttributes");
            dsLabels.Tables.Add("Organizations");
        }

        public void PreparingRelations(bool createConstraints = true)
        {
            // Cleared first because adding a second relation named GoodsAttr would throw when this
            // public method is called again.
            dsLabels.Relations.Clear();
            // The relation exists only when attributes were loaded. Constraints make Goods.ID
            // unique and require each attribute's GoodID among the goods, so they stay off with an
            // operation type, where a good repeats once per line, or when the caller passes false.
            if (dsLabels.Tables["GoodsAttributes"].Rows.Count > 0)
                dsLabels.Relations.Add("GoodsAttr", dsLabels.Tables["Goods"].Columns["ID"], dsLabels.Tables["GoodsAttributes"].Columns["GoodID"], createConstraints && TypeOperation == 0);
        }

        /// <summary>
        /// Сбор данных для формирования набора данных по умолчанию
        /// </summary>
        private void DataCollection()
        {
            foreach (DataTable dtTable in dsLabels.Tables)
                dtTable.Clear();

            dsLabels.Tables["Goods"].Merge(GetGoodsBase());
            dsLabels.Tables["GoodsAttributes"].Merge(GoodAttribute.GetAllData());

            PreparingRelations(true);
        }
        private void DataCollection(int GoodID, int attributeID)
        {
            foreach (DataTable dtTable in dsLabels.Tables)
                dtTable.Clear();

            // The good ID becomes a one-item filter, so GoodID 0 with a non-zero attribute gives
            // WHERE G.[ID] IN (0).
            dsLabels.Tables["Goods"].Merge(GetGoodsBase(GoodID.ToString()));
            dsLabels.Tables["GoodsAttributes"].Merge(GoodAttribute.GetOneAttribute(attributeID));

            PreparingRelations(true);
        }
        private void DataCollection(string Filter)
        {
            foreach (DataTable dtTable in dsLabels.Tables)
                dtTable.Clear();

            dsLabels.Tables["Goods"].Merge(GetGoodsBase(Filter));
            dsLabels.Tables["GoodsAttributes"].Merge(GoodAttribute.GetAllData());

            // Constraints are off here because only the filtered goods are loaded, while
            // GetAllData takes no filter, so attribute rows may point to goods absent from the
            // table.
            PreparingRelations(false);
        }

        private void DataCollectionPartners(string Filter)
        {
            foreach (DataTable dtTable in dsLabels.Tables)
                dtTable.Clear();

            // Only the Partners table is filled; goods, attributes and organization stay empty,
            // and no relation is built.
            dsLabels.Tables["Partners"].Merge(GetPartnersBase(Filter));
        }
        private void DataCollectionUsers(string Filter)
        {
            foreach (DataTable dtTable in dsLabels.Tables)
                dtTable.Clear();

            dsLabels.Tables["Users"].Merge(GetUsersBase(Filter));
        }

        /// <summary>
        /// Сбор назначений
        /// </summary>
        public DataSet GetData(int GoodID = 0, int AttributeID = 0)
        {
            PreparingTables();

            // Both IDs at 0 load every good and all attributes; otherwise one good and one
            // attribute are loaded.
            if (GoodID == 0 && AttributeID == 0)
                DataCollection();
            else
                DataCollection(GoodID, AttributeID);

            // Uses the current settings' organization, or the first global one when that setting
            // is 0.
            SelectOrganization();
            return dsLabels;
        }
        public DataSet GetData(string Filter, int OrganizationID = 0, bool IsEditTemplate = false)
        {
            PreparingTables();

            if (IsEditTemplate)
            {
                // In template editing, the caller's filter is replaced by the test goods' IDs
                // joined with commas: rows 4 and 9 give "4,9". With no test goods the filter stays
                // empty, which for goods loads every good.
                Filter = string.Empty;
                DataTable s = Good_v2.GetTestGoods();
                if (s != null)
                {
                    foreach (DataRow r in s.Rows)
                        Filter = string.IsNullOrWhiteSpace(Filter) ? r["ID"].ToString() : string.Format("{0},{1}", Filter, r["ID"].ToString());
                }
            }

            DataCollection(Filter);
            SelectOrganization(OrganizationID);
            return dsLabels;
        }

        public DataSet GetDataPartners(string Filter, bool IsEditTemplate = false)
        {
            PreparingTables();

            // As for goods, test partners replace the filter, but here an empty list loads no
            // partner, since GetPartnersBase turns it into IN (NULL).
            if (IsEditTemplate)
            {
                Filter = string.Empty;
                DataTable s = Partner_v2.GetTestPartners();
                if (s != null)
                {
                    foreach (DataRow r in s.Rows)
                        Filter = string.IsNullOrWhiteSpace(Filter) ? r["ID"].ToString() : string.Format("{0},{1}", Filter, r["ID"].ToString());
                }
            }

            DataCollectionPartners(Filter);
            return dsLabels;
        }
        public DataSet GetDataUsers(string Filter, bool IsEditTemplate = false)
        {
            PreparingTables();

            if (IsEditTemplate)
            {
                Filter = string.Empty;
                // Test users supply the IDs in template editing, and an empty list has the same
                // result as for partners.
                DataTable s = User_v2.GetTestUsers();
                if (s != null)
                {
                    foreach (DataRow r in s.Rows)
                        Filter = string.IsNullOrWhiteSpace(Filter) ? r["ID"].ToString() : string.Format("{0},{1}", Filter, r["ID"].ToString());
                }
            }

            DataCollectionUsers(Filter);
            return dsLabels;
        }

        private void SelectOrganization(int OrganizationID = 0)
        {
            // Order of choice: the explicit argument, then the current settings' organization,
            // then the first row of the global Organizations table.
            OrganizationID = OrganizationID == 0 ? CurrentSettings_v2.OrganizationID : OrganizationID;
            if (OrganizationID == 0)
            {
                // The BindingSource walks the table's default view after RemoveFilter; the loop
                // reads only the first row's ID and stops, and an empty table leaves the ID at 0.
                BindingSource bs = new BindingSource { DataSource = dsGlobalData.Tables["Organizations"] };
                bs.RemoveFilter();
                foreach (DataRowView r in bs)
                {
                    OrganizationID = (int)r["ID"];
                    break;
                }
            }

            // Copies the matching row into the label dataset; CopyToDataTable needs at least one
            // row, so the chosen ID must exist in the global table.
            dsLabels.Tables["Organizations"].Merge(dsGlobalData.Tables["Organizations"].Select($"ID = {OrganizationID}").CopyToDataTable());
        }

        public DataSet GetDataSimple()
        {
            // Builds a fresh dataset with fixed columns and no rows, without touching the
            // database; untyped columns default to string, and no Organizations or GoodsAttributes
            // table is added.
            dsLabels = new DataSet();
            dsLabels.Tables.Add("Goods");
            dsLabels.Tables["Goods"].Columns.Add("IsCheck", typeof(bool));
            dsLabels.Tables["Goods"].Columns.Add("ID", typeof(int));
            dsLabels.Tables["Goods"].Columns.Add("PrintName");
            dsLabels.Tables["Goods"].Columns.Add("MeasureMain");
            dsLabels.Tables["Goods"].Columns.Add("Barcode");
            dsLabels.Tables["Goods"].Columns.Add("Quantity", typeof(decimal));
            dsLabels.Tables["Goods"].Columns.Add("PriceOut", typeof(decimal));
            dsLabels.Tables["Goods"].Columns.Add("ForPrint", typeof(int));

            dsLabels.Tables.Add("Partners");
            dsLabels.Tables["Partners"].Columns.Add("IsCheck", typeof(bool));
            dsLabels.Tables["Partners"].Columns.Add("ID", typeof(int));
            dsLabels.Tables["Partners"].Columns.Add("PrintName");
            dsLabels.Tables["Partners"].Columns.Add("CardNumber");
            dsLabels.Tables["Partners"].Columns.Add("ForPrint", typeof(int));

            dsLabels.Tables.Add("Users");
            dsLabels.Tables["Users"].Columns.Add("IsCheck", typeof(bool));
            dsLabels.Tables["Users"].Columns.Add("ID", typeof(int));
            dsLabels.Tables["Users"].Columns.Add("PrintName");
            dsLabels.Tables["Users"].Columns.Add("CardNumber");
            dsLabels.Tables["Users"].Columns.Add("ForPrint", typeof(int));

            return dsLabels;
        }
    }
}
