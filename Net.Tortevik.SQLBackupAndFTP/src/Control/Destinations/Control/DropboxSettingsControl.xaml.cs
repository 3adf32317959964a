/*
 * Code-behind for the Dropbox destination form. It moves focus to the path field when loaded.
 * After OAuth2 authorization is confirmed, it resets the destination's ElementInfo unless the
 * status is already Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.Dropbox;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for DropboxSettingsControl.xaml
    /// </summary>
    public partial class DropboxSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

        public DropboxSettingsControl()
        {
            InitializeComponent();
        }

        private void DropboxSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            PathTextBox.Focus();
        }

        /// <summary>
        /// A non-Ok status on the JobDestinationDropboxModel is replaced by a fresh
        /// ElementInfoModel. An Ok status, with whatever it holds, is kept unchanged.
        /// </summary>
        private void Oauth2Authorization_AuthorizationConfirmed(object sender, EventArgs e)
        {
            JobDestinationDropboxModel destination = DataContext as JobDestinationDropboxModel;
            if(destination.ElementInfo.Status != ElementStatus.Ok)
            {
                destination.ElementInfo = new ElementInfoModel();
            }
        }

    }
}
