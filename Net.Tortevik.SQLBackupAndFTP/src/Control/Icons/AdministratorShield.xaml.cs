/*
 * Shows an image whose source is set, once the control has initialized, to the administrator
 * shield image returned by WindowTools.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Icons
{
    /// <summary>
    /// Interaction logic for AdministratorShield.xaml
    /// </summary>
    public partial class AdministratorShield : UserControl
    {
        public AdministratorShield()
        {
            InitializeComponent();
        }

        private void FrameworkElement_OnInitialized(object sender, EventArgs e)
        {
            // Runs on the Initialized event, after InitializeComponent has built the markup, so
            // the Image element exists.
            Image.Source = WindowTools.GetAdministratorShield();
        }
    }
}
