/*
 * Code-behind for the Yandex Disk destination form. It focuses the path field on load. When OAuth2
 * authorization is confirmed, it gives the destination a fresh ElementInfoModel unless the current
 * status is already Ok.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using Net.Tortevik.PRINORA.Context.Model.Destination;
using Net.Tortevik.PRINORA.Context.Model.Destination.YandexDisk;
using Net.Tortevik.SQLBackupAndFTP.Control.Common;
using Net.Tortevik.SQLBackupAndFTP.Control.Interface.Destination;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Destinations.Control
{
    /// <summary>
    /// Interaction logic for YandexDiskSettingsControl.xaml
    /// </summary>
    public partial class YandexDiskSettingsControl : UserControl, IWithJobDestinationSettingControl
    {
        /// <summary>
        /// Returns the DestinationBackupSettings element from the XAML, so hosts can reach the
        /// shared settings section through the interface.
        /// </summary>
        public JobDestinationSettingsControl JobDestinationSettings => DestinationBackupSettings;
        public YandexDiskSettingsControl()
        {
            InitializeComponent();
        }

        private void YandexDiskSettingsControl_OnLoaded(object sender, RoutedEventArgs e)
        {
            PathTextBox.Focus();
        }

        /// <summary>
        /// Reads the DataContext as a JobDestinationYandexDiskModel. Only a status other than Ok
        /// causes the ElementInfo to be replaced, and an Ok one is preserved.
        /// </summary>
        private void Oauth2Authorization_AuthorizationConfirmed(object sender, EventArgs e)
        {
            JobDestinationYandexDiskModel destination = DataContext as JobDestinationYandexDiskModel;
            if (destination.ElementInfo.Status != ElementStatus.Ok)
            {
                destination.ElementInfo = new ElementInfoModel();
            }
        }
    }
}
