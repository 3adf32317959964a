using System.Windows;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    public static class VisualTreeUtils
    {
        /// <summary>The first element of the type inside <paramref name="element"/> (depth first), or null.</summary>
        public static T GetChildOfType<T>(DependencyObject element) where T : DependencyObject
        {
            if (element == null)
            {
                return null;
            }

            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                var child = VisualTreeHelper.GetChild(element, i);
                var found = child as T ?? GetChildOfType<T>(child);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
