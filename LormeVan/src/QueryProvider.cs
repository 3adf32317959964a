using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Подключение к базе данных приложения для выполнения запросов
    /// </summary>
    public class QueryProvider : IDisposable
    {
        private readonly SqlConnection connection;

        public QueryProvider()
        {
            connection = new SqlConnection(CurrentSettings_v2.ConnectionString);
            connection.Open();
        }

        /// <summary>
        /// Команда на открытом подключении
        /// </summary>
        public IDbCommand CreateCommand(string query, CommandType commandType)
        {
            return new SqlCommand(query, connection) { CommandType = commandType, CommandTimeout = 0 };
        }

        /// <summary>
        /// Массовая загрузка строк таблицы в одноимённую таблицу базы данных
        /// </summary>
        public bool Bulk(DataTable table, List<(string, string)> columnMappings, int batchSize = 0)
        {
            try
            {
                using (var bulkCopy = new SqlBulkCopy(connection, SqlBulkCopyOptions.FireTriggers, null))
                {
                    bulkCopy.DestinationTableName = table.TableName;
                    bulkCopy.BatchSize = batchSize;
                    foreach (var mapping in columnMappings)
                        bulkCopy.ColumnMappings.Add(mapping.Item1, mapping.Item2);
                    bulkCopy.WriteToServer(table);
                }

                return true;
            }
            catch (Exception ex)
            {
                AppLogs.MessageLog(ex, "Method [QueryProvider.Bulk]", ELogStatus.Error, false, true);
                return false;
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }

    public static class QueryProviderExtensions
    {
        public static void AddParameter(this IDbCommand command, string name, object value)
        {
            IDbDataParameter parameter = command.CreateParameter();
            parameter.ParameterName = name.StartsWith("@") ? name : "@" + name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public static void Fill(this IDbCommand command, DataTable table)
        {
            using (var adapter = new SqlDataAdapter((SqlCommand)command))
                adapter.Fill(table);
        }

        public static void Fill(this IDbCommand command, ref DataTable table)
        {
            if (table == null)
                table = new DataTable();
            command.Fill(table);
        }
    }
}
