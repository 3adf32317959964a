using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LormeVan.UI.Components
{
    /// <summary>
    /// Календарь для сенсорного экрана: месяц с днями и, в режиме Calendar, выбор времени.
    /// Выбранное значение хранится в selectedDate.
    /// </summary>
    public class TeltaRexCalendar : UserControl
    {
        public enum ETypeCalendar
        {
            Calendar,
            Date
        }

        public DateTime selectedDate = DateTime.Now;

        private readonly MonthCalendar mcDays = new MonthCalendar { Dock = DockStyle.Fill, MaxSelectionCount = 1 };
        private readonly DateTimePicker dtpTime = new DateTimePicker { Dock = DockStyle.Bottom, Format = DateTimePickerFormat.Time, ShowUpDown = true };
        private ETypeCalendar typeCalendar = ETypeCalendar.Calendar;

        [Description("Тип календаря: дата и время или только дата"), Category("TeltaRex")]
        public ETypeCalendar TypeCalendar
        {
            get => typeCalendar;
            set { typeCalendar = value; dtpTime.Visible = value == ETypeCalendar.Calendar; }
        }

        [Description("Цвет дней текущего месяца"), Category("TeltaRex")]
        public Color Day_Color
        {
            get => mcDays.ForeColor;
            set => mcDays.ForeColor = value;
        }

        [Description("Цвет дней следующего месяца"), Category("TeltaRex")]
        public Color NextMonthDay_Color
        {
            get => mcDays.TrailingForeColor;
            set => mcDays.TrailingForeColor = value;
        }

        [Description("Цвет дней предыдущего месяца"), Category("TeltaRex")]
        public Color PreviewMonthDay_Color
        {
            get => mcDays.TrailingForeColor;
            set => mcDays.TrailingForeColor = value;
        }

        public TeltaRexCalendar()
        {
            Controls.Add(mcDays);
            Controls.Add(dtpTime);
            mcDays.DateChanged += (s, e) => selectedDate = mcDays.SelectionStart.Date + selectedDate.TimeOfDay;
            dtpTime.ValueChanged += (s, e) => selectedDate = selectedDate.Date + dtpTime.Value.TimeOfDay;
        }

        /// <summary>
        /// Показывает месяц даты date и выделяет её день; isSelect = false только листает месяц.
        /// </summary>
        public void DisplayDays(DateTime date, bool isSelect)
        {
            if (isSelect)
            {
                selectedDate = date;
            }
            mcDays.SetDate(date);
        }

        /// <summary>
        /// Показывает время selectedDate в поле выбора времени.
        /// </summary>
        public void ChangeTime()
        {
            TimeSpan time = selectedDate.TimeOfDay;
            dtpTime.Value = DateTime.Today + time;
            selectedDate = selectedDate.Date + time;
        }
    }
}
