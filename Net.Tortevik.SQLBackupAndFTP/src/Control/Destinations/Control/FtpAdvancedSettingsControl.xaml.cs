/*
 * Code-behind for the FTP advanced-settings panel; it only loads the layout defined in XAML.
 */
using System.Windows.Controls;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for FtpAdvancedSettingsControl.xaml
    /// </summary>
    public partial class FtpAdvancedSettingsControl : UserControl
    {
        public FtpAdvancedSettingsControl()
        {
            InitializeComponent();
        }
    }
}
