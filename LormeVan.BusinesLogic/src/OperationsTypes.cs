/*
 * Provides a fixed lookup of operation type codes with Russian display names as a DataTable built
 * in memory, without touching the database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using static LormeVan.BusinesLogic.AppLogs;

namespace LormeVan.BusinesLogic
{
    /// <summary>Типы операций</summary>
    public static class OperationsTypes
    {
        /// <summary>Содержит коллекцию типов операций</summary> 
        public static DataTable GetRecords
        {
            get
            {
                // A new table is built on every read, so each caller gets its own copy to bind or
                // modify without affecting other readers, at the cost of rebuilding it each time.
                DataTable dt = new DataTable();

                dt.TableName = "OperationsTypes"; //Определяет имя DataTable.
                dt.Columns.Add("ID", Type.GetType("System.Int32")); //Добавляет столбец в DataTable.
                dt.Columns.Add("Name");
                dt.Columns.Add("LanguageID", Type.GetType("System.Int32"));

                // Each row carries an ID, a display name and LanguageID 1; the IDs are neither
                // consecutive nor in ascending order, so consumers look rows up by ID rather than
                // by position.
                dt.Rows.Add(1, "Приход", 1);
                dt.Rows.Add(2, "Продажа", 1);
                dt.Rows.Add(3, "Брак", 1);
                dt.Rows.Add(4, "Переучет", 1);
                dt.Rows.Add(5, "Производство", 1);
                dt.Rows.Add(7, "Перемещение", 1);
                dt.Rows.Add(11, "Списание", 1);
                dt.Rows.Add(12, "Заказ поставщику", 1);
                dt.Rows.Add(13, "Счёт на оплату", 1);
                dt.Rows.Add(19, "Клиентский заказ", 1);
                dt.Rows.Add(34, "Возврат от покупателя", 1);
                dt.Rows.Add(39, "Возврат поставщику", 1);
                dt.Rows.Add(101, "Переоценка", 1);
                dt.Rows.Add(102, "Приходный кассовый ордер", 1);
                dt.Rows.Add(103, "Расходный кассовый ордер", 1);
                dt.Rows.Add(104, "КУДиР", 1);
                dt.Rows.Add(77, "ЕГАИС. Перемещение с объекта", 1);
                dt.Rows.Add(88, "ЕГАИС. Перемещение на объект", 1);

                return dt;
            }
        }
    }
}
