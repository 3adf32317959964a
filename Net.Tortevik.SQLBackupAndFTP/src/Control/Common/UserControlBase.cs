using System.Windows;
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Common
{
    /// <summary>A control of the job editor that opens dialogs over the window holding it (GetWindow(this)).</summary>
    public class UserControlBase : UserControl
    {
        protected static Window GetWindow(DependencyObject element) => Window.GetWindow(element);
    }
}
