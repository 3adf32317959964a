/*
 * Stores and reads per-user key/value settings in the Configuration table of the SQL Server
 * database named by CurrentSettings_v2.ConnectionString, which must be set before any call. Each
 * method opens its own connection in a using block, runs parameterized commands and closes the
 * connection on exit. The add and update methods write an ApplicationLog entry only when at least
 * one row changed. A SqlException is shown to the user through AppLogs.MessageLog and turned into
 * a neutral return value: 0, false or the fallback text.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Таблица Configuration
    /// </summary>
    public static class Configuration
    {
        /// <summary>
        /// Добавление записи
        /// </summary>
        /// <param name="KeyName">Параметр</param>
        /// <param name="KeyValue">Значение параметра</param>
        /// <param name="UserID">Пользователь, которому назначается параметр</param>
        /// <returns></returns>
        static public int AddRecord(string KeyName, string KeyValue, int UserID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // The existence check matches only UserID and KeyName, not AppName, so an
                    // existing row for the same user and key under any application stops the
                    // insert. When the insert is skipped, the returned count is not positive.
                    SqlCommand comm = new SqlCommand(
                        "IF NOT EXISTS (SELECT 1 FROM [dbo].[Configuration] WHERE UserID=@UserID AND KeyName=@KeyName) " +
                        "INSERT INTO [dbo].[Configuration] ([KeyName], [KeyValue], [UserID], [AppName]) " +
                        "VALUES (@KeyName, @KeyValue, @UserID, @AppName)", conn);
                    comm.Parameters.AddWithValue("@KeyName", KeyName);
                    comm.Parameters.AddWithValue("@KeyValue", KeyValue);
                    comm.Parameters.AddWithValue("@UserID", UserID);
                    // Application.ProductName is the WinForms product name. AddUpdateRecord
                    // filters on the same value, so rows written here are found by that method.
                    comm.Parameters.AddWithValue("@AppName", Application.ProductName);
                    int result = comm.ExecuteNonQuery();
                    if (result > 0)
                        ApplicationLog.AddRecord($"Изменена настройка [{KeyName}] на значение [{KeyValue}] для пользователя с ID:{UserID}", ELogStatus.Information, "TeltaRex Commerce");
                    return result;
                }
            }
            catch (SqlException E)
            {
                // A failed insert also returns 0, so a positive result is the only sign that a row
                // was written.
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return 0;
            }
        }  // Добавление записи

        /// <summary>
        /// Обновление значения параметра по его имени
        /// </summary>
        /// <param name="KeyName">Имя параметра</param>
        /// <param name="KeyValue">Новое значение</param>
        /// <param name="UserID">Пользователь, которому назначается параметр</param>
        /// <returns></returns>
        static public int UpdateRecord(string KeyName, string KeyValue, int UserID = 0)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // UserID is both filtered on and assigned the same value, so UserID<>@UserID
                    // never holds and a row changes only when its KeyValue differs. For example, a
                    // stored "5" updated with "5" gives 0 rows and no log entry. There is no
                    // AppName filter, so the update hits the key for this user in every
                    // application. Under SQL comparison rules, a stored NULL KeyValue makes <>
                    // unknown, so that row is not updated.
                    SqlCommand comm = new SqlCommand("UPDATE [Configuration] SET [KeyValue]=@KeyValue, [UserID]=@UserID " +
                        "WHERE [KeyName]=@KeyName AND [UserID]=@UserID AND " +
                        "(KeyValue<>@KeyValue OR UserID<>@UserID)", conn);
                    comm.Parameters.AddWithValue("@KeyValue", KeyValue);
                    comm.Parameters.AddWithValue("@UserID", UserID);
                    comm.Parameters.AddWithValue("@KeyName", KeyName);
                    int result = comm.ExecuteNonQuery();
                    if (result > 0)
                    {
                        // Changing DefaultClient writes an extra Warning entry ahead of the
                        // generic Information entry below.
                        switch (KeyName)
                        {
                            case "DefaultClient":
                                ApplicationLog.AddRecord($"Изменена настройка клиента по умолчанию", ELogStatus.Warning, "TeltaRex Commerce");
                                break;
                        }
                        ApplicationLog.AddRecord($"Изменена настройка [{KeyName}] на значение [{KeyValue}] для пользователя с ID:{UserID}", ELogStatus.Information, "TeltaRex Commerce");
                    }
                    return result;
                }
            }
            catch (SqlException E)
            {
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return 0;
            }
        } // Обновление значения параметра по его имени

        /// <summary>
        /// Добавление/Обновление значения в Configuration
        /// </summary>
        /// <param name="KeyName">Имя параметра</param>
        /// <param name="KeyValue">Новое значение</param>
        /// <param name="UserID">Пользователь, которому назначается параметр</param>
        /// <returns></returns>
        static public int AddUpdateRecord(string KeyName, string KeyValue, int UserID = 0)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlCommand comm = null;

                    // The lookup includes AppName, so each application keeps its own row per user
                    // and key. ExecuteScalar returns null when no row matches, and that chooses
                    // the INSERT branch.
                    SqlCommand testComm = new SqlCommand("SELECT [ID] FROM [Configuration] WHERE [KeyName]=@KeyName " +
                        "AND UserID=@UserID AND AppName=@AppName", conn);
                    testComm.Parameters.AddWithValue("@KeyName", KeyName);
                    testComm.Parameters.AddWithValue("@UserID", UserID);
                    testComm.Parameters.AddWithValue("@AppName", Application.ProductName);
                    // For example, the first call for a key with user 0 inserts and returns 1. A
                    // repeat with the same value takes the update branch and returns 0. A repeat
                    // with a new value returns 1.
                    if (testComm.ExecuteScalar() == null)
                    {
                        comm = new SqlCommand("INSERT INTO [Configuration] ([KeyName], [KeyValue], [UserID], [AppName]) " +
                            "VALUES (@KeyName, @KeyValue, @UserID, @AppName)", conn);
                        comm.Parameters.AddWithValue("@KeyName", KeyName);
                        comm.Parameters.AddWithValue("@KeyValue", KeyValue);
                        comm.Parameters.AddWithValue("@UserID", UserID);
                        comm.Parameters.AddWithValue("@AppName", Application.ProductName);
                    }
                    else
                    {
                        // NOT [KeyValue]=@KeyValue leaves unchanged values alone, so a result of 0
                        // means nothing changed and nothing is logged.
                        comm = new SqlCommand("UPDATE [Configuration] SET [KeyValue]=@KeyValue WHERE [KeyName]=@KeyName AND [UserID]=@UserID AND [AppName]=@AppName AND NOT [KeyValue]=@KeyValue ", conn);
                        comm.Parameters.AddWithValue("@KeyName", KeyName);
                        comm.Parameters.AddWithValue("@KeyValue", KeyValue);
                        comm.Parameters.AddWithValue("@UserID", UserID);
                        comm.Parameters.AddWithValue("@AppName", Application.ProductName);
                    }
                    int result = comm.ExecuteNonQuery();
                    if (result > 0)
                        ApplicationLog.AddRecord($"Изменена настройка [{KeyName}] на значение [{KeyValue}] для пользователя с ID:{UserID}", ELogStatus.Information, "TeltaRex Commerce");
                    return result;
                }
            }
            catch (SqlException E)
            {
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return 0;
            }
        }  // Добавление/Обновление значения в Configuration

        /// <summary>
        /// Вывод значения параметра
        /// </summary>
        /// <param name="KeyName">Имя параметра</param>
        /// <returns></returns>
        static public string GetRecord(String KeyName, int UserID = 0)
        {
            // "NotConf" is returned when no row exists or any error occurs, so callers compare
            // against this text rather than null.
            string Result = "NotConf";
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // AppName is not filtered, so if several applications store the same key for
                    // the user, ExecuteScalar returns the KeyValue of the first row the server
                    // yields.
                    SqlCommand comm = new SqlCommand("SELECT [KeyValue] FROM [Configuration] WHERE [KeyName] = @KeyName AND [UserID] = @UserID", conn);
                    comm.Parameters.AddWithValue("@KeyName", KeyName);
                    comm.Parameters.AddWithValue("@UserID", UserID);
                    Object obj = comm.ExecuteScalar();
                    // ExecuteScalar gives null only when no row matches. A row whose KeyValue is
                    // NULL yields DBNull.Value, whose ToString() is an empty string, not
                    // "NotConf".
                    if (obj == null) return Result;
                    Result = obj.ToString();
                    return Result;
                }
            }
            catch (SqlException E)
            {
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return Result;
            }
            catch (Exception E)
            {
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return Result;
            }
        }  // Вывод значения параметра

        /// <summary>
        /// Обновление datatable
        /// </summary>
        /// <returns></returns>
        static public bool GetAllRecords(System.Data.DataSet dsGlobalData)
        {
            try
            {
                // The table is emptied before connecting, so a SqlException leaves it empty and
                // returns false. The DataSet must already contain a table named "Configuration".
                dsGlobalData.Tables["Configuration"].Clear();
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    SqlDataAdapter comm = new SqlDataAdapter("SELECT [ID], [KeyName], [KeyValue], [UserID], [AppName] FROM [Configuration]", conn);
                    // A CommandTimeout of 0 lets the fill run without a time limit.
                    comm.SelectCommand.CommandTimeout = 0;
                    dsGlobalData.Tables["Configuration"].Clear();
                    // Rows for every user and every application are loaded, with the columns in
                    // the order selected.
                    comm.Fill(dsGlobalData.Tables["Configuration"]);
                    return true;
                }
            }
            catch (SqlException E)
            {
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return false;
            }
        } // Обновление datatable

        /// <summary>
        /// Удаление настроек пользователя
        /// </summary>
        /// <param name="UserID">ID пользователя</param>
        /// <returns></returns>
        static public Int32 RemoveConfigUser(Int32 UserID)
        {
            try
            {
                using (SqlConnection conn = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    conn.Open();
                    // Deletes all keys for this user across all applications and returns the
                    // number of rows removed. Unlike the writes above, no ApplicationLog entry is
                    // made.
                    SqlCommand comm = new SqlCommand("DELETE FROM [Configuration] WHERE [UserID]=@UserID", conn);
                    comm.Parameters.AddWithValue("@UserID", UserID);
                    Int32 result = comm.ExecuteNonQuery();
                    return result;
                }
            }
            catch (SqlException E)
            {
                // A failure returns 0, the same value as deleting a user who has no settings.
                AppLogs.MessageLog(E, String.Empty, ELogStatus.Information, showMessage: true);
                return 0;
            }
        }  // Удаление настроек пользователя
    }
}
