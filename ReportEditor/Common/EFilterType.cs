using System.ComponentModel;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Тип фильтра шаблона отчета (TemplateFilters.Type), как его выбирает конструктор отчетов. Числа те же, что у
    /// типов LormeVan.BusinesLogic.EFilterType, которые читают окна отчета (FReportFilters, FReportPreview_v2):
    /// String - SimpleText, NumedMinMax - NumberBoxInterval (Number), DateMonth - MonthAndYear, DateInterval - DateBoxBegEnd,
    /// DateTimeInterval - TwoDateTime, ListObject - TextBoxButton3 (объекты), CheckBox - CheckBox,
    /// Combo - ComboBoxList, ComboAdd - ComboBoxListQuery. DateDays и Boolean там своего типа не имеют.
    /// </summary>
    public enum EFilterType
    {
        [Description("Строка")]
        String = 39,
        [Description("Число от и до")]
        NumedMinMax = 4,
        [Description("Месяц")]
        DateMonth = 46,
        [Description("Период (даты)")]
        DateInterval = 6,
        [Description("Количество дней")]
        DateDays = 42,
        [Description("Период (дата и время)")]
        DateTimeInterval = 43,
        [Description("Да/Нет")]
        Boolean = 68,
        [Description("Список объектов")]
        ListObject = 400,
        [Description("Флажок")]
        CheckBox = 0,
        [Description("Список значений")]
        Combo = 11,
        [Description("Список из запроса")]
        ComboAdd = 12
    }
}
