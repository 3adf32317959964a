using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Form.Ext
{
    public static class MessageBoxExt
    {
        /// <summary>A message box over the window that holds <paramref name="element"/> (or over none).</summary>
        public static MessageBoxResult ShowMessageBox(DependencyObject element, string text, string caption, MessageBoxButton buttons, MessageBoxImage image)
        {
            var owner = element == null ? null : Window.GetWindow(element);
            return owner == null
                ? MessageBox.Show(text, caption, buttons, image)
                : MessageBox.Show(owner, text, caption, buttons, image);
        }
    }
}
