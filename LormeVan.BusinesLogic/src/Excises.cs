/*
 * Looks up, lists and changes excise marks in the EGAISExcise table, opening a separate
 * SqlConnection from CurrentSettings_v2.ConnectionString in each method. Status filters use either
 * fixed codes or a caller string of comma-separated codes, which SQL matches against the integer
 * [Status]. UpdateExciseStatus either always inserts a new row or first updates existing rows for
 * the mark and inserts only when none was found, depending on CodeAP. A SqlException is logged via
 * AppLogs.MessageLog and yields 0, false or null.
 */
using LormeVan.BusinesLogic;
using System;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    ///<summary>
    /// Класс для работы с таблицей EGAISExcise (акцизные марки)
    ///</summary>
    public static partial class Excises
    {
        #region GetGoodIDByExcise
        ///<summary>
        /// Метод получает GoodID по акцизу/марке
        ///</summary>
        public static int GetGoodIDByExcise(string Excise)
        {
            string conn = CurrentSettings_v2.ConnectionString;
            int GoodID;
            try
            {
                using (SqlConnection con = new SqlConnection(conn))
                {
                    con.Open();
                    // DISTINCT removes repeats, but if a mark is tied to several GoodIDs,
                    // ExecuteScalar still returns only the first column of the first row, in no
                    // set order.
                    SqlCommand command = new SqlCommand("SELECT DISTINCT [GoodID] FROM [dbo].[EGAISExcise] WHERE [Excise] = @Excise", con);
                    command.Parameters.AddWithValue("@Excise", Excise);
                    // When the mark is absent, ExecuteScalar returns null and Convert.ToInt32
                    // turns null into 0, the same value returned after a logged SqlException.
                    GoodID = Convert.ToInt32(command.ExecuteScalar());
                    return GoodID;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return 0;
            }
        }
        #endregion

        #region CheckExcise
        public static bool CheckExcise(string excise)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // Counts rows for this mark whose status is 0, 1 or 4; any other status, or no
                    // row at all, gives false.
                    SqlCommand command = new SqlCommand("SELECT COUNT([ID]) FROM [dbo].[EGAISExcise] WHERE [Excise] = @Excise" +
                        " AND [Status] IN (0, 1, 4)", con);

                    command.Parameters.AddWithValue("@Excise", excise);

                    return Convert.ToInt32(command.ExecuteScalar()) > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        #endregion
        #region GetAllExcices
        ///<summary>
        ///Метод возвращает все акцизы/марки
        ///</summary>
        public static System.Data.DataTable GetAllExcices()
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("EGAISExcise");
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // There is no WHERE clause, so every mark of every object is loaded; the
                    // result has no ObjectID, Quantity or Note columns.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT [ID], [GoodID], [FormA], [FormB], [Excise], [EditedDateTime], " +
                        "[Status] FROM [dbo].[EGAISExcise]", con);
                    con.Open();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetAllExcices]");
                return null;
            }
        }
        #endregion

        #region GetAllExcices
        ///<summary>
        ///Метод возвращает все акцизы/марки
        ///</summary>
        public static System.Data.DataTable GetAllExcices(int ObjectID, string Status)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable("EGAISExcise");
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    // Status is a list such as "1, 4": spaces are removed and commas added at both
                    // ends, giving ",1,4,". A row matches when that text contains its own status
                    // wrapped in commas: Status 4 tests '%,4,%' and matches, while 14 tests
                    // '%,14,%' and does not. nvarchar(11) is long enough for any int, including
                    // -2147483648.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT [ID], [GoodID], [FormA], [FormB], [Excise], [EditedDateTime], " +
                        "[Status] FROM [dbo].[EGAISExcise] WHERE [ObjectID] = @ObjectID AND " +
                        "',' + REPLACE(@Status, ' ', '') + ',' LIKE '%,' + CAST([Status] AS nvarchar(11)) + ',%'", con);
                    adapter.SelectCommand.Parameters.AddWithValue("@ObjectID", ObjectID);
                    adapter.SelectCommand.Parameters.AddWithValue("@Status", Status);

                    con.Open();
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [GetAllExcices]");
                return null;
            }
        }
        #endregion

        #region UpdateStatusExcises
        ///<summary>
        ///Метод обновляет статус акцизов/марок
        ///</summary>
        public static bool UpdateStatusExcises(int ObjectID, int NewStatus, string CurrentStatus)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    //используется такой запрос, т.к. статус EExciseStatus.Sale может быть в двух случаях во время оплаты, статус может перейти в EExciseStatus.Cancel
                    SqlCommand command = new SqlCommand("UPDATE [EGAISExcise] SET [Status] = @NewStatus WHERE [ObjectID] = @ObjectID AND " +
                        " ',' + REPLACE(@Status, ' ', '') + ',' LIKE '%,' + CAST([Status] AS nvarchar(11)) + ',%'", con);
                    // Only rows of this ObjectID change, and each one whose status is in the list
                    // gets NewStatus; for example, CurrentStatus "1,4" with NewStatus 2 moves rows
                    // in status 1 and 4 to 2.
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);
                    command.Parameters.AddWithValue("@NewStatus", NewStatus);
                    // CurrentStatus may hold one status or a comma-separated list of statuses; the
                    // row matches when its status is one of them.
                    command.Parameters.AddWithValue("@Status", CurrentStatus);
                    command.ExecuteNonQuery();
                    // True whenever the statement ran, even if no row matched and nothing changed;
                    // only a logged SqlException gives false.
                    return true;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Метод [UpdateStatusExsices]");
                return false;
            }
        }
        #endregion

        #region UpdateExciseStatus
        ///<summary>
        /// Метод обновляет статус акцизной марки
        ///</summary>
        public static int UpdateExciseStatus(string Excise, int Status, int ObjectID, int GoodID = 0, decimal Quantity = 0, int CodeAP = 0, string Note = "")
        {
            // Holds the row count of the last command run; stays 0 after a logged SqlException, so
            // 0 means either failure or nothing written.
            int result = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // Built first but run only on some paths; a new row gets server time from
                    // GETDATE(), empty FormA and FormB, TTNUTMID 0 and an empty FsrarID.
                    SqlCommand command = new SqlCommand("INSERT INTO [dbo].[EGAISExcise] ([ObjectID], [GoodID], [Quantity], [FormA], [FormB], [Excise], [EditedDateTime]," +
                        "[Status], [TTNUTMID], [Note], [FsrarID]) " +
                        "VALUES(@ObjectID, @GoodID, @Quantity, '', '', @Excise, GETDATE(), @Status, 0, @Note, @FsrarID)", con);
                    command.Parameters.AddWithValue("@Excise", Excise);
                    command.Parameters.AddWithValue("@Status", Status);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);
                    command.Parameters.AddWithValue("@GoodID", GoodID);
                    command.Parameters.AddWithValue("@Quantity", Quantity);
                    command.Parameters.AddWithValue("@Note", Note);
                    command.Parameters.AddWithValue("@FsrarID", string.Empty);
                    // For CodeAP 261, 262, 263, 500, 510 or 520 a new row is always added, even if
                    // the mark exists, so one mark can gain several rows. Any other code,
                    // including the default 0, takes the update path.
                    switch (CodeAP) {
                        case 261:
                        case 263:
                        case 262:
                        case 500:
                        case 510:
                        case 520:
                            result = Convert.ToInt32(command.ExecuteNonQuery());
                            break;
                        default:
                            // Matches on the mark alone, not ObjectID or GoodID, so it rewrites
                            // status, quantity and note on every row of that mark in any object;
                            // result is that row count, e.g. 2 for two rows.
                            SqlCommand commandUpdate = new SqlCommand("UPDATE [EGAISExcise] SET [Status] = @Status, [EditedDateTime] = GETDATE(), [Quantity] = @Quantity, [Note] = @Note " +
                       "WHERE [Excise] = @Excise", con);
                            commandUpdate.Parameters.AddWithValue("@Excise", Excise);
                            commandUpdate.Parameters.AddWithValue("@Status", Status);
                            commandUpdate.Parameters.AddWithValue("@Quantity", Quantity);
                            commandUpdate.Parameters.AddWithValue("@Note", Note);
                            result = Convert.ToInt32(commandUpdate.ExecuteNonQuery());
                            //если обновить не удалось, производим добавление данных
                            if (result == 0)
                            {
                                // Reuses the insert command on the same open connection, so the
                                // new row carries this call's ObjectID and GoodID.
                                result = Convert.ToInt32(command.ExecuteNonQuery());
                            }
                            break;
                    }
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
            }
            return result;
        }
        #endregion
    }
}
