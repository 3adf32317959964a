// Stand-in for the Xceed AvalonDock library (namespace Xceed.Wpf.AvalonDock.Controls): its
// visual-tree helper, which walks WPF's visual tree with VisualTreeHelper.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Xceed.Wpf.AvalonDock.Controls
{
    public static class Extentions
    {
        /// <summary>All visual descendants of the element that are T, depth first.</summary>
        public static IEnumerable<T> FindVisualChildren<T>(this DependencyObject depObj) where T : DependencyObject
        {
            if (depObj == null)
                yield break;
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                if (child is T found)
                    yield return found;
                foreach (T descendant in child.FindVisualChildren<T>())
                    yield return descendant;
            }
        }
    }
}
