/*
 * Reads and writes bonus accrual rows in the Bonuses table through ADO.NET. Each method opens its
 * own SqlConnection from CurrentSettings_v2.ConnectionString and disposes it on exit. Inserts
 * stamp the row with the local clock and CurrentSettings_v2.ActiveUserID, and store the status as
 * the integer value of EBonuseStatus. Only SqlException is caught: it goes to AppLogs.MessageLog
 * and the method returns a neutral value (0, false or null), while any other exception reaches the
 * caller.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    ///<summary>
    /// Класс для работы с таблицей Bonuses (бонусы)
    ///</summary>
    public static partial class Bonuses
    {
        #region InsertBonuse
        ///<summary>
        ///Метод добавляет информацию о начисления бонусов
        ///</summary>
        public static int InsertBonuse(int PartnerID, decimal Sum, int ObjectID = 0, string Note = "", string Transaction = "", EBonuseStatus eBonuseStatus = EBonuseStatus.Active)
        {
            // Stays 0 if ExecuteNonQuery throws, so a caller sees 1 for one new row and 0 for
            // nothing inserted.
            int result = 0;
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // Caller values are bound as named parameters and never spliced into the SQL
                    // text; ID is not in the column list, so the database supplies it.
                    SqlCommand command = new SqlCommand("INSERT INTO [Bonuses]([PartnerID],[Sum],[CreatedDate],[UserID],[ObjectID],[Transaction],[Status],[Note]) " +
                        "VALUES (@PartnerID, @Sum, @CreatedDate, @UserID, @ObjectID, @Transaction, @Status, @Note)", con);
                    command.Parameters.AddWithValue("@PartnerID", PartnerID);
                    command.Parameters.AddWithValue("@Sum", Sum);
                    // DateTime.Now is the local time of the machine running this code, unlike the
                    // server-side GETDATE() that Excises uses.
                    command.Parameters.AddWithValue("@CreatedDate", DateTime.Now);
                    command.Parameters.AddWithValue("@UserID", CurrentSettings_v2.ActiveUserID);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);
                    command.Parameters.AddWithValue("@Transaction", Transaction);
                    // The enum is stored as its integer, which is the value GetBonusesNotSend
                    // later compares with [Status].
                    command.Parameters.AddWithValue("@Status", (int)eBonuseStatus);
                    command.Parameters.AddWithValue("@Note", Note);
                    result = command.ExecuteNonQuery();
                    return result;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return result;
            }
        }
        #endregion

        #region UpdateBonuseStatus
        ///<summary>
        ///Метод обновляет статус бонусов
        ///</summary>
        public static bool UpdateBonuseStatus(int ID, EBonuseStatus eBonuseStatus = EBonuseStatus.Active)
        {
            try
            {
                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    SqlCommand command = new SqlCommand("UPDATE [Bonuses] SET [Status] = @Status WHERE [ID] = @ID", con);

                    command.Parameters.AddWithValue("@ID", ID);
                    command.Parameters.AddWithValue("@Status", (int)eBonuseStatus);
                    int result = command.ExecuteNonQuery();
                    // Rows are matched by primary ID, so true means a row with that ID existed and
                    // was updated; false covers both a missing ID and a logged SqlException.
                    return result > 0;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex, "Bonuses: UpdateBonuseStatus");
                return false;
            }
        }
        #endregion

        #region GetBonuseSum
        ///<summary>
        ///Метод возвращает кол-во бонусов для партнера
        ///</summary>
        public static bool GetBonuseSum(int PartnerID, out decimal ResultSum, int ObjectID = 0)
        {
            // An out parameter must be assigned on every exit path, so ResultSum starts at 0 and
            // stays 0 if the query throws.
            ResultSum = 0;
            string conn = CurrentSettings_v2.ConnectionString;
            try
            {
                using (SqlConnection con = new SqlConnection(conn))
                {
                    con.Open();
                    // ObjectID is compared for equality, so the default 0 sums only rows stored
                    // with ObjectID 0, not the partner's rows across all objects.
                    SqlCommand command = new SqlCommand("SELECT SUM([Sum]) AS [Sum] FROM [Bonuses] WHERE [PartnerID]=@PartnerID AND [ObjectID]=@ObjectID", con);
                    command.Parameters.AddWithValue("@PartnerID", PartnerID);
                    command.Parameters.AddWithValue("@ObjectID", ObjectID);
                    //при конвертации может вернуть null и программа вылетит с ошибкой
                    decimal.TryParse(command.ExecuteScalar().ToString(), out ResultSum);
                }
                // Returns true whenever the query ran, even with no matching row: SUM then yields
                // NULL, which arrives as DBNull, TryParse cannot read its text, and ResultSum is
                // set to 0.
                return true;
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                return false;
            }
        }
        #endregion

        #region GetBonusesNotSend
        ///<summary>
        ///Метод возвращает информацию о начисления бонусов, которые еще не были отправлены
        ///</summary>
        public static DataTable GetBonusesNotSend()
        {
            try
            {
                DataTable dt = new DataTable("BonusesNotSend");

                using (SqlConnection con = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    con.Open();
                    // The comma join with B.[ObjectID] = Ob.[ID] acts as an inner join, so a bonus
                    // whose ObjectID has no row in Objects is left out. ISNULL turns a NULL
                    // Transaction into empty text.
                    SqlDataAdapter adapter = new SqlDataAdapter("SELECT B.[ID], B.[PartnerID], B.[Sum], B.[CreatedDate], B.[UserID], B.[ObjectID], Ob.[DisplayName], B.[Status], B.[Note], " +
                        "ISNULL(B.[Transaction], '') AS [Transaction] FROM [Bonuses] B, [Objects] Ob WHERE B.[ObjectID] = Ob.[ID] AND B.[Status] = @Status", con);
                    // The status is fixed at 2 here, so a row is listed only when its stored
                    // integer status equals 2.
                    adapter.SelectCommand.Parameters.AddWithValue("@Status", 2);
                    adapter.Fill(dt);
                    return dt;
                }
            }
            catch (SqlException ex)
            {
                AppLogs.MessageLog(ex);
                // Null rather than an empty table signals a database error, so callers must check
                // for null before reading rows.
                return null;
            }
        }
        #endregion
    }
}
