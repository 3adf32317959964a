/*
 * Code-behind for the OneDrive destination form. It focuses the path field on load. After OAuth2
 * authorization is confirmed, it resets the destination's ElementInfo unless the status is already
 * Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.OneDrive;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for OneDriveSettingsControl.xaml
    /// </summary>
    public partial class OneDriveSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

        public OneDriveSettingsControl()
        {
            InitializeComponent();
        }

        private void OneDriveSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            PathTextBox.Focus();
        }

        /// <summary>
        /// If the JobDestinationOneDriveModel's status is anything but Ok, a fresh ElementInfoModel
        /// is assigned. An Ok ElementInfo is kept untouched.
        /// </summary>
        private void Oauth2Authorization_AuthorizationConfirmed(object sender, EventArgs e)
        {
            JobDestinationOneDriveModel destination = DataContext as JobDestinationOneDriveModel;
            if (destination.ElementInfo.Status != ElementStatus.Ok)
            {
                destination.ElementInfo = new ElementInfoModel();
            }
        }

    }
}
