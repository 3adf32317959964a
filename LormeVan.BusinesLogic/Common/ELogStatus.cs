namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Статус записи журнала (хранится в [ApplicationLog].[Status])
    /// </summary>
    public enum ELogStatus
    {
        /// <summary>Информация</summary>
        Information = 0,
        /// <summary>Предупреждение</summary>
        Warning = 1,
        /// <summary>Ошибка</summary>
        Error = 2,
        /// <summary>Критическая ошибка</summary>
        Critical = 3,
        /// <summary>Успешно</summary>
        Success = 4,
        /// <summary>Отладка</summary>
        Debug = 5,
        /// <summary>Обычное сообщение</summary>
        Normal = 6
    }
}
