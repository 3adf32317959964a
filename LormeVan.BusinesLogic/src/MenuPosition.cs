/*
 * Adds and removes a good's link to a menu group as a row of the MenuGoods table, using the ID and
 * MenuGroupID the class inherits. Add and Remove each call a private method that opens its own
 * connection and runs one parameterized statement keyed on that pair. Both return true only when
 * the statement affected a row, and false after logging a SqlException.
 */
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Добавляет данной товар в меню(только услуги)
    /// </summary>
    public class MenuPosition : Good_v2
    {
        #region SetData
        /// <summary>
        /// Добавить позицию
        /// </summary>
        /// <returns></returns>
        public bool Add()
        {

            return InsertPositionBase();
        }
        /// <summary>
        /// Удалить позицию
        /// </summary>
        /// <returns></returns>
        public bool Remove()
        {
            return DeletePositionBase();
        }
        /// <summary>
        /// Метод удаления позиции по БД
        /// </summary>
        /// <returns></returns>
        private bool DeletePositionBase()
        {
            try
            {
                using(var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    var command = new SqlCommand("DELETE FROM [MenuGoods] WHERE [GoodID] = @GoodID AND [MenuGroupID] = @MenuGroupID", connect);
                    // Both keys must be set before Remove; only the row for this exact good and
                    // group is deleted, so the same good stays in any other menu group.
                    command.Parameters.AddWithValue("@GoodID", ID);
                    command.Parameters.AddWithValue("@MenuGroupID", MenuGroupID);
                    var result = command.ExecuteNonQuery();
                    // Zero affected rows, meaning the pair was not linked, also yields false.
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {

                // The log entry carries the class and method name so the failing statement can be
                // located.
                AppLogs.MessageLog(ex, $"Метод [{nameof(MenuPosition)}.{nameof(DeletePositionBase)}]");
                return false;
            }
        }
        /// <summary>
        /// Метод добаления строки позиции в БД
        /// </summary>
        /// <returns></returns>
        private bool InsertPositionBase()
        {
            try
            {
                using (var connect = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connect.Open();
                    // Nothing here checks for an existing link before inserting; how a repeated
                    // pair is handled rests with the MenuGoods table.
                    var command = new SqlCommand("INSERT INTO [MenuGoods] ([GoodID], [MenuGroupID]) VALUES (@GoodID, @MenuGroupID)", connect);
                    command.Parameters.AddWithValue("@GoodID", ID);
                    command.Parameters.AddWithValue("@MenuGroupID", MenuGroupID);
                    var result = command.ExecuteNonQuery();
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {

                AppLogs.MessageLog(ex, $"Метод [{nameof(MenuPosition)}.{nameof(InsertPositionBase)}]");
                return false;
            }
        } 
        #endregion
    }
}
