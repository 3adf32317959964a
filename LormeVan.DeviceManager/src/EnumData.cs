namespace LormeVan.DeviceManager
{
    /// <summary>
    /// Типы печати
    /// </summary>
    public enum EPrintTypeCode
    {
        /// <summary>
        /// Фискальная печать
        /// </summary>
        Fiscal,

        /// <summary>
        /// Сервисная печать
        /// </summary>
        Service,

        /// <summary>
        /// Фискальная печать на сумму
        /// </summary>
        FiscalSum
    }


    /// <summary>
    /// Типы событий
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Стандартное
        /// </summary>
        Standart,

        /// <summary>
        /// Отчет X
        /// </summary>
        ReportX,

        /// <summary>
        /// Отчет Z
        /// </summary>
        ReportZ,

        /// <summary>
        /// Операции с наличными
        /// </summary>
        MoneyInOut,

        /// <summary>
        /// Открытие смены
        /// </summary>
        OpenShift
    }
}
