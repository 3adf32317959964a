// Stand-in for the Xceed Extended WPF Toolkit (namespace Xceed.Wpf.Toolkit): the date-and-time and
// time-span up-down editors. Up and Down change the date by a day and the time span by a minute;
// the text is the value in the current culture's general format.
using System;
using System.Globalization;
using Xceed.Wpf.Toolkit.Primitives;

namespace Xceed.Wpf.Toolkit
{
    public class DateTimeUpDown : UpDownBase<DateTime?>
    {
        protected override void OnIncrement()
        {
            if (Value.HasValue)
                Value = Value.Value.AddDays(1);
        }

        protected override void OnDecrement()
        {
            if (Value.HasValue)
                Value = Value.Value.AddDays(-1);
        }

        protected override string ConvertValueToText() => Value?.ToString("g", CultureInfo.CurrentCulture) ?? string.Empty;

        protected override DateTime? ConvertTextToValue(string text) =>
            DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime value) ? value : Value;
    }

    public class TimeSpanUpDown : UpDownBase<TimeSpan?>
    {
        protected override void OnIncrement()
        {
            if (Value.HasValue)
                Value = Value.Value.Add(TimeSpan.FromMinutes(1));
        }

        protected override void OnDecrement()
        {
            if (Value.HasValue)
                Value = Value.Value.Add(TimeSpan.FromMinutes(-1));
        }

        protected override string ConvertValueToText() => Value?.ToString(@"hh\:mm\:ss", CultureInfo.CurrentCulture) ?? string.Empty;

        protected override TimeSpan? ConvertTextToValue(string text) =>
            TimeSpan.TryParse(text, CultureInfo.CurrentCulture, out TimeSpan value) ? value : Value;
    }
}
