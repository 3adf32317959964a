/*
 * Code-behind for the About dialog: it removes the window icon once the native window exists and
 * closes on the button.
 */
using System;
using System.Windows;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form;

public partial class AboutWindow : Window
{
    public AboutWindow()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs once the window handle exists, which removing the icon needs.
    /// </summary>
    private void AboutWindow_OnSourceInitialized(object sender, EventArgs e)
    {
        WindowTools.RemoveIcon(this);
    }

    private void CloseButton_OnClick(object sender, RoutedEventArgs e)
    {
        Close();
    }
}
