namespace CylaRen
{
    /// <summary>
    /// Запрос отчёта об отклонениях по чекам в ГИС МТ (тело запроса SendQueryViolation).
    /// </summary>
    public class Violation
    {
        /// <summary>Код товарной группы</summary>
        public int productGroupCode { get; set; }

        /// <summary>Параметры отчёта (JSON ParametrsViolation)</summary>
        public string parametrs { get; set; }
    }

    /// <summary>
    /// Параметры отчёта об отклонениях; отправляются с умолчаниями.
    /// </summary>
    public class ParametrsViolation
    {
    }

    /// <summary>
    /// Ответ ГИС МТ на запрос отчёта.
    /// </summary>
    public class ReportViolation
    {
        public string Id { get; set; }
    }

    /// <summary>
    /// Идентификаторы запроса и результата, сохраняемые в документе (DocumentChZ.Response).
    /// </summary>
    public class ViolationIDs
    {
        public string QueryID { get; set; }
        public string ResultID { get; set; }
    }

    /// <summary>
    /// Статусы запроса отчёта (currentStatus).
    /// </summary>
    public static class Status
    {
        public const string COMPLETED = "COMPLETED";
    }
}
