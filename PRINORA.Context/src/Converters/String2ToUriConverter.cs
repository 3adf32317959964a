using System;
using System.Globalization;
using System.Windows.Data;

namespace Net.Tortevik.PRINORA.Context.Converters
{
    /// <summary>
    /// An address and a tracking suffix (two values) as one Uri: the suffix joins the address's query.
    /// No address gives null.
    /// </summary>
    public class String2ToUriConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var address = values != null && values.Length > 0 ? values[0]?.ToString() : null;
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }

            var suffix = values.Length > 1 ? values[1]?.ToString()?.TrimStart('?', '&') : null;
            if (!string.IsNullOrEmpty(suffix))
            {
                address += (address.Contains("?") ? "&" : "?") + suffix;
            }

            return Uri.TryCreate(address, UriKind.Absolute, out var uri) ? uri : null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
