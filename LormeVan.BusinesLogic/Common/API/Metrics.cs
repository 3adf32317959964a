using System.Threading.Tasks;
using LormeVan.BusinesLogic.API.TeltaRexMetrics;

namespace LormeVan.BusinesLogic.API.TeltaRexMetrics
{
    /// <summary>
    /// Запись статистики использования: какое окно или метод открыт
    /// </summary>
    public class ItemStatistics
    {
        public string MethodName { get; set; }

        public string Note { get; set; }
    }
}

namespace LormeVan.BusinesLogic.API
{
    /// <summary>
    /// Статистика использования функций программы (пишется в журнал программы)
    /// </summary>
    public static class Metrics
    {
        public static Task AddStatisticsAsync(ItemStatistics item) =>
            Task.Run(() => AppLogs.Info("Статистика: [{0}] {1}", item?.MethodName, item?.Note));
    }
}
