using System.ComponentModel;

namespace LormeVan.BusinesLogic
{
    /// <summary>
    /// Тип фильтра шаблона отчета (TemplateFilters.Type). Значения идут 0, 1, 2… по порядку:
    /// список типов в конструкторе отчетов выбирается по значению
    /// </summary>
    public enum EFilterType
    {
        [Description("Строка")]
        String,
        [Description("Число от и до")]
        NumedMinMax,
        [Description("Месяц")]
        DateMonth,
        [Description("Период (даты)")]
        DateInterval,
        [Description("Количество дней")]
        DateDays,
        [Description("Период (дата и время)")]
        DateTimeInterval,
        [Description("Да/Нет")]
        Boolean,
        [Description("Список объектов")]
        ListObject,
        [Description("Флажок")]
        CheckBox,
        [Description("Список значений")]
        Combo,
        [Description("Список из запроса")]
        ComboAdd
    }
}
