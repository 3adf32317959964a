/*
 * Subclasses the toolkit date-time up-down control and changes the default of
 * UpdateValueOnEnterKeyProperty to false, only for this type and its subclasses.
 */
using Xceed.Wpf.Toolkit;
using Xceed.Wpf.Toolkit.Primitives;

using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    public class CustomUpDownDateTime : DateTimeUpDown
    {
        static CustomUpDownDateTime()
        {
            UpdateValueOnEnterKeyProperty.OverrideMetadata(typeof(CustomUpDownDateTime), new FrameworkPropertyMetadata(false));
        }
    }
}
