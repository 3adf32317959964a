/*
 * Code-behind for the Google Drive destination form. It focuses the path field on load. After
 * OAuth2 authorization is confirmed, it swaps in a new ElementInfoModel whenever the destination's
 * current status is not Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.GoogleDrive;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for GoogleDriveSettingsControl.xaml
    /// </summary>
    public partial class GoogleDriveSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        /// <summary>
        /// Hands the XAML element DestinationBackupSettings to callers that use
        /// IWithJobDestinationSettingControl.
        /// </summary>
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

        public GoogleDriveSettingsControl()
        {
            InitializeComponent();
        }

        private void GoogleDriveSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            PathTextBox.Focus();
        }

        /// <summary>
        /// Only a status other than Ok triggers the reset. An Ok ElementInfo stays in place after
        /// authorization.
        /// </summary>
        private void Oauth2Authorization_AuthorizationConfirmed(object sender, EventArgs e)
        {
            JobDestinationGoogleDriveModel destination = DataContext as JobDestinationGoogleDriveModel;
            if (destination.ElementInfo.Status != ElementStatus.Ok)
            {
                destination.ElementInfo = new ElementInfoModel();
            }
        }

    }
}
