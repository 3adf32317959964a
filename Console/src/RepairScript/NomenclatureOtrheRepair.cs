/*
 * Repairs goods-catalogue data in the database by running fixed SQL statements through
 * ExecuteQuery, with one public method per kind of repair. Each method follows the same path. It
 * reports "Выполняется" through newTextResult, runs one or more UPDATE or DELETE statements and
 * echoes each one through newTextScripts. It then adds up the returned row counts, reports
 * "Готово", and writes one ApplicationLog row only when the counted statements changed rows.
 * Methods that take a group filter pass it through ToIdList before splicing it into SQL, and any
 * exception is caught inside the method and shown in a message box instead of propagating.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Console.RepairScript
{
    /// <summary>
    /// The class holds no fields and inherits newTextResult, newTextScripts and newTextCounter from
    /// Events; every public method creates its own ExecuteQuery.
    /// </summary>
    public class NomenclatureOtrheRepair : Events
    {
        /// <summary>
        /// Normalises a comma-separated list of group IDs before it is spliced into an IN (...)
        /// clause. Each piece is trimmed, parsed as a long with the invariant culture and written
        /// back, so " 3, 7 ,12" becomes "3,7,12". A piece that is not an integer, an empty piece
        /// from "3,,7" or a trailing comma, or a value outside the long range makes long.Parse
        /// throw. The calling method's catch then reports it before any SQL has run.
        /// </summary>
        private static string ToIdList(string ids)
        {
            string[] parts = ids.Split(',');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = long.Parse(parts[i].Trim(), System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
            return string.Join(",", parts);
        }
        /// <summary>
        /// Gives every good whose Name is an empty string a placeholder in both Name and Name2.
        /// Rows with a NULL Name don't match [Name]='' and are left alone, while Name2 is
        /// overwritten even if it held its own text.
        /// </summary>
        public void UpdateEmptyName()
        {
            try
            {
                newTextResult("Выполняется");
                ExecuteQuery queryCommand = new ExecuteQuery();
                string curQuery = string.Format("UPDATE [Goods] SET [Name]='Не указано имя товара', [Name2]='Не указано имя товара' WHERE [Name]=''");
                // The returned object is read as the affected-row count; a null result counts as
                // zero, and a count of zero skips the log entry below.
                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);
                int rowsChanged = (res == null) ? 0 : (int)res;
                newTextResult("Готово");

                if (rowsChanged == 0) return;
                // UserID 1 and the source tag are fixed values, so every log entry from these
                // repairs is attributed to user 1.
                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлены пустые имена товаров', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(curQuery);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Fills empty Measure1 and empty Measure2 separately with DefaultMeasure, so a good with
        /// only one empty unit gets just that one filled. The two counts are added, so a good fixed
        /// in both columns counts twice, and the log is written if either update changed rows.
        /// </summary>
        public void UpdateEmptyMeasure(string DefaultMeasure = "шт.")
        {
            try
            {
                newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                // A null argument becomes an empty string, and each single quote is doubled so the
                // value stays inside its SQL literal; ab'c is written as 'ab''c'.
                string measureValue = (DefaultMeasure ?? string.Empty).Replace("'", "''");

                string curQuery = string.Format("UPDATE [Goods] SET [Measure1]='{0}' WHERE [Measure1]=''", measureValue);
                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);
                int rowsChanged = (res == null) ? 0 : (int)res;

                curQuery = string.Format("UPDATE [Goods] SET  [Measure2]='{0}' WHERE [Measure2]=''", measureValue);
                res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);
                rowsChanged += (res == null) ? 0 : (int)res;

                newTextResult("Готово");

                if (rowsChanged == 0) return;
                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлены пустые единицы измерения', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(curQuery);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Cleans Name and Name2 one character at a time, running one UPDATE per listed character
        /// that touches only rows where either column contains it. The mapping is: '/' to '\', '*'
        /// to 'x', '№' to 'N', '[', '&lt;' and '{' to '(', and ']', '&gt;' and '}' to ')'; every
        /// other listed character is removed. Passes run in array order, so "Болт 5*20 [M]" becomes
        /// "Болт 5x20 [M]", then "Болт 5x20 (M]", then "Болт 5x20 (M)".
        /// </summary>
        public void UpdateSymbolsName()
        {
            try
            {
                newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                int rowsChanged = 0;
                // This array sets both how many UPDATE statements run and their order; a character
                // added here without a switch case falls to default and is removed.
                char[] strToDel = { '?', '%', '/', '*', '?', '\'', '#', '№', '`', '~', '|', '{', '}', '[', ']', '<', '>' };
                object res = null;

                foreach (char item in strToDel)
                {
                    string newItem = string.Empty;
                    string curQuery = string.Empty;

                    switch (item)
                    {
                        case '/':
                            newItem = @"\";
                            break;
                        case '*':
                            newItem = @"x";
                            break;
                        case '№':
                            newItem = @"N";
                            break;
                        case '[':
                        case '<':
                        case '{':
                            newItem = @"(";
                            break;
                        case '>':
                        case ']':
                        case '}':
                            newItem = @")";
                            break;
                        // A single quote can't go through the generic template below, because it
                        // would close the '{0}' literal early. This case runs its own statement
                        // with the quote written as '''' and uses continue to skip the template.
                        case '\'':
                            curQuery = "UPDATE [Goods] SET [Name]=REPLACE([Name], '''', ''), [Name2]=REPLACE([Name2], '''', '') WHERE [Name] LIKE '%['']%' OR [Name2] LIKE '%['']%'";
                            res = queryCommand.QueryNoResult(curQuery);
                            newTextScripts(curQuery);
                            rowsChanged += (res == null) ? 0 : (int)res;
                            continue;
                        default:
                            newItem = string.Empty;
                            break;
                    }
                    // Wrapping the character in [...] inside LIKE makes '%' and '[' match
                    // literally instead of acting as pattern syntax. The WHERE clause limits both
                    // the UPDATE and its row count to rows that actually hold the character.
                    curQuery = string.Format("UPDATE [Goods] SET [Name]=REPLACE([Name], '{0}', '{1}'), [Name2]=REPLACE([Name2], '{2}', '{3}') WHERE [Name] LIKE '%[{4}]%' OR [Name2] LIKE '%[{5}]%'", item, newItem, item, newItem, item, item);
                    res = queryCommand.QueryNoResult(curQuery);
                    newTextScripts(curQuery);
                    // A row changed in several passes is counted once per pass, so the total can
                    // exceed the number of goods touched.
                    rowsChanged += (res == null) ? 0 : (int)res;
                }

                newTextResult("Готово");

                if (rowsChanged == 0) return;
                string newQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлены символы в имени товаров', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(newQuery);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Applies the same character mapping as UpdateSymbolsName, but only to the Code column,
        /// with '.' and ',' added to the characters that are removed, so a code such as "A.1,2"
        /// ends up as "A12".
        /// </summary>
        public void UpdateSymbolsCode()
        {
            try
            {
                newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                int rowsChanged = 0;
                char[] strToDel = { '?', '%', '/', '*', '?', '\'', '#', '№', '`', '~', '|', '{', '}', '[', ']', '<', '>', '.', ',' };
                object res = null;

                foreach (char item in strToDel)
                {

                    string newItem = string.Empty;
                    string curQuery = string.Empty;

                    switch (item)
                    {
                        case '/':
                            newItem = @"\";
                            break;
                        case '*':
                            newItem = @"x";
                            break;
                        case '№':
                            newItem = @"N";
                            break;
                        case '[':
                        case '<':
                        case '{':
                            newItem = @"(";
                            break;
                        case '>':
                        case ']':
                        case '}':
                            newItem = @")";
                            break;
                        case '\'':
                            curQuery = "UPDATE [Goods] SET [Code]=REPLACE([Code], '''', '') WHERE [Code] LIKE '%['']%'";
                            res = queryCommand.QueryNoResult(curQuery);
                            newTextScripts(curQuery);
                            rowsChanged += (res == null) ? 0 : (int)res;
                            continue;
                        default:
                            newItem = string.Empty;
                            break;
                    }

                    // Only Code is updated here, so each pass counts rows whose code held the
                    // character.
                    curQuery = string.Format("UPDATE [Goods] SET [Code]=REPLACE([Code], '{0}', '{1}') WHERE [Code] LIKE '%[{2}]%'", item, newItem, item);
                    res = queryCommand.QueryNoResult(curQuery);
                    newTextScripts(curQuery);
                    rowsChanged += (res == null) ? 0 : (int)res;
                }

                newTextResult("Готово");

                if (rowsChanged == 0) return;

                string newQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлены символы в кодах товаров', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(newQuery);

            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Replaces a Ratio of exactly 0 with 1; NULL and every other value are left untouched.
        /// </summary>
        public void UpdateRatio()
        {

            try
            {
                newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                string curQuery = "UPDATE [Goods] SET [Ratio] = 1 WHERE [Ratio] = 0";
                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);

                newTextResult("Готово");

                int rowsChanged = (res == null) ? 0 : (int)res;

                if (rowsChanged == 0) return;

                string newQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлен коэфф. трансформации = 0', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(newQuery);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Moves goods whose group doesn't exist to GroupID -1. The comparison uses ABS([GroupID]),
        /// so a good stored with -5 is kept if group 5 exists and reassigned if it doesn't, and a
        /// good already at -1 is checked against group 1.
        /// </summary>
        public void UpdateGoodWithoutGroup()
        {
            try
            {
                this.newTextResult("Выполняется");
                ExecuteQuery queryCommand = new ExecuteQuery();
                string curQuery = "UPDATE [Goods] SET [GroupID] = -1 WHERE ABS([GroupID]) NOT IN (SELECT [ID] FROM [GoodsGroups])";
                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);
                int rowsChanged = (res == null) ? 0 : (int)res;
                this.newTextResult("Готово");

                if (rowsChanged == 0) return;
                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлены товары с несуществующими группами', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(curQuery);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// For example, if good 40 has OperType 21 rows with IDs 7, 12 and 30, rows 12 and 30 are
        /// deleted and the count of 2 triggers the log entry. Goods with a single such row never
        /// pass the inner GROUP BY ... HAVING, so they stay as they are.
        /// </summary>
        public void DeleteDuplicateRecipes()
        {
            try
            {
                this.newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                // OperType 21 rows are treated as recipe lines here. The final condition keeps the
                // lowest ID of each duplicated good, so every such good keeps exactly one of its
                // rows.
                string curQuery = "DELETE FROM [Operations] WHERE [ID] IN " +
                                    "(SELECT [ID] FROM [Operations] WHERE [OperType] = 21 AND [GoodID] IN " +
                                        " (SELECT [GoodID] FROM [Operations] " +
                                            "WHERE [OperType] = 21 GROUP BY [GoodID] HAVING COUNT([GoodID]) > 1)) " +
                                          "AND [ID] NOT IN (SELECT MIN([ID]) FROM [Operations] WHERE [OperType] = 21 " +
                                            "AND [GoodID] IN " +
                                         "(SELECT [GoodID] FROM [Operations] WHERE [OperType] = 21 " +
                                            "GROUP BY [GoodID] HAVING COUNT([GoodID]) > 1) GROUP BY [GoodID])";

                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);
                int rowsChanged = (res == null) ? 0 : (int)res;

                this.newTextResult("Готово");

                if (rowsChanged == 0) return;

                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Удалены дубли рецептов', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(curQuery);
            }
            catch (Exception ex)
            {
                MessageBox.Show("К сожалению возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Ой, ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sets IsRecipe to 0 on goods flagged '-1' that have ID above 1 and no OperType 21 row in
        /// Operations. Goods with ID 1 or lower are excluded in both the outer and the inner query.
        /// </summary>
        public void UpdateRecipesWithoutIngredients()
        {
            try
            {
                this.newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                string curQuery = "UPDATE [Goods] SET [IsRecipe] = 0 WHERE [ID] > 1 AND [ID] " +
                                    "IN (SELECT [ID] FROM [Goods] WHERE [ID] > 1 AND [ID] " +
                                        "NOT IN (SELECT [GoodID] FROM [Operations] WHERE [OperType] = 21) AND [IsRecipe]='-1')";

                object res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);

                int rowsChanged = (res == null) ? 0 : (int)res;

                this.newTextResult("Готово");

                if (rowsChanged == 0) return;

                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Исправлены рецептурные товары без ингредиентов', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(curQuery);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Deletes goods with ID above 1 that appear in no Operations row of any type. When groupID
        /// holds a list, only those groups are affected: "4,9" adds AND [GroupID] in (4,9). A null,
        /// empty or whitespace value applies the delete to every group.
        /// </summary>
        public void DeleteGoodWithoutOperations(string groupID)
        {
            try
            {
                this.newTextResult("Выполняется");
                ExecuteQuery queryCommand = new ExecuteQuery();
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("DELETE FROM [Goods] WHERE [ID]>1 AND [ID] NOT IN (SELECT DISTINCT [GoodID] FROM [Operations])");

                if (!string.IsNullOrWhiteSpace(groupID))
                    stringBuilder.AppendFormat(" AND [GroupID] in ({0})", ToIdList(groupID));


                object res = queryCommand.QueryNoResult(stringBuilder.ToString());
                // The same built string is both executed and echoed, so the script view shows
                // exactly what ran.
                newTextScripts(stringBuilder.ToString());
                int rowsChanged = (res == null) ? 0 : (int)res;

                this.newTextResult("Готово");

                if (rowsChanged == 0) return;

                queryCommand.QueryNoResult("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Удалены товары, не участвовавшие в операциях', 1, GETDATE(), 'TeltaRex Console')");

            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Maps GoodStatus onto two flags. 1 sets IsVeryUsed to -1 and Deleted to 0, and 2 sets
        /// both to 0. 3 and any higher value set IsVeryUsed to 0 and Deleted to -1, while 0 and
        /// negative values behave like 2. Status 4 also narrows the update by stock, and a groupID
        /// list narrows it further.
        /// </summary>
        public void UpdateGoodStatus(int GoodStatus, string groupID)
        {
            try
            {
                this.newTextResult("Выполняется");
                ExecuteQuery queryCommand = new ExecuteQuery();

                StringBuilder stringBuilder = new StringBuilder();
                int disabled = GoodStatus == 1 ? -1 : 0;
                int deleted = GoodStatus > 2 ? -1 : 0;

                stringBuilder.AppendFormat(string.Format("UPDATE [Goods] SET [IsVeryUsed]={0}, [Deleted]={1} WHERE [ID]>1", disabled, deleted));

                // Keeps only goods whose Store rows sum to 0 and include no row with a non-zero
                // Qtty. A good with +5 in one object and -5 in another is excluded although its
                // total is 0, and a good with no Store rows at all is excluded too.
                if (GoodStatus == 4)
                    stringBuilder.Append(" AND ID IN (SELECT GoodID FROM Store GROUP BY GoodID HAVING SUM(Qtty)=0) AND ID NOT IN (SELECT DISTINCT GoodID FROM Store WHERE Qtty <> 0)");

                if (!string.IsNullOrWhiteSpace(groupID))
                    stringBuilder.AppendFormat(" AND [GroupID] in ({0})", ToIdList(groupID));


                object res = queryCommand.QueryNoResult(stringBuilder.ToString());
                newTextScripts(stringBuilder.ToString());
                int rowsChanged = (res == null) ? 0 : (int)res;

                this.newTextResult("Готово");

                if (rowsChanged == 0) return;

                queryCommand.QueryNoResult("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Изменены статусы товаров', 1, GETDATE(), 'TeltaRex Console')");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Sets TaxGroup on goods with ID above 1, optionally limited to the groups in groupID. The
        /// value is written as given, without a lookup in VATGroups.
        /// </summary>
        public void UpdateTaxGroup(int TaxGroup, string groupID)
        {

            try
            {
                this.newTextResult("Выполняется");
                ExecuteQuery queryCommand = new ExecuteQuery();

                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.AppendFormat(string.Format("UPDATE [Goods] SET [TaxGroup]={0} WHERE [ID]>1", TaxGroup));

                if (!string.IsNullOrWhiteSpace(groupID))
                    stringBuilder.AppendFormat(" AND [GroupID] in ({0})", ToIdList(groupID));

                object res = queryCommand.QueryNoResult(stringBuilder.ToString());
                newTextScripts(stringBuilder.ToString());
                int rowsChanged = (res == null) ? 0 : (int)res;

                this.newTextResult("Готово");

                if (rowsChanged == 0) return;

                queryCommand.QueryNoResult("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Изменены группы НДС', 1, GETDATE(), 'TeltaRex Console')");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Overwrites one unit column for goods with ID above 1: Measure2 when isMeasureAdv is
        /// true, Measure1 otherwise. Unlike UpdateEmptyMeasure it replaces filled values too, and a
        /// null Measure writes an empty string.
        /// </summary>
        public void UpdateMeasure(string Measure, bool isMeasureAdv, string groupID)
        {
            try
            {
                this.newTextResult("Выполняется");
                ExecuteQuery queryCommand = new ExecuteQuery();

                StringBuilder stringBuilder = new StringBuilder();
                string isAdv = isMeasureAdv ? "[Measure2]" : "[Measure1]";
                stringBuilder.AppendFormat("UPDATE [Goods] SET " + isAdv + "='" + (Measure ?? string.Empty).Replace("'", "''") + "' WHERE [ID]>1");

                if (!string.IsNullOrWhiteSpace(groupID))
                    stringBuilder.AppendFormat(" AND GroupID in ({0})", ToIdList(groupID));

                object res = queryCommand.QueryNoResult(stringBuilder.ToString());
                newTextScripts(stringBuilder.ToString());
                int rowsChanged = (res == null) ? 0 : (int)res;

                this.newTextResult("Готово");

                if (rowsChanged == 0) return;

                queryCommand.QueryNoResult("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Изменены единицы измерения', 1, GETDATE(), 'TeltaRex Console')");
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Merges duplicate VAT groups in three steps. It first lists every VATGroups row that is
        /// not the lowest ID among rows sharing Code, Name and VATValue. It then re-points goods
        /// from each such row to a kept row, and finally deletes duplicates that no good
        /// references. For example, with groups 3 and 8 both (Code A, Name 20%, VATValue 20), goods
        /// with TaxGroup 8 move to 3 and row 8 is deleted. Only the count of that final delete
        /// decides whether the log entry is written.
        /// </summary>
        public void DeleteDuplicateVAT()
        {
            try
            {
                this.newTextResult("Выполняется");

                ExecuteQuery queryCommand = new ExecuteQuery();

                object res = null;
                string curQuery = "SELECT [ID], [Name] FROM [VATGroups] WHERE [ID] NOT IN (SELECT MIN([ID]) FROM [VATGroups] GROUP BY [Code], [Name], [VATValue])";

                // The duplicate list is read from the first table of the DataSet returned as
                // QueryAll's DataSource; the out value is discarded.
                System.Data.DataTable dtGoods = ((System.Data.DataSet)queryCommand.QueryAll(curQuery, out _, false).DataSource).Tables[0];
                newTextScripts(curQuery);

                int InfoItemIsRowsPrc = 1;
                foreach (System.Data.DataRow row in dtGoods.Rows)
                {
                    // The kept row is looked up by Name alone, with quotes doubled, among the
                    // lowest-ID rows of each group; a null result gives ID 0.
                    curQuery = string.Format(@"SELECT [ID] FROM [VATGroups] WHERE [ID] IN (SELECT MIN([ID]) FROM [VATGroups] GROUP BY [Code], [Name], [VATValue]) AND [Name] = '{0}'", row["Name"].ToString().Replace("'", "''"));
                    res = queryCommand.QueryScalar(curQuery);
                    int ID = (res == null) ? 0 : (int)res;
                    newTextScripts(curQuery);

                    // Goods with ID 1 or lower keep their TaxGroup even when it points at a
                    // duplicate.
                    curQuery = string.Format(@"UPDATE [Goods] SET [TaxGroup] = {0} WHERE [ID] > 1 AND [TaxGroup] = {1}", ID, row["ID"]);

                    res = queryCommand.QueryNoResult(curQuery);
                    newTextScripts(curQuery);
                    int rowsChanged = (res == null) ? 0 : (int)res;

                    // The counter is post-incremented, so progress reads 1 of N for the first
                    // duplicate and N of N for the last.
                    newTextCounter(string.Format("Выполнено изменение группы НДС {0} из {1}", InfoItemIsRowsPrc++, dtGoods.Rows.Count));
                }

                // A duplicate still referenced by any good, including one with ID 1 or lower that
                // the update skipped, is kept by the second NOT IN.
                curQuery = "DELETE FROM [VATGroups] WHERE [ID] NOT IN (SELECT MIN([ID]) FROM [VATGroups] GROUP BY [Code], [Name], [VATValue]) AND [ID] NOT IN (SELECT DISTINCT [TaxGroup] FROM [Goods])";

                res = queryCommand.QueryNoResult(curQuery);
                newTextScripts(curQuery);
                int result_ = (res == null) ? 0 : (int)res;

                newTextResult("Готово");

                if (result_ == 0) return;
                curQuery = string.Format("INSERT INTO [ApplicationLog] ([Message], [UserID], [UserRealtime], [MessageSource]) " +
                        "VALUES ('Удалены дубли групп НДС', {0}, GETDATE(), '{1}')", 1, "TeltaRex Console");
                queryCommand.QueryNoResult(curQuery);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Возникла ошибка при выполнении исправления.\nСообщение: " + ex.Message, "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


    }

}
