/*
 * Gives typed access to text settings stored in the Configuration table. The static getters take
 * the first cached row with the given key and user, substitute the active user's ID when userId is
 * -1, and convert the text. When nothing matches, each getter returns a fixed fallback value.
 * GetAll refills TeltaRexData.Configurations from the database. AddUpdate writes one setting to
 * the database, mirrors it into that cache and logs the change when the write succeeds. Values
 * written by another process are seen only after the next GetAll.
 */
using System;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// One setting row keyed by KeyName and UserID. UserID 0 holds the shared settings; other IDs
    /// hold per-user values. All lookups read the in-memory TeltaRexData.Configurations cache, not
    /// the database.
    /// </summary>
    public partial class Configuration_v2
    {
        /// <summary>
        /// GetAllBase does not select this column, so cached rows keep 0 here.
        /// </summary>
        public int ID { get; set; }
        public string KeyName { get; set; }
        public string KeyValue { get; set; }
        public int UserID { get; set; }
        /// <summary>
        /// Only Insert sends AppName. GetAllBase does not read that column, so every cached row
        /// carries this default.
        /// </summary>
        public string AppName { get; set; } = "TeltaRex UNO";
        public bool IsChange { get; set; }

        /// <summary>
        /// Case-insensitive "false" and "true" give 0 and 1, and any other text goes to
        /// ConvertString.ToInt, so "25" gives 25. A null KeyValue makes ToLower throw.
        /// </summary>
        public int KeyInt
        {
            get
            {
                switch (KeyValue.ToLower())
                {
                    case "false":
                        {
                            return 0;
                        }
                    case "true":
                        {
                            return 1;
                        }
                    default:
                        {
                            return ConvertString.ToInt(KeyValue, false);
                        }
                }
            }
        }

        #region Static methods
        /// <summary>
        /// Accepts only "false", "0", "true" or "1", in any letter case. Any other text, such as
        /// "yes", returns isDefault, and so does a missing row.
        /// </summary>
        public static bool GetBool(string keyName, bool isDefault = true, int userId = -1)
        {
            // -1 stands for the active user; pass 0 explicitly to read a shared setting.
            userId = userId == -1 ? CurrentSettings_v2.ActiveUser.ID : userId;
            // The key comparison is exact and case-sensitive, and only the first matching cached
            // row is used.
            Configuration_v2 configuration = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == keyName && c.UserID == userId);
            if (configuration == null)
            {
                return isDefault;
            }

            switch (configuration.KeyValue.ToLower())
            {
                case "false":
                case "0":
                    {
                        return false;
                    }
                case "true":
                case "1":
                    {
                        return true;
                    }
                default:
                    {
                        return isDefault;
                    }
            }
        }

        /// <summary>
        /// A missing row gives 0, not a caller-chosen default. Here "1" and "0" reach
        /// ConvertString.ToInt, while "true" and "false" are mapped directly.
        /// </summary>
        public static int GetInt(string keyName, int userId = -1)
        {
            userId = userId == -1 ? CurrentSettings_v2.ActiveUser.ID : userId;
            Configuration_v2 configuration = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == keyName && c.UserID == userId);
            if (configuration == null)
            {
                return 0;
            }

            switch (configuration.KeyValue.ToLower())
            {
                case "false":
                    {
                        return 0;
                    }
                case "true":
                    {
                        return 1;
                    }
                default:
                    {
                        return ConvertString.ToInt(configuration.KeyValue, false);
                    }
            }
        }

        /// <summary>
        /// A missing row gives 0, and so does text that decimal.TryParse rejects, since a failed
        /// TryParse leaves value at zero. Parsing follows the current culture's decimal separator.
        /// </summary>
        public static decimal GetDecimal(string keyName, int userId = -1)
        {
            userId = userId == -1 ? CurrentSettings_v2.ActiveUser.ID : userId;
            Configuration_v2 configuration = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == keyName && c.UserID == userId);
            if (configuration == null)
            {
                return decimal.Zero;
            }

            decimal.TryParse(configuration.KeyValue, out decimal value);
            return value;
        }

        /// <summary>
        /// To detect an unset key, callers must compare with the "NotConf" marker, not null. An
        /// existing row may still hold an empty string.
        /// </summary>
        public static string Get(string keyName, int userId = -1)
        {
            userId = userId == -1 ? CurrentSettings_v2.ActiveUser.ID : userId;
            Configuration_v2 configuration = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == keyName && c.UserID == userId);
            if (configuration == null)
            {
                return "NotConf";
            }

            return configuration.KeyValue;
        }

        /// <summary>
        /// Unlike the other getters, this ignores UserID and takes the first cached row with the
        /// key. After GetAll the rows are ordered by UserID, so the lowest UserID wins, while rows
        /// added later by AddUpdate sit at the end. A missing row gives 1900-01-01, and unparseable
        /// text gives DateTime.MinValue.
        /// </summary>
        public static DateTime GetDateTime(string keyName)
        {
            Configuration_v2 configuration = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == keyName);
            if (configuration == null)
            {
                return new DateTime(1900, 1, 1);
            }

            DateTime.TryParse(configuration.KeyValue, out DateTime date);
            return date;
        }

        /// <summary>
        /// Returns false when the table is empty or loading fails. In that case the cache is not
        /// cleared before the failure.
        /// </summary>
        public static bool GetAll()
        {
            AppLogs.MessageLog("Загрузка настроек из базы данных", ELogStatus.Information, showMessage: false);
            return new Configuration_v2().GetAllBase();
        }

        /// <summary>
        /// Writes the shared row (UserID 0) and overwrites an existing value, since isBase stays
        /// false.
        /// </summary>
        public static void AddUpdateCommon(string keyName, string keyValue)
        {
            AddUpdate(keyName, keyValue, 0);
        }

        /// <summary>
        /// userId defaults to 0 here, unlike the getters' -1. With isBase set, an existing row is
        /// left untouched and only a missing row is created, so an existing value is never
        /// replaced.
        /// </summary>
        public static void AddUpdate(string keyName, string keyValue, int userId = 0, bool isBase = false)
        {
            // Loading an empty cache first lets the lookup below see rows already in the database,
            // so a stored key is updated rather than inserted again.
            if (TeltaRexData.Configurations?.Count == 0)
            {
                GetAll();
            }

            Configuration_v2 configuration = TeltaRexData.Configurations.FirstOrDefault(c => c.KeyName == keyName && c.UserID == userId);
            if (configuration == null)
            {
                configuration = new Configuration_v2()
                {
                    KeyName = keyName,
                    KeyValue = keyValue,
                    UserID = userId
                };

                // The new row enters the cache only after the insert reports a written row. On
                // failure, nothing is cached or logged.
                if (!configuration.Insert())
                {
                    return;
                }

                TeltaRexData.Configurations.Add(configuration);
            }
            else
            {
                if (isBase)
                {
                    return;
                }

                // Update reports false when the stored value already equals keyValue, because its
                // WHERE clause skips unchanged rows. Saving the same value again therefore
                // produces no log record.
                configuration.KeyValue = keyValue;
                if (!configuration.Update())
                {
                    return;
                }
            }
            
            // Reached only after a successful insert or an update that changed a row.
            ApplicationLog.AddRecord($"Изменена настройка [{configuration.KeyName}] на значение [{configuration.KeyValue}] для пользователя с ID:{configuration.UserID}", ELogStatus.Information, "TeltaRex Commerce");
        }
        #endregion

        #region Instance methods
        /// <summary>
        /// Replaces the cache with every row of the Configuration table. The cache is cleared only
        /// after rows are known to exist, so an empty table leaves the previously cached settings
        /// in place and returns false.
        /// </summary>
        private bool GetAllBase()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    // DISTINCT drops rows that are identical in all three columns. Ordering by
                    // UserID puts lower IDs, such as the shared 0, first.
                    string commandString = "SELECT DISTINCT [KeyName], [KeyValue], [UserID] FROM [Configuration] ORDER BY [UserID], [KeyName]";

                    // A CommandTimeout of 0 lets the query run without a time limit.
                    SqlCommand command = new SqlCommand(commandString, sqlConnection)
                    {
                        CommandTimeout = 0
                    };
                    SqlDataReader sqlDataReader = command.ExecuteReader();

                    if (!sqlDataReader.HasRows)
                    {
                        return false;
                    }

                    int keyName = sqlDataReader.GetOrdinal("KeyName");
                    int keyValue = sqlDataReader.GetOrdinal("KeyValue");
                    int userId = sqlDataReader.GetOrdinal("UserID");

                    TeltaRexData.Configurations.Clear();
                    while (sqlDataReader.Read())
                    {
                        Configuration_v2 configuration = new Configuration_v2()
                        {
                            KeyName = sqlDataReader.GetString(keyName),
                            KeyValue = sqlDataReader.GetString(keyValue),
                            UserID = sqlDataReader.GetInt32(userId)
                        };

                        TeltaRexData.Configurations.Add(configuration);
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a connection error, is logged with a visible message and
                // returns false. Rows added before the failure stay in the cache.
                AppLogs.MessageLog(ex, "Method [Configuration_v2.GetAll]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// Returns true only when the INSERT affected a row; exceptions are logged and give false.
        /// </summary>
        private bool Insert()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    string commandString = "INSERT INTO [Configuration] ([KeyName], [KeyValue], [UserID], [AppName]) VALUES (@KeyName, @KeyValue, @UserID, @AppName)";

                    SqlCommand command = new SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@KeyName", KeyName);
                    command.Parameters.AddWithValue("@KeyValue", KeyValue);
                    command.Parameters.AddWithValue("@UserID", UserID);
                    command.Parameters.AddWithValue("@AppName", AppName);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Configuration_v2.Insert]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }

        /// <summary>
        /// The WHERE clause also requires the stored value to differ, so both an unchanged value
        /// and a missing row return false.
        /// </summary>
        private bool Update()
        {
            try
            {
                using (SqlConnection sqlConnection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    sqlConnection.Open();
                    string commandString = "UPDATE [Configuration] SET [KeyValue] = @KeyValue WHERE [KeyName] = @KeyName AND [UserID] = @UserID AND NOT [KeyValue] = @KeyValue";

                    SqlCommand command = new SqlCommand(commandString, sqlConnection);
                    command.Parameters.AddWithValue("@KeyName", KeyName);
                    command.Parameters.AddWithValue("@KeyValue", KeyValue);
                    command.Parameters.AddWithValue("@UserID", UserID);

                    return command.ExecuteNonQuery() > 0;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Configuration_v2.Update]", ELogStatus.Information, showMessage: true);
                return false;
            }
        }
        #endregion
    }
}
