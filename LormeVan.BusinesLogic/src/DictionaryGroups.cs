/*
 * Reads, writes and displays hierarchical group records kept in SQL Server tables named after an
 * ECodeDataType value plus the suffix Groups. The GoodsGroups table also holds a menu link, an
 * image and button colour and font settings. GetGroupsList and GetGroups read rows into
 * DictionaryGroups objects or a DataTable. The FillTreeView overloads turn either form into
 * WinForms TreeView nodes, starting at rows whose ParentID is 0 and recursing through FillNode,
 * with each node's Tag holding the group ID. The remaining static methods each open their own
 * connection from CurrentSettings_v2.ConnectionString and run one statement; on an exception they
 * catch, they log it through AppLogs and return 0, false, null or nothing instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    public partial class DictionaryGroups
    {
        /// <summary>
        /// ID группы
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Наименвоание группы
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// ID родительской группы
        /// </summary>
        public int ParentID { get; set; }

        /// <summary>
        /// Признак сортировки
        /// </summary>
        public int Sort { get; set; }

        /// <summary>
        /// Признак видимости в этикетке
        /// </summary>
        public bool Visible { get; set; }

        /// <summary>
        /// Признак видимости в поиске в этикетке
        /// </summary>
        public bool Search { get; set; }

        /// <summary>
        /// Признак возможности редактирования цены
        /// </summary>
        public bool ChangePrice { get; set; }

        /// <summary>
        /// Признак не определять количество
        /// </summary>
        public bool NotQuantity { get; set; }

        /// <summary>
        /// Признак, что цена не может быть равна 0
        /// </summary>
        public bool PriceNotZero { get; set; }

        /// <summary>
        /// Заполнение дерева
        /// </summary>
        /// <param name="treeView">TreeView</param>
        /// <param name="dictGroups">Справочники - Группы</param>
        public static void FillTreeView(TreeView treeView, List<DictionaryGroups> dictGroups)
        {
            // Clearing first makes each call rebuild the tree from scratch, so calling it again
            // after reloading the list does not duplicate nodes.
            treeView.Nodes.Clear();

            // Name order is applied first and Sort order second. Because LINQ OrderBy is a stable
            // sort, roots end up ordered by Sort and, within equal Sort, by Name. With the Sort
            // values GetGroupsList produces (0 for ID 1, 1 for all others), group 1 comes first
            // and the rest follow alphabetically.
            var roots = dictGroups.Where(x => x.ParentID == 0).OrderBy(x => x.Name).ToList();
            roots = roots.OrderBy(x => x.Sort).ToList();

            foreach (var root in roots)
            {
                TreeNode rootNode = new TreeNode(root.Name);
                // Tag keeps the group ID as a boxed int; FillNode reads it back with
                // Convert.ToInt32 to find this node's children.
                rootNode.Tag = root.ID;
                treeView.Nodes.Add(rootNode);
                // FillNode gets no check list here, so no child node is checked.
                FillNode(rootNode, dictGroups);
            }
        }

        /// <summary>
        /// Заполнение дерева групп с возможностью установить метки
        /// </summary>
        /// <param name="treeView">TreeView для заполнения</param>        
        /// <param name="dictGroups">Список групп</param>
        /// <param name="groupsCheck">Группы для установки галочек</param>
        public static void FillTreeView(TreeView treeView, List<DictionaryGroups> dictGroups, string[] groupsCheck)
        {
            treeView.Nodes.Clear();

            var roots = dictGroups.Where(x => x.ParentID == 0).OrderBy(x => x.Name).ToList();
            roots = roots.OrderBy(x => x.Sort).ToList();

            foreach (var root in roots)
            {
                TreeNode rootNode = new TreeNode(root.Name);
                rootNode.Tag = root.ID;
                // A node is checked when groupsCheck contains its ID as an exact string, e.g. ID
                // 15 matches "15" but not " 15". groupsCheck must not be null in this overload,
                // since FirstOrDefault on a null source throws.
                rootNode.Checked = groupsCheck.FirstOrDefault(s => s == root.ID.ToString()) != null;
                treeView.Nodes.Add(rootNode);
                FillNode(rootNode, dictGroups, groupsCheck);
            }
        }

        /// <summary>
        /// Заполнить узел
        /// </summary>
        /// <param name="parentNode">Узел</param>
        /// <param name="dictGroups">Список групп</param>
        /// <param name="groupsCheck">Группы для установки галочек</param>
        private static void FillNode(TreeNode parentNode, List<DictionaryGroups> dictGroups, string[] groupsCheck = null)
        {
            // Children are found by scanning the whole list for a ParentID equal to this node's
            // ID. They are ordered by Name only, unlike roots, which are ordered by Sort first.
            // The recursion stops at groups with no children, so ParentID links must not form a
            // cycle.
            var tableView = dictGroups.Where(x => x.ParentID == Convert.ToInt32(parentNode.Tag)).OrderBy(x => x.Name).ToList();

            foreach (var row in tableView)
            {
                TreeNode childNode = new TreeNode(row.Name);
                childNode.Tag = row.ID;

                // Null means the caller wants no check boxes set, which is how the first
                // FillTreeView overload calls this method.
                if (groupsCheck != null)
                {
                    childNode.Checked = groupsCheck.FirstOrDefault(s => s == row.ID.ToString()) != null;
                }
                parentNode.Nodes.Add(childNode);
                // Depth-first: each child's whole subtree is built before the next sibling is
                // added.
                FillNode(childNode, dictGroups, groupsCheck);
            }
        }

        /// <summary>
        /// Заполнение дерева
        /// </summary>
        /// <param name="treeView">TreeView</param>
        /// <param name="dt">Таблица данных</param>
        public static void FillTreeView(TreeView treeView, DataTable dt)
        {
            treeView.Nodes.Clear();
            // The table needs columns ID, Name, ParentID and Sort, as returned by GetGroups.
            // Unlike the list overload, both roots and children here are ordered by Sort and then
            // Name.
            DataView roots = new DataView(dt);
            roots.Sort = "[Sort], [Name]";
            roots.RowFilter = "ParentID = 0";

            foreach (DataRowView root in roots)
            {
                TreeNode rootNode = new TreeNode(root["Name"].ToString());
                // Tag holds the ID exactly as boxed from the DataTable column, and FillNode
                // formats it straight into its row filter.
                rootNode.Tag = root["ID"];
                treeView.Nodes.Add(rootNode);
                FillNode(rootNode, dt);
            }
        }

        /// <summary>
        /// Заполнение узла
        /// </summary>
        /// <param name="parentNode">Родительский узел</param>
        /// <param name="dt">Таблица данных</param>
        private static void FillNode(TreeNode parentNode, DataTable dt)
        {
            DataView tableView = new DataView(dt);
            tableView.Sort = "[Sort], [Name]";
            // For a node tagged 7 the filter becomes "ParentID = 7", so only the direct children
            // of that group are listed.
            tableView.RowFilter = string.Format("ParentID = {0}", parentNode.Tag);

            foreach (DataRowView row in tableView)
            {
                TreeNode childNode = new TreeNode(row["Name"].ToString());
                childNode.Tag = row["ID"];
                parentNode.Nodes.Add(childNode);
                FillNode(childNode, dt);
            }
        }

        /// <summary>
        /// Добавить группу
        /// </summary>
        /// <param name="codeDataType">Тип кодируемой информации</param>
        /// <param name="groupName">Наименование группы</param>
        /// <param name="parentID">ID родительской группы</param>
        /// <returns>Код созданной группы</returns>
        public static int CreateGroup(ECodeDataType codeDataType, string groupName, int parentID)
        {
            try
            {
                // The table name is the enum value's name plus Groups, e.g. a value named Goods
                // gives [GoodsGroups], the table GetGroupsList treats specially.
                string groupTableName = string.Format("[{0}Groups]", codeDataType.ToString());

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // The INSERT and SELECT SCOPE_IDENTITY() run in one batch, so ExecuteScalar
                    // returns the identity generated by this insert, not one from another session
                    // or a trigger. Convert.ToInt32 turns the returned numeric into an int.
                    SqlCommand command = new SqlCommand("INSERT INTO " + groupTableName + " ([Name], [ParentID]) VALUES (@Name, @ParentID) SELECT SCOPE_IDENTITY()", connection);
                    command.Parameters.AddWithValue("@Name", groupName);
                    command.Parameters.AddWithValue("@ParentID", parentID);
                    int groupID = Convert.ToInt32(command.ExecuteScalar());
                    return groupID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                // Callers read 0 as failure; exception types other than SqlException are not
                // caught and reach the caller.
                return 0;
            }
        }

        /// <summary>
        /// Добавить группу по новому
        /// </summary>
        /// <param name="groupName">Наименование группы</param>
        /// <param name="parentID">ID родительской группы</param>
        /// <param name="menuID">ID меню</param>
        /// <returns>Код созданной группы</returns>
        public static int CreateGroup(string groupName, int parentID, int menuID)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Always writes to GoodsGroups and stores the menu the group belongs to, which
                    // GetGroupsList and GetGroups later filter on.
                    SqlCommand command = new SqlCommand("INSERT INTO [GoodsGroups] ([Name], [ParentID], [MenuID]) VALUES (@Name, @ParentID, @MenuID) SELECT SCOPE_IDENTITY()", connection);
                    command.Parameters.AddWithValue("@Name", groupName);
                    command.Parameters.AddWithValue("@ParentID", parentID);
                    command.Parameters.AddWithValue("@MenuID", menuID);
                    int groupID = Convert.ToInt32(command.ExecuteScalar());
                    return groupID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return 0;
            }
        }

        /// <summary>
        /// Обновить группу
        /// </summary>
        /// <param name="codeDataType">Тип кодируемой информации</param>
        /// <param name="groupName">Наименование группы</param>
        /// <param name="groupID">ID группы</param>
        public static void UpdateGroup(ECodeDataType codeDataType, string groupName, int groupID)
        {
            string groupTableName = string.Format("[{0}Groups]", codeDataType.ToString());
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Only the name changes; an unknown groupID updates no rows and is not
                    // reported.
                    SqlCommand command = new SqlCommand("UPDATE " + groupTableName + " SET Name=@GroupName WHERE ID = @GroupID", connection);
                    command.Parameters.AddWithValue("@GroupName", groupName);
                    command.Parameters.AddWithValue("@GroupID", groupID);
                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [UpdateGroup]");
            }
        }

        /// <summary>
        /// Обновить группу по новому
        /// </summary>
        /// <param name="groupName">Наименование группы</param>
        /// <param name="groupID">ID группы</param>
        /// <param name="menuID">ID меню</param>
        public static void UpdateGroup(string groupName, int groupID, int menuID)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Because of the MenuID condition, a group that belongs to a different menu is
                    // left unchanged without any error.
                    SqlCommand command = new SqlCommand("UPDATE [GoodsGroups] SET Name = @GroupName WHERE ID = @GroupID AND [MenuID] = @MenuID", connection);
                    command.Parameters.AddWithValue("@GroupName", groupName);
                    command.Parameters.AddWithValue("@GroupID", groupID);
                    command.Parameters.AddWithValue("@MenuID", menuID);
                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [UpdateGroup]");
            }
        }

        /// <summary>
        /// Обновить логотип группы
        /// </summary>
        /// <param name="GroupID">ID группы</param>
        /// <param name="ImageData">Двоичные данные изображения</param>
        public static void UpdateGroupImage(string TableName, int GroupID, byte[] ImageData)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Unlike UpdateGroupPosition, TableName here is the full table name with no
                    // Groups suffix added. Any ] in it is doubled so the name stays one bracketed
                    // identifier. Every exception type is caught and only logged.
                    SqlCommand command = new SqlCommand(string.Format("UPDATE [{0}] SET [ImageData]=@ImageData WHERE ID=@GroupID", TableName?.Replace("]", "]]")), connection);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@ImageData", ImageData);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        /// <summary>
        /// Удалить изображение группы
        /// </summary>
        /// <param name="GroupID">ID группы</param>
        /// <returns>True - успешно False - Ошибка</returns>
        public static bool RemoveGroupImage(int GroupID)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("UPDATE [GoodsGroups] SET [ImageData] = NULL WHERE ID = @GroupID", connection);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    int Result = command.ExecuteNonQuery();
                    // True only if a row with that ID existed; an unknown ID and a caught error
                    // both give false.
                    return (Result > 0);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }

        /// <summary>
        /// Обновить параметры вида кнопки группы
        /// </summary>
        /// <param name="GroupID">ID группы</param>
        /// <param name="Color">Цвет кнопки</param>
        /// <param name="FontColor">Цвет шрифта</param>
        /// <param name="Font">Шрифт</param>
        public static void UpdateGroupButtonDesign(int GroupID, int Color, int? FontColor = null, string Font = "")
        {
            try
            {
                // A blank Font selects a colour-only update. A non-blank Font writes Font and
                // FontColor and leaves [Color] untouched, so the Color argument is not stored in
                // that case. For example, Font "" updates only [Color], while any non-blank Font
                // updates only the other two columns.
                string tryFont = string.IsNullOrWhiteSpace(Font) ? "[Color] = @Color" : "[Font] = @Font, [FontColor] = @FontColor";

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("UPDATE [GoodsGroups] SET " + tryFont + " WHERE ID = @GroupID", connection);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    command.Parameters.AddWithValue("@Color", Color);
                    command.Parameters.AddWithValue("@Font", Font);
                    // If a Font is given but FontColor is null, [FontColor] is written as NULL.
                    command.Parameters.AddWithValue("@FontColor", FontColor.HasValue ? (object)FontColor.Value : DBNull.Value);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        /// <summary>
        /// Получить параметры вида кнопки группы
        /// </summary>
        /// <param name="GroupID">ID группы</param>
        /// <param name="Color">Цвет кнопки</param>
        /// <param name="FontColor">Цвет шрифта</param>
        /// <param name="Font">Шрифт</param>
        public static void GetGroupButtonDesign(int GroupID, ref int? Color, ref string Font, ref int? FontColor)
        {
            // Outputs are reset before the query, so a missing row, NULL columns or a caught error
            // leave the caller with null, empty and null rather than its earlier values.
            Color = null;
            Font = string.Empty;
            FontColor = null;

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("SELECT [Color], [Font], [FontColor] FROM [GoodsGroups] WHERE [ID] = @GroupID", connection);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    using SqlDataReader sqlReader = command.ExecuteReader();
                    // If several rows matched the ID, the loop would leave the values of the last
                    // one.
                    if (!sqlReader.HasRows) return;
                    while (sqlReader.Read())
                    {
                        object color = sqlReader["Color"];
                        // Each column is copied only when it is not NULL, so a NULL column keeps
                        // the reset value.
                        if (color != DBNull.Value) Color = Convert.ToInt32(color);

                        object font = sqlReader["Font"];
                        if (font != DBNull.Value) Font = font.ToString();

                        object fontColor = sqlReader["FontColor"];
                        if (fontColor != DBNull.Value) FontColor = Convert.ToInt32(fontColor);
                    }
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex);
            }
        }

        /// <summary>
        /// Обновить привязку записей к выбранной группе
        /// </summary>
        /// <param name="TableName">Таблица обновления записей</param>
        /// <param name="GroupID">ID группы, к которой привязываются записи</param>
        /// <param name="RecordID">ID выбранных записей</param>
        public static int UpdateGroupsRecords(string TableName, int GroupID, string RecordID)
        {
            int resultCommand = 0;

            try
            {
                // RecordID is a comma-separated list. Entries are trimmed and kept only if they
                // parse as int, so "3, x,5" becomes "3, 5", and a null RecordID gives an empty
                // list. If nothing remains, the statement ends with IN (), which SQL Server
                // rejects; the SqlException is logged and 0 is returned.
                string recordIDs = string.Join(", ", (RecordID ?? string.Empty).Split(',').Select(id => id.Trim()).Where(id => int.TryParse(id, out _)));
                // TableName is the full table name, with ] doubled. Rows already in GroupID are
                // excluded, so the returned count covers only the records actually moved.
                string updateClause = string.Format("UPDATE [{0}] SET GroupID='{1}' WHERE ID IN ({2}) AND GroupID != {1}", TableName?.Replace("]", "]]"), GroupID, recordIDs);

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(updateClause, connection);
                    resultCommand = command.ExecuteNonQuery();
                }

                // Number of rows whose group was changed.
                return resultCommand;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return resultCommand;
            }
        }

        /// <summary>
        /// Обновить позицию группы в дереве
        /// </summary>
        /// <param name="TableName">Таблица обновления записей</param>
        /// <param name="GroupID">ID перемещаемой группы</param>
        /// <param name="ParentID">ID группы - получателя</param>
        public static int UpdateGroupPosition(string TableName, int GroupID, int ParentID)
        {
            int resultCommand = 0;
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // TableName is a prefix here: "Goods" addresses [GoodsGroups]. Only ParentID
                    // changes, so in trees built by FillTreeView the group's whole subtree moves
                    // with it. Returns the rows updated, 0 for an unknown ID or a logged error.
                    SqlCommand command = new SqlCommand("UPDATE [" + TableName?.Replace("]", "]]") + "Groups] SET [ParentID] = @ParentID WHERE [ID] = @GroupID", connection);
                    command.Parameters.AddWithValue("@ParentID", ParentID);
                    command.Parameters.AddWithValue("@GroupID", GroupID);
                    resultCommand = command.ExecuteNonQuery();
                    return resultCommand;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return resultCommand;
            }
        }

        /// <summary>
        /// Удалить группу
        /// </summary>
        /// <param name="codeDataType">Тип кодируемой информации</param>
        /// <param name="groupID">ID группы</param>
        public static void RemoveGroup(ECodeDataType codeDataType, int groupID)
        {
            try
            {
                string groupTableName = string.Format("[{0}Groups]", codeDataType.ToString());

                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Only the row with this ID is deleted by this statement; child groups and
                    // records pointing at it are not touched here.
                    SqlCommand command = new SqlCommand("DELETE FROM " + groupTableName + " WHERE ID = @GroupID", connection);
                    command.Parameters.AddWithValue("@GroupID", groupID);
                    command.ExecuteNonQuery();
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [RemoveGroup]");
            }
        }

        /// <summary>
        /// Получить список групп из справочника - Группы
        /// </summary>
        /// <param name="codeDataType">Тип кодируемой информации</param>
        /// <returns>Список групп из справочника - Группы</returns>
        public static List<DictionaryGroups> GetGroupsList(ECodeDataType codeDataType, int menuID = 0, string otherDatabase = "")
        {
            List<DictionaryGroups> dictGroupsList = new List<DictionaryGroups>();//Создаём список справочников-групп
            string selectQuery;//Запрос
            string groupTableName = string.Format("[{0}Groups]", codeDataType.ToString());//Имя таблицы [Справочник]Groups
            // With otherDatabase the name becomes a three-part [db].[dbo].[XGroups] reference. The
            // "[GoodsGroups]" comparison below then no longer matches, so goods groups from
            // another database are read with the general query: no MenuID filter and no image or
            // design columns.
            if (!string.IsNullOrWhiteSpace(otherDatabase)) groupTableName = "[" + otherDatabase.Replace("]", "]]") + "].[dbo]." + groupTableName;
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Sort is computed in SQL: 0 for the group with ID 1 and 1 for all others, so
                    // FillTreeView puts group 1 first. Only GoodsGroups rows whose MenuID (NULL
                    // read as 0) equals menuID are returned, e.g. menuID 0 returns groups with no
                    // menu. This query has no ORDER BY, so ordering is left to FillTreeView.
                    if (groupTableName == "[GoodsGroups]") selectQuery = string.Format("SELECT [ID], [Name], [ParentID], ISNULL([MenuID], 0) AS [MenuID], [ImageData], [Color], [Font], [FontColor], (CASE [ID] WHEN 1 THEN 0 ELSE 1 END) AS [Sort] FROM {0} WHERE ISNULL([MenuID], 0) = {1}", groupTableName, menuID);
                    else selectQuery = "SELECT [ID], [Name], [ParentID], (CASE [ID] WHEN 1 THEN 0 ELSE 1 END) AS [Sort] FROM " + groupTableName + " ORDER BY [Sort], [Name]";
                    SqlCommand groupCommand = new SqlCommand(selectQuery, connection);
                    connection.Open();
                    using SqlDataReader sqlReader = groupCommand.ExecuteReader();
                    while (sqlReader.Read())
                    {
                        // Only ID, Name, ParentID and Sort are copied; the flag properties keep
                        // their default false. ParentID must not be NULL, since Convert.ToInt32 on
                        // DBNull throws an exception that is not caught here.
                        DictionaryGroups dictGroup = new DictionaryGroups
                        {
                            ID = Convert.ToInt32(sqlReader["ID"]),
                            Name = sqlReader["Name"].ToString(),
                            ParentID = Convert.ToInt32(sqlReader["ParentID"]),
                            Sort = Convert.ToInt32(sqlReader["Sort"])
                        };

                        dictGroupsList.Add(dictGroup);
                    }

                    return dictGroupsList;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetGroupsList]");
                // Null, not an empty list, signals a database error, so callers must check for it
                // before passing the result to FillTreeView.
                return null;
            }
        }

        /// <summary>
        /// Получить список групп источника данных
        /// </summary>
        /// <param name="codeDataType">Тип кодируемой информации</param>
        public static DataTable GetGroups(ECodeDataType codeDataType, int menuID = 0, string otherDatabase = "")
        {
            DataTable dtGroups = new DataTable("Groups");
            string selectQuery;//Запрос
            string groupTableName = string.Format("[{0}Groups]", codeDataType.ToString());//Имя таблицы [Справочник]Groups
            if (!string.IsNullOrWhiteSpace(otherDatabase)) groupTableName = "[" + otherDatabase.Replace("]", "]]") + "].[dbo]." + groupTableName;
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Same queries as GetGroupsList, but the DataTable keeps every selected
                    // column, including MenuID, ImageData and the design columns for goods groups.
                    // This is the shape the DataTable overload of FillTreeView reads.
                    if (groupTableName == "[GoodsGroups]") selectQuery = string.Format("SELECT [ID], [Name], [ParentID], ISNULL([MenuID], 0) AS [MenuID], [ImageData], [Color], [Font], [FontColor], (CASE [ID] WHEN 1 THEN 0 ELSE 1 END) AS [Sort] FROM {0} WHERE ISNULL([MenuID], 0) = {1}", groupTableName, menuID);
                    else selectQuery = "SELECT [ID], [Name], [ParentID], (CASE [ID] WHEN 1 THEN 0 ELSE 1 END) AS [Sort] FROM " + groupTableName + " ORDER BY [Sort], [Name]";
                    SqlDataAdapter groupAdapter = new SqlDataAdapter(selectQuery, connection);
                    connection.Open();
                    // Fill uses the connection already opened and leaves it open; the using block
                    // closes it.
                    groupAdapter.Fill(dtGroups);
                    return dtGroups;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetGroups]");
                return null;
            }
        }

        /// <summary>
        /// Читает изображение
        /// </summary>
        /// <param name="ID">ID группы или элемента</param>
        /// <returns>Изображение</returns>
        public static Bitmap ReadImage(int ID)
        {

            Bitmap retBMP = null;

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    // Always reads from GoodsGroups, whatever kind of ID is passed.
                    SqlCommand command = new SqlCommand("SELECT [ImageData] FROM [GoodsGroups] WHERE [ID] = @ID", connection);
                    command.Parameters.AddWithValue("@ID", ID);
                    object imageValue = command.ExecuteScalar();

                    // ExecuteScalar gives null when no row matches and DBNull when the column is
                    // NULL; both end as a null imgData, so the method returns null.
                    byte[] imgData = DBNull.Value.Equals(imageValue) ? null : (byte[])imageValue;


                    if (imgData != null)
                    {
                        // The stream is not disposed, because a GDI+ Bitmap created from a stream
                        // needs that stream for the bitmap's lifetime. Bytes that are not a valid
                        // image make the constructor throw ArgumentException, which the
                        // SqlException handler does not catch.
                        MemoryStream ms = new MemoryStream(imgData);
                        retBMP = new Bitmap(ms);
                    }


                }
                return retBMP;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return retBMP;
            }
        }
    }
}
