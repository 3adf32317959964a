/*
 * Reads reference lists and goods for Excel import and export, finds or creates group ids, looks
 * up good ids and inserts excise mark rows. Each method opens its own QueryProvider and command,
 * using PostgreSQL text with colon parameters when CurrentSettings_v2.DatabaseType is 2 and T-SQL
 * with @ parameters otherwise. Caught failures are logged through AppLogs and returned as null, 0
 * or false. Several methods catch only SqlException, so other exceptions reach the caller. Excises
 * carries one mark row, with defaults, into InsertEditDoc_v2.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using LormeVan.BusinesLogic;

namespace LormeVan.TeltaRex.Modules.ImportExcel {
    internal class DbManagerImportExcel {
        /// <summary>
        /// Returns the ID and Name of every price group, or null after a logged SqlException, so
        /// callers must check for null. The return inside the using blocks disposes the command and
        /// provider before the filled table reaches the caller.
        /// </summary>
        public static DataTable GetPriceGroups() {
            DataTable table = new DataTable();
            try {
                string query = "SELECT ID, Name FROM PricesGroups";
                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.Fill(table);
                        return table;
                    }
                }
            } catch(System.Data.SqlClient.SqlException crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetPriceGroups"+ crEx.Message);
                return null;
            }
        }

        public static DataTable GetPropertiesTypes(bool isSettingsMode) {
            DataTable table = new DataTable();
            try {
                // The excluded id list and the id < 99 bound are the same filter that both export
                // queries use to build property columns, so changing it here alone makes this list
                // differ from the exported columns.
                string query = "select ID, Name from PropertiesTypes Where id not in (6,7,8,9,11,12,14,17,18,19,20,21,22,23,24) and id <99";
                // Settings mode does not narrow the default filter. It replaces it with an
                // explicit include list, so the two modes can return different sets.
                if(isSettingsMode)
                    query = "select ID, Name from PropertiesTypes Where id in (1,2,3,4,5,10,13,15,16) ";

                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.Fill(table);
                        return table;
                    }
                }
            } catch(System.Data.SqlClient.SqlException crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetPropertiesTypes"+ crEx.Message);
                return null;
            }
        }

        public static DataTable GetPropertiesTypesShorts() {
            // The table is named so it can be told apart when combined with other tables. Any
            // exception, not only SqlException, produces a logged null.
            DataTable table = new DataTable("PropertiesTypes");
            try {
                string query = "SELECT id, name FROM propertiestypes WHERE id IN (10, 15)";
                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.Fill(table);
                        return table;
                    }
                }
            } catch(Exception crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetPropertiesTypes"+ crEx.Message);
                return null;
            }
        }

        /// <summary>
        /// Find-or-create: returns the id of the row with this Name under ParentID in TableName,
        /// inserting the row first when it is absent. A result of 0 means a rejected table name or
        /// a caught SqlException.
        /// </summary>
        public static int GetGroupID(string Name, string TableName, int ParentID = 0) {
            try {
                // The table name is formatted into the SQL text because identifiers cannot be
                // bound as parameters, so it must be a letter or underscore followed by letters,
                // digits, underscores or dots. For example, "GoodsGroups" passes, while "Goods
                // Groups" or null returns 0 without touching the database.
                if(TableName == null || !Regex.IsMatch(TableName, @"^[A-Za-z_][A-Za-z0-9_.]*$"))
                    return 0;
                string query;
                // The existing CTE looks the row up, and ins inserts only when existing is empty
                // and returns the new id. UNION ALL with LIMIT 1 yields exactly one id either way,
                // all in one statement.
                if(CurrentSettings_v2.DatabaseType == 2) 
                    query = string.Format(@"WITH existing AS (SELECT id FROM {0} WHERE name = :Name AND parentid = :ParentID LIMIT 1), 
                    ins AS (INSERT INTO {0} (name, parentid) SELECT :Name, :ParentID WHERE NOT EXISTS (SELECT 1 FROM existing) RETURNING id) 
                    SELECT id FROM ins UNION ALL SELECT id FROM existing LIMIT 1", TableName);
                else
                    query = string.Format(@"if (select id from {0} where Name = @Name and ParentID = @ParentID)>0 
                                            select id from {0} where Name = @Name and ParentID = @ParentID; else begin Insert into {0} (Name, ParentID) values(@Name, @ParentID) SELECT SCOPE_IDENTITY() end", TableName);
                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.AddParameter("@Name", Name);
                        cm.AddParameter("@ParentID", ParentID);
                        // Both branches end in a single scalar id, which ToInt converts for the
                        // caller.
                        return cm.ExecuteScalar().ToInt();
                    }
                }
            } catch(System.Data.SqlClient.SqlException crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetGroupID"+ crEx.Message);
                return 0;
            }
        }

        /// <summary>
        /// Returns every goodid and alcocode pair from goodsalcohol in a table named "AlcoCodes",
        /// or null after any logged exception.
        /// </summary>
        public static DataTable GetGoodAlcoCodes() {
            DataTable table = new DataTable("AlcoCodes");
            try {
                string query = "SELECT goodid, alcocode FROM goodsalcohol";
                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.Fill(table);
                        return table;
                    }
                }
            }catch(Exception crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetGoodAlcoCodes" + "\n" +crEx.Message, ELogStatus.Error);
                return null;
            }
        }

        /// <summary>
        /// Lookup only, never inserts: returns the first good in the group with exactly this
        /// display name. Failures return 0 after logging.
        /// </summary>
        public static int GetGoodID(string name, int groupId) {
            try {
                string query = string.Empty;
                if(CurrentSettings_v2.DatabaseType == 2) 
                    query = @"SELECT id FROM goods WHERE groupid = :GroupID AND displayname = :Name LIMIT 1";
                else 
                    query = "Select top 1 ID from goods where groupid = @GroupID and DisplayName = @Name";
                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.AddParameter("Name", name);
                        cm.AddParameter("GroupID", groupId);
                        return cm.ExecuteScalar().ToInt();
                    }
                }
            } catch(Exception crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetGroupID"+ crEx.Message, ELogStatus.Error);
                return 0;
            }
        }

        private static string GetExportGoods_SQL() {
            return @"DECLARE @SelectProp NVARCHAR(MAX); DECLARE @PivotProp NVARCHAR(MAX); DECLARE @SelectPrice NVARCHAR(MAX); DECLARE @PivotPrice NVARCHAR(MAX); SELECT @SelectProp = ISNULL(@SelectProp + ', ', '') + 'isnull(' + QUOTENAME('PT.' + cast(ID as nvarchar(20))) + ','''') as ' + '[' + Name + ']' FROM PropertiesTypes PT Where id not in (6, 7, 8, 9, 11, 12, 14, 17, 18, 19, 20, 21, 22, 23, 24) and id<99; select @PivotProp = ISNULL(@PivotProp + ', ', '') + +QUOTENAME('PT.' + cast(ID as nvarchar(20)))    FROM PropertiesTypes; SELECT @SelectPrice = ISNULL(@SelectPrice + ', ', '') + 'isnull(' + QUOTENAME('PG.' + cast(ID as nvarchar(20))) + ','''') as ' + '[' + Name + ']' FROM PricesGroups; select @PivotPrice = ISNULL(@PivotPrice + ', ', '') + QUOTENAME('PG.' + cast(ID as nvarchar(20))) FROM PricesGroups; declare @ss as nvarchar(max) set @ss = 'WITH GroupHierarchy AS (SELECT ID, Name as NameChild, Cast(name as nvarchar(max)) as Name, Parentid FROM GoodsGroups WHERE ParentID =0 UNION ALL SELECT gg.ID, gg.Name, Cast(g.Name+''/''+gg.name as nvarchar(max)) as Name, gg.parentid FROM GoodsGroups gg INNER JOIN GroupHierarchy g ON gg.ParentID = g.ID) select G.[Code]as [Код], G.[Article] as [Артикул], G.[Tags] as [Тэги], G.[DisplayName] as [Имя], [PrintName] as [Имя для печати], [Description] as [Описание], [Barcode] as [Штрихкод], GB.barcodes as [Дополнительные штрихкоды], G.[BarcodeWeight] as [Весовой штрихкод], [MeasureMain] as [Единица измерения], [MeasureAdv] as [Доп. Единица измерения], [Ratio] as [Коэф. трансформации],  VG.Code as [Группа НДС], GG.Name as [Группа], g.[TypeID] as [Тип товара], g.[Status] as [Статус], ' + @SelectProp + ', ' + @SelectPrice + ' From Goods G LEFT JOIN (Select GoodID, Item = ''PT.'' + cast(TypeID as nvarchar), Value From GoodsProperties) src Pivot (min(Value) for Item in ( ' + @PivotProp + ')) as pp  on G.ID = pp.Goodid LEFT JOIN VATSGROUPS VG on VG.ID = G.VatGroupID LEFT JOIN GroupHierarchy  GG on GG.ID = G.GroupID LEFT JOIN (Select GoodID, Value From GoodsProperties Where TypeID = 13) as GP on GP.GoodID = G.ID LEFT JOIN (Select GoodID, Item = ''PG.'' + cast(PriceGroupID as nvarchar), Price From GoodsPrices) www Pivot (min(Price) for Item in ( ' + @PivotPrice + ')) as pprc on pprc.goodid = g.id LEFT JOIN (SELECT goodid, STUFF((SELECT '', '' + barcode FROM goodsbarcodes WHERE goodid = g.goodid FOR XML PATH('''')), 1, 2, '''') AS barcodes FROM goodsbarcodes g GROUP BY goodid) GB on GB.GoodID = G.ID WHERE 1=1 ' exec(@ss)";

        }

        /// <summary>
        /// The batch recreates get_dynamic_goods_query on each call and then selects it, so the
        /// scalar result is SQL text, not data. Columns pivot through MAX(CASE ...) grouped by good
        /// id, which collapses the rows multiplied by joining both properties and prices. Double
        /// quotes inside names are doubled so that each name stays one quoted identifier.
        /// </summary>
        private static string GetExportGoods_Postgres() {
            return @"CREATE OR REPLACE FUNCTION get_dynamic_goods_query()
RETURNS TEXT AS $$
DECLARE
    select_prop text;
    select_price text;
    pivot_case text;
    sql_query text;
BEGIN
    -- Список PropertiesTypes
	SELECT COALESCE(string_agg(
    'MAX(CASE WHEN gp.typeid=' || id || ' THEN value END) AS ""' ||  replace(name, '""', '""""') || '""',
    ', '
), '') INTO select_prop
FROM propertiestypes
WHERE id NOT IN (6,7,8,9,11,12,14,17,18,19,20,21,22,23,24) AND id < 99;


    -- Список PricesGroups
    SELECT COALESCE(string_agg(
        'MAX(CASE WHEN gpr.pricegroupid=' || id || ' THEN price END) AS ""' ||  replace(name, '""', '""""') || '""',
        ', '
    ), '') INTO select_price
    FROM pricesgroups;

    -- Объединяем
    pivot_case := COALESCE(select_prop, '') || CASE WHEN select_prop IS NOT NULL AND select_price IS NOT NULL THEN ', ' ELSE '' END || COALESCE(select_price, '');

    -- Динамический запрос
    sql_query := '
    WITH RECURSIVE group_hierarchy AS (
        SELECT id, name AS namechild, name::text AS name, parentid
        FROM goodsgroups
        WHERE parentid = 0
        UNION ALL
        SELECT gg.id, gg.name, (g.name || ''/'' || gg.name)::text, gg.parentid
        FROM goodsgroups gg
        JOIN group_hierarchy g ON gg.parentid = g.id
    )
    SELECT
        g.code AS ""Код"",
        g.article AS ""Артикул"",
        g.tags AS ""Тэги"",
        g.displayname AS ""Имя"",
        g.printname AS ""Имя для печати"",
        g.description AS ""Описание"",
        g.barcode AS ""Штрихкод"",
        gb.barcodes AS ""Дополнительные штрихкоды"",
        g.barcodeweight AS ""Весовой штрихкод"",
        g.measuremain AS ""Единица измерения"",
        g.measureadv AS ""Доп. Единица измерения"",
        g.ratio AS ""Коэф. трансформации"",
        vg.code AS ""Группа НДС"",
        gh.name AS ""Группа"",
        g.typeid AS ""Тип товара"",
        g.status AS ""Статус"",
        ' || pivot_case || '
    FROM goods g
    LEFT JOIN goodsproperties gp ON gp.goodid = g.id
    LEFT JOIN goodsprices gpr ON gpr.goodid = g.id
    LEFT JOIN vatsgroups vg ON vg.id = g.vatgroupid
    LEFT JOIN group_hierarchy gh ON gh.id = g.groupid
    LEFT JOIN (
        SELECT goodid, STRING_AGG(barcode, '','') AS barcodes
        FROM goodsbarcodes
        GROUP BY goodid
    ) gb ON gb.goodid = g.id
    GROUP BY g.id, vg.code, gh.name, gb.barcodes;
    ';

    RETURN sql_query;
END;
$$ LANGUAGE plpgsql;
select get_dynamic_goods_query()

";
        }

        /// <summary>
        /// Returns the goods export with fixed leading columns followed by one column per filtered
        /// property type and per price group, so the column count follows the current reference
        /// data. Returns null after a logged SqlException.
        /// </summary>
        public static DataTable GetExportGoods() {
            DataTable goodsTable = new DataTable();
            try {
                string SQL;
                if(CurrentSettings_v2.DatabaseType == 2) {
                    SQL = GetExportGoods_Postgres();
                    using (QueryProvider qp = new QueryProvider()) {
                        using (IDbCommand cm = qp.CreateCommand(SQL, CommandType.Text)) {
                            // The first command only produces the query text. The second command,
                            // created on the same provider, runs that text to fill the table.
                            object exportQuery = cm.ExecuteScalar();
                            using (IDbCommand cm2 = qp.CreateCommand(exportQuery.ToString(), CommandType.Text)) {
                                cm2.Fill(goodsTable);
                                return goodsTable;
                            }
                        }
                    }
                }
                else
                    SQL = GetExportGoods_SQL();

                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(SQL, CommandType.Text)) {
                        cm.Fill(goodsTable);
                        return goodsTable;
                    }
                }
            }
            catch(System.Data.SqlClient.SqlException crEx) {
                AppLogs.MessageLog(crEx, "MethodName: DbImportExcel.GetGroupID" + crEx.Message);
                return null;
            }
        }
        /// <summary>
        /// Inserts one EGAISExcise row per call and returns true once the command has run, or false
        /// after logging any exception as an error. EditedDateTime comes from the database clock,
        /// through NOW() or GetDate(), not from the client.
        /// </summary>
        public static bool InsertEditDoc_v2(Excises Excises) {
            try {
                string query = string.Empty;
                if(CurrentSettings_v2.DatabaseType == 2) 
                    query = @"INSERT INTO egaisexcise (objectid, goodid, forma, formb, excise, editeddatetime, status, ttnutmid, quantity, note, fsrarid) VALUES (:ObjectID, :GoodID, :FormA, :FormB, :Excise, NOW(), :Status, :TTNUTMID, :Quantity, :Note, :FsrarID)";
                else
                    query = @"INSERT INTO EGAISExcise ([ObjectID], [GoodID], [FormA], [FormB], [Excise], [EditedDateTime], [Status], [TTNUTMID], 
                                                [Quantity], [Note], [FsrarID]) VALUES(@ObjectID, @GoodID, @FormA, @FormB, @Excise, GetDate(), @Status, @TTNUTMID, 
                                                @Quantity, @Note, @FsrarID)";


                using (QueryProvider qp = new QueryProvider()) {
                    using (IDbCommand cm = qp.CreateCommand(query, CommandType.Text)) {
                        cm.AddParameter("ObjectID", Excises.ObjectID);
                        cm.AddParameter("GoodID", Excises.GoodID);
                        cm.AddParameter("FormA", Excises.FormA);
                        cm.AddParameter("FormB", Excises.FormB);
                        cm.AddParameter("Excise", Excises.Excise);
                        cm.AddParameter("Status", Excises.Status);
                        cm.AddParameter("TTNUTMID", Excises.TTNUTMID);
                        cm.AddParameter("Quantity", Excises.Quantity);
                        cm.AddParameter("Note", Excises.Note);
                        // FsrarID is always written as an empty string, whatever the Excises
                        // object holds.
                        cm.AddParameter("FsrarID", string.Empty);

                        // The insert returns no row, so the scalar result is discarded. Only the
                        // absence of an exception counts as success.
                        cm.ExecuteScalar();
                        return true;
                    }
                }
            } catch(Exception crEx) {

                AppLogs.MessageLog(crEx, "Method [DbManagerImportExcel.InsertEditDoc_v2]", ELogStatus.Error, false, true);
                return false;
            }
        }
    }

    /// <summary>
    /// Values for one excise row passed to InsertEditDoc_v2. A caller that sets only the ids, forms
    /// and Excise still gets Status 2, Quantity 1 and the fixed import note from the initializers.
    /// </summary>
    public class Excises {
        public int GoodID { get; set; }
        public int ObjectID { get; set; }
        public string FormA { get; set; }
        public string FormB { get; set; }
        public string Excise { get; set; }
        public int Status { get; set; } = 2;
        public int TTNUTMID { get; set; }
        /// <summary>
        /// Defaults to one unit per mark row unless the caller overrides it.
        /// </summary>
        public decimal Quantity { get; set; } = 1;
        public string Note { get; set; } = "Марка добавлена импортом из Excel";
    }

}
