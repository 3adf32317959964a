using LormeVan.BusinesLogic;
using System;
using System.Data.SqlClient;

namespace LormeVan.Database
{
    public partial class DatabaseManager
    {
        private static readonly Lazy<DatabaseManager> instance = new Lazy<DatabaseManager>(() => new DatabaseManager());

        /// <summary>
        /// Общий экземпляр
        /// </summary>
        public static DatabaseManager Get() => instance.Value;

        /// <summary>
        /// Проверка подключения по строке подключения текущих настроек
        /// </summary>
        public static bool TestConnection() => TestConnection(CurrentSettings_v2.ConnectionString);

        /// <summary>
        /// Проверка подключения по текущим настройкам с проверкой размера базы
        /// </summary>
        public static bool TestConnection(bool isCheckSizeDB) => new DatabaseManager().TestConnection(CurrentSettings_v2.ConnectionString, isCheckSizeDB, true);

        /// <summary>
        /// Проверка подключения по текущим настройкам; notRestart=false - без попытки запустить службу MSSQL
        /// </summary>
        public static bool TestConnection(bool isCheckSizeDB, bool notRestart) => new DatabaseManager().TestConnection(CurrentSettings_v2.ConnectionString, isCheckSizeDB, notRestart);

        /// <summary>
        /// Проверка и обновление объектов базы текущих настроек
        /// </summary>
        public static bool VerifyingObjectsDB() => new DatabaseManager().VerifyingObjectsDB(CurrentSettings_v2.ConnectionString);

        /// <summary>
        /// Строка подключения: LocalDB, проверка подлинности Windows или логин SQL Server
        /// </summary>
        public static void GetConnectionString(out string connectionString, bool isAuthWindowUser, bool useLocalDB, string login, string password, string serverName, string databaseName)
        {
            var builder = new SqlConnectionStringBuilder();
            if (useLocalDB)
            {
                builder.DataSource = @"(localdb)\MSSQLLocalDB";
                builder.IntegratedSecurity = true;
            }
            else
            {
                builder.DataSource = serverName;
                if (isAuthWindowUser)
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = login;
                    builder.Password = password;
                }
            }
            if (!string.IsNullOrWhiteSpace(databaseName))
                builder.InitialCatalog = databaseName;
            connectionString = builder.ConnectionString;
        }

        /// <summary>
        /// База принадлежит программе: в ней есть запись SupportVersionDB в [Configuration]
        /// </summary>
        public static bool CheckWhoseDatabase(string databaseName, bool isAuthWindowUser, bool useLocalDB, string login, string password, string serverName)
        {
            GetConnectionString(out string connectionString, isAuthWindowUser, useLocalDB, login, password, serverName, databaseName);
            try
            {
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("SELECT COUNT([KeyName]) FROM [Configuration] WHERE [KeyName] = 'SupportVersionDB'", connection);
                    return Convert.ToInt32(command.ExecuteScalar()) > 0;
                }
            }
            catch (SqlException e)
            {
                AppLogs.MessageLog(e, "", ELogStatus.Information, false, true);
                return false;
            }
        }

        /// <summary>
        /// Дата последней синхронизации репликации; false - база не в репликации
        /// </summary>
        public bool GetLastSync(out DateTime lastSync, out int status)
        {
            lastSync = DateTime.MinValue;
            status = 0;
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand("SELECT TOP 1 [end_time], [runstatus] FROM [dbo].[MSmerge_sessions] ORDER BY [end_time] DESC", connection);
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        if (!reader.Read() || reader.IsDBNull(0))
                            return false;
                        lastSync = reader.GetDateTime(0);
                        status = reader.IsDBNull(1) ? 0 : Convert.ToInt32(reader.GetValue(1));
                        return true;
                    }
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }
    }
}
