using System.ComponentModel;

namespace ReportEditor
{
    public partial class fAddFilter
    {
        /// <summary>
        /// Типы фильтра окна fAddFilter: тип выбирается по номеру строки списка, поэтому значения идут 0, 1, 2… по порядку
        /// </summary>
        public enum EFilterType
        {
            [Description("Дата")]
            Date,
            [Description("Дата и время")]
            DateTime,
            [Description("Число")]
            Number,
            [Description("Сумма")]
            Money,
            [Description("Вес")]
            Weight,
            [Description("Да/Нет")]
            Boolean,
            [Description("Строка")]
            TextBox,
            [Description("Период (месяцы)")]
            MonthRange,
            [Description("Период (даты)")]
            DateRange,
            [Description("Список значений")]
            ListBox,
            [Description("Список из запроса")]
            ComboBox
        }
    }
}
