/*
 * Code-behind for the S3-compatible destination form, which forwards its job destination settings
 * from whatever control fills SettingsContentControl.
 */
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Destination.S3Compatible;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for S3CompatibleSettingsControl.xaml
    /// </summary>
    public partial class S3CompatibleSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        /// <summary>
        /// Gives null when that content is empty or does not implement
        /// IWithJobDestinationSettingControl.
        /// </summary>
        public JobDestinationSettingsControl JobDestinationSettings => (SettingsContentControl.Content as IWithJobDestinationSettingControl)?.JobDestinationSettings;

        public S3CompatibleSettingsControl()
        {
            InitializeComponent();
        }
    }
}
