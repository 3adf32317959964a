/*
 * Value converter that turns a brush into its color for one-way bindings. Any non-brush input
 * gives Transparent, and converting back always throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Converters
{
  /// <summary>
  /// A converter that transforms a Brush to a Color.
  /// </summary>
  public class BrushToColorConverter : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      if (!(value is Brush writerBrush))
        return Colors.Transparent;

      // Reads the SolidColorBrush.ColorProperty value from the brush and copies its channels, so
      // an opaque red brush gives A=255, R=255, G=0, B=0.
      var a = ((Color) writerBrush.GetValue(SolidColorBrush.ColorProperty)).A;
      var r = ((Color) writerBrush.GetValue(SolidColorBrush.ColorProperty)).R;
      var g = ((Color) writerBrush.GetValue(SolidColorBrush.ColorProperty)).G;
      var b = ((Color) writerBrush.GetValue(SolidColorBrush.ColorProperty)).B;
      return Color.FromArgb(a, r, g, b);
    }

    public object ConvertBack(object value, Type targetType,
      object parameter, CultureInfo culture)
    {
      throw new InvalidOperationException();
    }
  }
}
