using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Быстрый отчёт начального экрана: запрос QueryDefault по объекту даёт строки плитки
    /// </summary>
    public partial class QuickReport
    {
        /// <summary>
        /// Отчёты начального экрана
        /// </summary>
        public static List<QuickReport> All { get; set; } = new List<QuickReport>();

        public string Name { get; set; } = string.Empty;

        public string DisplayName { get; set; } = string.Empty;

        /// <summary>
        /// Запрос отчёта; параметр @ObjectID - объект (0 - все)
        /// </summary>
        public string QueryDefault { get; set; } = string.Empty;

        /// <summary>
        /// Строки плитки: значения первой строки результата, числа - с numberOfDecimal знаками
        /// </summary>
        public void GetData(int objectId, int numberOfDecimal, ref List<string> data)
        {
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                {
                    connection.Open();
                    SqlCommand command = new SqlCommand(QueryDefault, connection) { CommandTimeout = 0 };
                    command.Parameters.AddWithValue("@ObjectID", objectId);
                    DataTable dt = new DataTable();
                    dt.Load(command.ExecuteReader());
                    if (dt.Rows.Count == 0)
                        return;
                    foreach (DataColumn column in dt.Columns)
                    {
                        object value = dt.Rows[0][column];
                        data.Add(value is decimal || value is double || value is float
                            ? Math.Round(Convert.ToDecimal(value), numberOfDecimal).ToString()
                            : Convert.ToString(value));
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, $"Method [QuickReport.GetData] {Name}", ELogStatus.Warning, false, true);
            }
        }

        /// <summary>
        /// Задание Hangfire: собрать быстрые отчёты для отправки в чат TelegramGroupChatID
        /// </summary>
        public static void SendTelegram()
        {
            foreach (QuickReport report in All)
            {
                var data = new List<string>();
                report.GetData(0, CurrentSettings_v2.ToSetting("NumberOfDecimal", 2), ref data);
                AppLogs.Info("{0}: {1} -> {2}", report.DisplayName, string.Join("; ", data), CurrentSettings_v2.TelegramGroupChatID);
            }
        }
    }
}
