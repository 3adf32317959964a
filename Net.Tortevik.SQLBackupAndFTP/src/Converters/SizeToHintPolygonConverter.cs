/*
 * Turns a Size into the points of a hint outline. Content one row high gets a plain rectangle;
 * taller content gets a rectangle with a pointer on its right edge.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Converters
{
  /// <summary>
  /// Convert Rect size to hint polygon.
  /// </summary>
  public class SizeToHintPolygonConverter : IValueConverter
  {
    #region IValueConverter Members

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Input that is not a Size counts as a zero size, which takes the one-row branch and gives
      // four points at the origin.
      var sizeValue = (value as Size?) ?? new Size();
      // for one row
      if (sizeValue.Height <= 18)
        return new PointCollection(4)
        {
          new Point(0.0, 0.0),
          new Point(sizeValue.Width, 0.0),
          new Point(sizeValue.Width, sizeValue.Height),
          new Point(0.0, sizeValue.Height)
        };
      //for multiline
      return new PointCollection(7)
      {
        new Point(0.0, 0.0),
        new Point(sizeValue.Width, 0.0),
        new Point(sizeValue.Width, 9.0),
        new Point(sizeValue.Width + 9.0, 18.0),
        new Point(sizeValue.Width, 27.0),
        new Point(sizeValue.Width, sizeValue.Height),
        new Point(0.0, sizeValue.Height)
      };
    }

    public object ConvertBack(object value, Type targetType, object parameter,
        CultureInfo culture)
    {
      return null;
    }

    #endregion
  }
}
