using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Общие поля и методы записей справочников (товары, партнёры, пользователи, объекты...)
    /// </summary>
    public class Dictionarу : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public int ID { get; set; }

        public string Code { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        public string PrintName { get; set; } = string.Empty;

        public string UniqueCode { get; set; } = string.Empty;

        public int GroupID { get; set; } = 1;

        public int Status { get; set; } = 1;

        public override string ToString() => DisplayName;

        /// <summary>
        /// Следующий свободный код в таблице
        /// </summary>
        public string GetMaxCode(string tableName) => GetMaxCodeBase_v2(tableName, 0);

        /// <summary>
        /// Следующий свободный код в группе
        /// </summary>
        public string GetMaxCodeSpecial(string tableName, int groupId) => GetMaxCodeBase_v2(tableName, groupId);

        /// <summary>
        /// Записать статус этой записи (isOneRecord) или всех записей группы groupId
        /// </summary>
        public bool UpdateStatus(string tableName, int groupId = 0, bool isOneRecord = true) => UpdateStatusBase_v2(tableName, ID, Status, groupId, isOneRecord);

        /// <summary>
        /// Следующий свободный числовой код в таблице (в группе groupId; 0 - по всей таблице)
        /// </summary>
        public static string GetMaxCodeBase_v2(string tableName, int groupId)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand($"SELECT [Code] FROM [{tableName}]" + (groupId == 0 ? string.Empty : " WHERE [GroupID] = @GroupID"), connection);
                    command.Parameters.AddWithValue("@GroupID", groupId);
                    long max = 0;
                    using (SqlDataReader reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            if (!reader.IsDBNull(0) && long.TryParse(reader.GetValue(0).ToString(), out long code) && code > max)
                                max = code;
                        }
                    }
                    return (max + 1).ToString();
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Dictionarу.GetMaxCodeBase_v2]", ELogStatus.Error, false, true);
                return "1";
            }
        }

        /// <summary>
        /// Сменить статус записи (isOneRecord) или всех записей группы groupId
        /// </summary>
        public static bool UpdateStatusBase_v2(string tableName, int id, int status, int groupId = 0, bool isOneRecord = true)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand($"UPDATE [{tableName}] SET [Status] = @Status WHERE " + (isOneRecord ? "[ID] = @ID" : "[GroupID] = @GroupID"), connection);
                    command.Parameters.AddWithValue("@Status", status);
                    command.Parameters.AddWithValue("@ID", id);
                    command.Parameters.AddWithValue("@GroupID", groupId);
                    command.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Dictionarу.UpdateStatusBase_v2]", ELogStatus.Error, true, true);
                return false;
            }
        }
    }

    /// <summary>
    /// Запись справочника (третья версия классов: Good_v3, Partner_v3, Object_v3, User_v3...)
    /// </summary>
    public interface IDictionary_v2
    {
        int ID { get; set; }
        string Code { get; set; }
        string DisplayName { get; set; }
        int GroupID { get; set; }
        int Status { get; set; }
    }

    /// <summary>
    /// Запись справочника организаций (вторая версия)
    /// </summary>
    public interface IDictionaries
    {
        int ID { get; set; }
        string Code { get; set; }
        string DisplayName { get; set; }
        int Status { get; set; }
    }
}
