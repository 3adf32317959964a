/*
 * Code-behind for the OneDrive for Business destination form. It focuses the path field on load.
 * Once OAuth2 authorization is confirmed, it resets the destination's ElementInfo unless the
 * status is already Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.OneDrive4Business;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for OneDriveForBuisnessSettingsControl.xaml
    /// </summary>
    public partial class OneDriveForBuisnessSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

        public OneDriveForBuisnessSettingsControl()
        {
            InitializeComponent();
        }

        private void OneDriveForBuisnessSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            PathTextBox.Focus();
        }

        /// <summary>
        /// Reads the DataContext as a JobDestinationOneDrive4BusinessModel. A status other than Ok
        /// is replaced by a newly constructed ElementInfoModel, and an Ok status is kept as is.
        /// </summary>
        private void Oauth2Authorization_AuthorizationConfirmed(object sender, EventArgs e)
        {
            JobDestinationOneDrive4BusinessModel destination = DataContext as JobDestinationOneDrive4BusinessModel;
            if (destination.ElementInfo.Status != ElementStatus.Ok)
            {
                destination.ElementInfo = new ElementInfoModel();
            }
        }

    }
}
