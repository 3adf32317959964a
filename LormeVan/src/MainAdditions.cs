using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Работа с отгрузками (настройка ShippedWork)
    /// </summary>
    public enum EShippedWork
    {
        Нет = 0,
        Normal = 1
    }

    public static partial class Operations
    {
        /// <summary>
        /// Резервы продаж с истёкшим сроком отгрузки (DocInDate - "Отгрузить до"), ещё не аннулированные
        /// </summary>
        public static bool GetReserveSales(out List<OperationData> documents)
        {
            documents = new List<OperationData>();
            try
            {
                using (SqlConnection connection = new SqlConnection(CurrentSettings_v2.ConnectionString))
                using (SqlCommand cmd = new SqlCommand(
                    "SELECT DISTINCT [OperType], [DocNumber], [ObjectID], [MachineName], [DocPrefix] FROM [Operations] " +
                    "WHERE [OperType] = @OperType AND [Status] <> @Revoked AND [DocInDate] < CAST(GETDATE() AS DATE)", connection))
                {
                    cmd.Parameters.AddWithValue("@OperType", (int)ECodeOperationType.ReserveSale);
                    cmd.Parameters.AddWithValue("@Revoked", 0); // аннулированный документ хранится с [Status] = 0 (Document.StatusType)
                    connection.Open();
                    using (SqlDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            int objectId = Convert.ToInt32(reader["ObjectID"]);
                            documents.Add(new OperationData
                            {
                                TypeOperation = Convert.ToInt32(reader["OperType"]),
                                CurrentDoc = Convert.ToInt32(reader["DocNumber"]),
                                Object = TeltaRexData.Objects.FirstOrDefault(o => o.ID == objectId) ?? new Object_v3 { ID = objectId },
                                MachineName = reader["MachineName"].ToString(),
                                DocPrefix = reader["DocPrefix"].ToString()
                            });
                        }
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [Operations.GetReserveSales]", ELogStatus.Error, false, true);
                return false;
            }
        }
    }

    public static partial class Paths
    {
        /// <summary>
        /// Файлы ЭДО (документы, XML и PDF) по текущей программе
        /// </summary>
        public static string GetPathEdo => TeltaRex.Settings.CurrentSettings.GetPathEdo;

        /// <summary>
        /// Шаблоны печатных форм документов
        /// </summary>
        public static string GetPathDocuments => TeltaRex.Settings.CurrentSettings.GetPathDocuments;

        /// <summary>
        /// Изображения для этикеток
        /// </summary>
        public static string GetPathLabelImages => GetFolder(PathDataApp + @"LabelImages\");

        private static string GetFolder(string path)
        {
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                if (!dirInfo.Exists) { dirInfo.Create(); }
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "", ELogStatus.Information, false, true);
            }
            return path;
        }
    }

    public partial class QuickReport
    {
        /// <summary>
        /// Диаграмма быстрого отчёта (null - отчёт-список)
        /// </summary>
        public Diagram Diagram { get; set; }
    }

    public partial class Operation
    {
        /// <summary>
        /// Статус строки операции: 1 - проведена, 2 - черновик
        /// </summary>
        public int Status { get; set; }
    }

    public partial class OperationData
    {
        /// <summary>
        /// Остатки объекта операции
        /// </summary>
        public List<GoodStore> store { get; set; } = new List<GoodStore>();
    }

    /// <summary>
    /// Ход долгой операции (загрузка весов, импорт из Excel): сообщение для окна ожидания
    /// </summary>
    public static class GlobalEvent
    {
        public static event Action<string> ProgressChanged;

        public static void UpdateProgress(string message)
        {
            ProgressChanged?.Invoke(message);
        }
    }

    /// <summary>
    /// Преобразования строк в виде методов расширения (ConvertString)
    /// </summary>
    public static class ConvertStringExtensions
    {
        public static int ToInt(this string value) => ConvertString.ToInt(value, false);

        public static int ToInt(this object value) => ConvertString.ToInt(value?.ToString(), false);

        public static bool ToBool(this string value) => ConvertString.ToBool(value);

        public static string SafeSubstring(this string value, int startIndex, int length) => ConvertString.SafeSubstring(value, startIndex, length);

        public static T GetDeepClone<T>(this T data) => Serializing_v2.GetDeepClone(data);
    }
}
