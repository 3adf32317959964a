/*
 * Reads and edits menu templates in the Menu table and loads the goods placed in each menu. Static
 * helpers create a temporary MenuTemplate and call a private method that fills a caller's list or
 * a DataTable, while Add, Edit and Remove act on the instance's own ID, Name and Note. Positions
 * come from MenuGoods joined through GoodsGroups, matched on MenuID, to Goods and to price group 2
 * in GoodsPrices. They arrive either as MenuPosition objects or as rows of dtPositions. Each
 * method opens and closes its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Шаблон меню
    /// </summary>
    public class MenuTemplate
    {
        #region ViewData
        /// <summary>
        /// Key of the Menu row: zero until it is set or until Add stores the new identity; Edit,
        /// Remove and GetPositions() all use it to find their rows.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Название меню
        /// </summary>
        public string Name { get; set; } = string.Empty;
        public DataTable GoodsGroups { get; set; }      
        /// <summary>
        /// Позиции с установленной ценой
        /// </summary>
        public List<MenuPosition> MenuPositions { get; set; }
        /// <summary>
        /// Примечание
        /// </summary>
        public string Note { get; set; }
        /// <summary>
        /// Filled by GetPositions() with one row per menu position; its rows are cleared before
        /// each load, so repeated calls replace the content instead of appending.
        /// </summary>
        public DataTable dtPositions = new DataTable("MenuPositions");
        #endregion
        
        #region GetData
        /// <summary>
        /// Получить все шаблон ов меню
        /// </summary>
        /// <param name="templates"></param>
        public static void GetTemplates(out List<MenuTemplate> templates)
        {
            // The list exists before loading starts, so the caller gets an empty list rather than
            // null when the query fails or finds nothing.
            templates = new List<MenuTemplate>();
            new MenuTemplate().GetTemplatesBase(templates);
        }
        /// <summary>
        /// Получить все шаблоны меню
        /// </summary>
        /// <returns></returns>
        public static DataTable GetTemplates()
        {
            var dtMenu = new DataTable("MenuTemplate");
            // The table's first row is a placeholder with ID 0 and an empty name, placed ahead of
            // the real menus (see GetTemplatesBase).
            new MenuTemplate().GetTemplatesBase(dtMenu);
            return dtMenu;
        }
        /// <summary>
        /// Получить позиции из меню с установленной ценой
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public static List<MenuPosition> GetPositions(int menuID)
        {
            var menuTemplate = new MenuTemplate();
            menuTemplate.ID = menuID;
            // MenuPositions must be a list before GetPositionsSpecialBase runs, because that
            // method only appends to it.
            menuTemplate.MenuPositions = new List<MenuPosition>();
            menuTemplate.GetPositionsSpecialBase();
            return menuTemplate.MenuPositions;
        }
        /// <summary>
        /// Получить позиции из меню с установленной ценой
        /// </summary>
        public void GetPositions()
        {
            // Loads into dtPositions, not into MenuPositions, using the current ID.
            GetPositionsBase();
        }
        /// <summary>
        /// Возвращает true, если меню с указанным ID существует
        /// </summary>
        /// <param name="menuID"></param>
        /// <returns></returns>
        public static bool IsExistMenu(int menuID)
        {
            // ID 0 is reported as existing without touching the database; it is the same value as
            // the empty placeholder row that GetTemplates() puts first.
            if (menuID == 0) return true;
            return new MenuTemplate().IsExistMenuBase(menuID);
        }
        #endregion

        #region SetData
        /// <summary>
        /// Добавить новый шаблон меню в БД
        /// </summary>
        public bool Add()
        {
            return InsertTempalteBase();
        }
        public bool Edit(string name, string note)
        {
            // Name and Note change only after the database reports an updated row, so on failure
            // the object keeps its old values and still matches the table.
            bool result = UpdateTempalteBase(name, note);
            if (!result) return false;
            Name = name;
            Note = note;
            return true;
        }
        /// <summary>
        /// Удалить меню
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            return DeleteTempalteBase();
        }
        /// <summary>
        /// Добавить шаблон меню
        /// </summary>
        /// <returns></returns>
        private bool InsertTempalteBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // SELECT SCOPE_IDENTITY() runs in the same batch as the INSERT, so
                    // ExecuteScalar returns the identity created by this insert; a null Note is
                    // stored as an empty string.
                    var command = new SqlCommand("INSERT INTO [Menu] ([Name], [Note]) VALUES (@Name, @Note) SELECT SCOPE_IDENTITY()", connect);
                    command.Parameters.AddWithValue("@Name", Name);
                    command.Parameters.AddWithValue("@Note", Note ?? string.Empty);
                    // SCOPE_IDENTITY() returns a decimal, hence Convert.ToInt32; success means a
                    // positive new ID.
                    ID = Convert.ToInt32(command.ExecuteScalar());
                    return ID > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(MenuTemplate)}.{nameof(InsertTempalteBase)}]");
                return false;
            }
        }
        /// <summary>
        /// Обновить шаблон меню
        /// </summary>
        /// <param name="name"></param>
        /// <param name="note"></param>
        /// <returns></returns>
        private bool UpdateTempalteBase(string name, string note)
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // The WHERE uses the current ID while the new values come from the arguments;
                    // if no Menu row has that ID, nothing changes and the result is false.
                    var command = new SqlCommand("UPDATE [Menu] SET [Name] = @Name, [Note] = @Note WHERE [ID] = @ID", connect);
                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@Name", name);
                    command.Parameters.AddWithValue("@Note", note);
                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(MenuTemplate)}.{nameof(UpdateTempalteBase)}]");
                return false;
            }
        }
        /// <summary>
        /// Удалить запись
        /// </summary>
        /// <returns></returns>
        private bool DeleteTempalteBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // Groups and the menu row are removed in one transaction; if either statement
                    // throws, Commit is never reached and disposing the connection rolls the group
                    // deletion back.
                    var transaction = connect.BeginTransaction();
                    // Deletes the groups that belong to this menu. ISNULL maps a missing MenuID to
                    // 0, and the second condition excludes 0. So for ID 5 only groups with MenuID
                    // 5 are deleted, while for ID 0 no group is deleted.
                    var command = new SqlCommand("DELETE FROM [GoodsGroups] WHERE ISNULL([MenuID], 0) = @MenuID AND NOT ISNULL([MenuID], 0) = 0", connect, transaction);
                    command.Parameters.AddWithValue("@MenuID", ID);
                    command.ExecuteNonQuery();
                    command = new SqlCommand("DELETE FROM [Menu] WHERE [ID] = @MenuID", connect, transaction);
                    command.Parameters.AddWithValue("@MenuID", ID);
                    // The result reflects only the Menu row. The commit runs regardless, so if no
                    // Menu row had this ID, groups carrying that MenuID are still removed while
                    // the method returns false.
                    bool result = command.ExecuteNonQuery() > 0;
                    transaction.Commit();
                    return result;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(MenuTemplate)}.{nameof(DeleteTempalteBase)}]");
                return false;
            }
        }
        #endregion

        #region DataSettings
        #region Запросы в таблицу с меню
        /// <summary>
        /// Метод загрузки меню
        /// </summary>
        /// <param name="dtMenu"></param>
        private void GetTemplatesBase(DataTable dtMenu)
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // UNION ALL prepends a row with ID 0 and an empty name; ORDER BY 1 sorts on
                    // ID, which puts that row before the menus as long as their IDs are positive.
                    var adapter = new SqlDataAdapter("(SELECT 0 AS [ID], '' AS [Name]) UNION ALL (SELECT [ID], [Name] FROM [Menu]) ORDER BY 1", connect);
                    adapter.Fill(dtMenu);
                }
            }
            catch (SqlException ex)
            {
                // Failure is only logged; the method returns nothing, so the table may be empty or
                // partly filled.
                AppLogs.MessageLog(ex, $"Метод [{nameof(GetTemplatesBase)}]");
            }
        }
        /// <summary>
        /// Метод загрузки меню
        /// </summary>
        /// <param name="templates"></param>
        private void GetTemplatesBase(List<MenuTemplate> templates)
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // Each row becomes a MenuTemplate with ID, Name and Note read by position;
                    // templates read before an error stay in the list.
                    var command = new SqlCommand("SELECT [ID], [Name], [Note] FROM [Menu]", connect);
                    var reader = command.ExecuteReader();
                    if (!reader.HasRows) return;
                    while (reader.Read())
                    {
                        var template = new MenuTemplate()
                        {
                            ID = reader.GetInt32(0),
                            Name = reader.GetString(1),
                            Note = reader.GetString(2)
                        };
                        templates.Add(template);
                    }
                }
            }
            catch (Exception ex)
            {
                // This overload catches every exception type, not only SqlException, and logs it.
                AppLogs.MessageLog(ex, $"Метод [{nameof(GetTemplatesBase)}]");
            }
        }
        #endregion
        #region Запросы в таблицу с позициями меню
        /// <summary>
        /// Метод загрузки позиций из меню с установленной ценой
        /// </summary>
        private void GetPositionsSpecialBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // The LEFT JOINs are narrowed by WHERE GG.[MenuID], so only goods whose group
                    // belongs to this menu come back. Price group 2 supplies the price; a good
                    // with no such price gets 0, cast to DECIMAL(30,2), so it reads as 0.00
                    // through GetDecimal.
                    var command = new SqlCommand("SELECT G.[ID], G.[DisplayName], G.[MeasureMain], CAST(ISNULL(GP.[Price], 0) AS DECIMAL(30,2)) AS [PriceOut], GG.[ID] AS [MenuGroupID] " +
                                                    "FROM [MenuGoods] MG LEFT JOIN [GoodsGroups] GG ON GG.ID = MG.[MenuGroupID] " +
                                                                            "LEFT JOIN [Goods] G ON G.ID = MG.[GoodID] " +
                                                                                 "LEFT JOIN[GoodsPrices] GP ON GP.[GoodID] = MG.[GoodID] AND GP.[PriceGroupID] = 2 " +
                                                    "WHERE GG.[MenuID] = @MenuID", connect);
                    command.Parameters.AddWithValue("@MenuID", ID);
                    var reader = command.ExecuteReader();
                    if (!reader.HasRows) return;
                    while (reader.Read())
                    {
                        // Columns are read by position and must keep the SELECT's order: ID,
                        // DisplayName, MeasureMain, PriceOut, MenuGroupID.
                        var position = new MenuPosition()
                        {
                            ID = reader.GetInt32(0),
                            DisplayName = reader.GetString(1),
                            MeasureMain = reader.GetString(2),
                            PriceOut = reader.GetDecimal(3),
                            MenuGroupID = reader.GetInt32(4),
                        };
                        MenuPositions.Add(position);
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(GetPositionsBase)}]");
            }
        }
        /// <summary>
        /// Метод загрузки позиций из меню с установленной ценой
        /// </summary>
        private void GetPositionsBase()
        {
            try
            {
                // Clearing only the rows keeps the columns Fill created on the first call; without
                // it each call would append another copy of the positions.
                dtPositions.Rows.Clear();
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // Same query as GetPositionsSpecialBase; a change to one should be mirrored in
                    // the other so both views show the same positions.
                    var adapter = new SqlDataAdapter("SELECT G.[ID], G.[DisplayName], G.[MeasureMain], CAST(ISNULL(GP.[Price], 0) AS DECIMAL(30,2)) AS [PriceOut], GG.[ID] AS [MenuGroupID] " +
                                                                    "FROM [MenuGoods] MG LEFT JOIN [GoodsGroups] GG ON GG.ID = MG.[MenuGroupID] " +
                                                                                            "LEFT JOIN [Goods] G ON G.ID = MG.[GoodID] " +
                                                                                                 "LEFT JOIN[GoodsPrices] GP ON GP.[GoodID] = MG.[GoodID] AND GP.[PriceGroupID] = 2 " +
                                                                    "WHERE GG.[MenuID] = @MenuID", connect);
                    adapter.SelectCommand.Parameters.AddWithValue("@MenuID", ID);
                    adapter.Fill(dtPositions);
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Метод [{nameof(GetPositionsBase)}]");
            }
        }
        #endregion
        /// <summary>
        /// Counts Menu rows with the given ID. There is no try/catch here, so database errors reach
        /// the caller of IsExistMenu.
        /// </summary>
        private bool IsExistMenuBase(int menuID)
        {
            using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
            {
                connect.Open();
                var command = new SqlCommand("SELECT COUNT([ID]) FROM [Menu] WHERE [ID] = @MenuID", connect);
                command.Parameters.AddWithValue("@MenuID", menuID);
                return Convert.ToInt32(command.ExecuteScalar()) > 0;
            }
        }
        #endregion
    }
}
