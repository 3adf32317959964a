/*
 * Code-behind for a modal dialog whose OK and Cancel handlers only set DialogResult, which closes
 * a window opened with ShowDialog and tells the caller which button was pressed.
 */
using System;
using System.Windows;
using NLog;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for CompressionAdvancedSettingsWindow.xaml
    /// </summary>
    public partial class CompressionAdvancedSettingsWindow
    {
        public CompressionAdvancedSettingsWindow()
        {
            InitializeComponent();
        } // CompressionAdvancedSettingsWindow

        private void CompressionAdvancedSettingsWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            // SourceInitialized fires once the native window handle exists, which the icon helper
            // needs.
            Tools.WindowTools.RemoveIcon(this);
        } // CompressionAdvancedSettingsWindow_OnSourceInitialized

        private void OkButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        } // OkButton_OnClick

        private void CancelButton_OnClick(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        } // CancelButton_OnClick
    }
}
