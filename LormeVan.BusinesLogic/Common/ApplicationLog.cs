using System;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Журнал действий в базе данных (таблица [ApplicationLog])
    /// </summary>
    public static class ApplicationLog
    {
        /// <summary>
        /// Источник записи по умолчанию
        /// </summary>
        public const string DefaultSource = "TeltaRex Commerce";

        /// <summary>
        /// Добавить запись в журнал
        /// </summary>
        /// <returns>True - запись добавлена</returns>
        public static bool AddRecord(string message, ELogStatus status = ELogStatus.Information, string source = DefaultSource)
            => AddRecord(true, message, status, source);

        /// <summary>
        /// Добавить запись в журнал
        /// </summary>
        /// <param name="isWriteLog">Записать сообщение также в файл лога</param>
        /// <returns>True - запись добавлена</returns>
        public static bool AddRecord(bool isWriteLog, string message, ELogStatus status = ELogStatus.Information, string source = DefaultSource)
        {
            if (isWriteLog)
                AppLogs.MessageLog($"{source}: {message}", status, false, true);

            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    using (SqlCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "INSERT INTO [dbo].[ApplicationLog] ([MessageSource], [Message], [UserID], [MachineName], [UserRealTime], [Status]) VALUES (@MessageSource, @Message, @UserID, @MachineName, @UserRealTime, @Status)";
                        command.Parameters.AddWithValue("@MessageSource", source ?? DefaultSource);
                        command.Parameters.AddWithValue("@Message", message ?? string.Empty);
                        command.Parameters.AddWithValue("@UserID", CurrentSettings_v2.ActiveUserID);
                        command.Parameters.AddWithValue("@MachineName", Environment.MachineName);
                        command.Parameters.AddWithValue("@UserRealTime", DateTime.Now);
                        command.Parameters.AddWithValue("@Status", (int)status);
                        command.ExecuteNonQuery();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [ApplicationLog.AddRecord]", ELogStatus.Error, false, true);
                return false;
            }
        }

        /// <summary>
        /// Добавить информационную запись (строка формата)
        /// </summary>
        public static bool Add(string message, params object[] args) => AddRecord(Format(message, args), ELogStatus.Information);

        /// <summary>
        /// Добавить предупреждение (строка формата)
        /// </summary>
        public static bool AddWarning(string message, params object[] args) => AddRecord(Format(message, args), ELogStatus.Warning);

        /// <summary>
        /// Добавить информационную запись с указанием источника
        /// </summary>
        public static bool AddWithSource(string message, string source) => AddRecord(message, ELogStatus.Information, source);

        /// <summary>
        /// Добавить информационную запись с указанием источника; message - строка формата для args
        /// </summary>
        public static bool AddWithSource(string message, string source, params object[] args) => AddRecord(Format(message, args), ELogStatus.Information, source);

        private static string Format(string message, object[] args) => args == null || args.Length == 0 ? message : string.Format(message, args);
    }
}
