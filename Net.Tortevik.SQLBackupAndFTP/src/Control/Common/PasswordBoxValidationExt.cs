using System.Windows.Controls;
using System.Windows.Media;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    public static class PasswordBoxValidationExt
    {
        /// <summary>
        /// A password box can't be bound, so its check is made by hand: the box is marked while the property of
        /// its model that it fills is empty.
        /// </summary>
        public static void ValidatePasswordBox(this PasswordBox box, string propertyName)
        {
            var value = box.DataContext?.GetType().GetProperty(propertyName)?.GetValue(box.DataContext) as string;
            if (string.IsNullOrEmpty(value))
            {
                box.BorderBrush = Brushes.Red;
                box.ToolTip = "Required";
            }
            else
            {
                box.ClearValue(System.Windows.Controls.Control.BorderBrushProperty);
                box.ClearValue(System.Windows.FrameworkElement.ToolTipProperty);
            }
        }
    }
}
