using System;
using System.Windows;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>The opening and closing of the list of destination kinds, which the job editor follows.</summary>
    public partial class JobDestinationsControl
    {
        public event EventHandler PopupOpened;

        public event EventHandler PopupClosed;

        private void NewDestinationMenu_OnOpened(object sender, RoutedEventArgs e) => PopupOpened?.Invoke(sender, EventArgs.Empty);

        private void NewDestinationMenu_OnClosed(object sender, RoutedEventArgs e) => PopupClosed?.Invoke(sender, EventArgs.Empty);
    }
}
