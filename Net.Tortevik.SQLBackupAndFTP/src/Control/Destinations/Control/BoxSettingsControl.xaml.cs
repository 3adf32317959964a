/*
 * Code-behind for the Box destination form. It focuses the path field on load. When OAuth2
 * authorization is confirmed, it replaces the destination's ElementInfo with a new
 * ElementInfoModel unless the status is already Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.Box;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for BoxSettingsControl.xaml
    /// </summary>
    public partial class BoxSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;

        public BoxSettingsControl()
        {
            InitializeComponent();
        }

        private void BoxSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            PathTextBox.Focus();
        }

        /// <summary>
        /// An Ok status is left as it is, so its existing information survives re-authorization.
        /// Any other status is replaced by a newly built ElementInfoModel.
        /// </summary>
        private void Oauth2Authorization_AuthorizationConfirmed(object sender, EventArgs e)
        {
            JobDestinationBoxModel destination = DataContext as JobDestinationBoxModel;
            if (destination.ElementInfo.Status != ElementStatus.Ok)
            {
                destination.ElementInfo = new ElementInfoModel();
            }
        }

    }
}
