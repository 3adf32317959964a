/*
 * Code-behind for a schedule panel bound to a job model; it exposes two header texts as dependency
 * properties. The settings button edits a clone of the schedule in a modal window picked by job
 * type, writes it back and saves only on OK, then reports the outcome. The enable check box
 * rejects a remote server whose view is disabled. It may ask a parent through
 * ExecSelectSqlServerDialog to pick a server when stored credentials are missing or invalid. It
 * also shows or hides a hint canvas.
 */
using System;
using System.Linq;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials.Ext;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form;
using PRINORA.Channel.Contract.Tools;
using Tortevik.SqlServerMeta;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Common
{
    /// <summary>
    /// Interaction logic for SqlJobScheduleControl.xaml
    /// </summary>
    public partial class SqlJobScheduleControl
    {
        public SqlJobScheduleControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to a localized resource string, so the header shows text even when nothing is
        /// bound or set.
        /// </summary>
        public static readonly DependencyProperty SheduleHeaderLabelTextProperty =
            DependencyProperty.Register(
                "SheduleHeaderLabelText",
                typeof(String),
                typeof(SqlJobScheduleControl),
                new PropertyMetadata(Resource.Ui_ScheduleBackupJobLabel));

        public static readonly DependencyProperty SheduleSubHeaderLabelTextProperty =
            DependencyProperty.Register(
                "SheduleSubHeaderLabelText",
                typeof(String),
                typeof(SqlJobScheduleControl),
                new PropertyMetadata(Resource.Ui_StartFullBackupSimpleLabel));

        public string SheduleHeaderLabelText
        {
            get { return (String)GetValue(SheduleHeaderLabelTextProperty); }
            set { SetValue(SheduleHeaderLabelTextProperty, value); }
        }

        public string SheduleSubHeaderLabelText
        {
            get { return (String)GetValue(SheduleSubHeaderLabelTextProperty); }
            set { SetValue(SheduleSubHeaderLabelTextProperty, value); }
        }

        /// <summary>
        /// Opens a modal schedule editor on a clone of the current schedule, so a cancelled dialog
        /// leaves the bound model untouched.
        /// </summary>
        private void ScheduleSettingsOnClick(object sender, RoutedEventArgs e)
        {
            ScheduleHintCanvas.Visibility = Visibility.Collapsed;
            // The DataContext must implement IWithScheduleInfo; any other value leaves infoModel
            // null, and the next line throws.
            var infoModel = DataContext as IWithScheduleInfo;
            var model = (ScheduleInfoModel)infoModel.ScheduleInfo.Clone();
            Window window;
            if (infoModel.ScheduleInfo.JobSettingsModel.JobType.Value == JobType.Maintenance)
            {
                window = new ScheduleMaintenanceWindow
                {
                    DataContext = model,
                    Owner = Window.GetWindow(this),
                };
            }
            else
            {
                window = new ScheduleWindow1
                {
                    DataContext = model,
                    Owner = Window.GetWindow(this),
                };
            }
            // ShowDialog returns a nullable bool; a null result counts as cancel, so mr is true
            // only when the window's DialogResult is true.
            var mr = window.ShowDialog().GetValueOrDefault();
            if (mr)
            {
                infoModel.ScheduleInfo = model;
                infoModel.ScheduleInfo.SaveScheduleCommand.Execute(null);
            }
            // Raised after both OK and cancel; listeners get the clone, which was applied only
            // when mr is true.
            RaiseAfterScheduleWindowClosed(mr, model);
        }

        public event EventHandler<Action2EventArgs<bool?, ScheduleInfoModel>> AfterScheduleWindowClosed;
        private void RaiseAfterScheduleWindowClosed(bool? mr, ScheduleInfoModel scheduleInfo)
        {
            AfterScheduleWindowClosed?.Invoke(this, new Action2EventArgs<bool?, ScheduleInfoModel>(mr, scheduleInfo));
        }

        /// <summary>
        /// Handles a user click on the enable box. It first checks whether the job has usable SQL
        /// credentials and, if not, asks a parent to run server selection. It then decides whether
        /// to show the schedule hint.
        /// </summary>
        private void ScheduleEnabledCheckBox_OnClick(object sender, RoutedEventArgs e)
        {
            var cb = sender as System.Windows.Controls.CheckBox;
            BackupJobSettingsModel bjsModel = null;
            if (cb.IsChecked == true)
            {
                bjsModel = this.DataContext as BackupJobSettingsModel;
                if (bjsModel != null)
                {
                    var jobId = bjsModel.JobId;
                    // A job without an id has no stored credentials to fetch, so it goes straight
                    // to server selection.
                    var credentialsShortInfo = jobId == null ? null : AppModel.Instance.AppController.ChannelHandler.RunF(x => x.GetJobCredentials(jobId.Value));
                    bool needsServerSelection;
                    if (credentialsShortInfo == null)
                        needsServerSelection = true;
                    else
                    {
                        var credentialsModel = credentialsShortInfo.ToApplicationModel(null);
                        // Integrated security is demanded before IsModelValid is read.
                        if (credentialsModel is IIntegratedSecurityCredentials item)
                            item.DemandingIntegratedSecurity = true;
                        needsServerSelection = !credentialsModel.IsModelValid;
                    }

                    if (needsServerSelection)
                    {
                        var mr = RaiseExecSelectSqlServerDialog(bjsModel);
                        // Item1 is false when nobody handles ExecSelectSqlServerDialog; the
                        // schedule then stays enabled as it is.
                        if (mr.Item1)
                        {
                            var isIntegratedSecurityUser = mr.Item2;
                            // Only an explicit false result switches the schedule off again; true
                            // or null leave it enabled.
                            if (isIntegratedSecurityUser == false)
                                bjsModel.ScheduleInfo.IsEnabled = false;
                        }
                    }
                }
            }

            if (cb.IsChecked == true)
            {
                if (bjsModel == null)
                    bjsModel = this.DataContext as BackupJobSettingsModel;
                if (bjsModel == null)
                    ScheduleHintCanvas.Visibility = Visibility.Collapsed;
                else
                {
                    if (bjsModel.JobCredentials.ServerType.Value == ServerType.LocalSqlServer)
                        ScheduleHintCanvas.Visibility = bjsModel.ScheduleInfo.BackupInfos.BackupInfos.Count(x => x.IsEnabled) > 1 ? Visibility.Collapsed : Visibility.Visible;
                    else
                        ScheduleHintCanvas.Visibility = Visibility.Collapsed;
                }
            }
            else 
                ScheduleHintCanvas.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Unchecks the box for a remote SQL Server whose view status is Disabled and warns that
        /// there is no connection. Local servers and other data contexts stay checked.
        /// </summary>
        private void ScheduleEnabledCheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            var cb = sender as System.Windows.Controls.CheckBox;
            if (cb.IsChecked == true)
            {
                if (this.DataContext is BaseJobSettingsModel jsModel)
                {
                    if (jsModel.JobCredentials.ServerType.Value == ServerType.RemoteSqlServer &&
                        jsModel.ViewStatus.Value == ViewStatus.Disabled)
                    {
                        cb.IsChecked = false;
                        MessageBox.Show(Resource.Exc_NoSqlConnectionMessage, jsModel.JobName, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                }
            }
        }

        public event EventHandler<Func1EventArgs<bool?, BackupJobSettingsModel>> ExecSelectSqlServerDialog;
        /// <summary>
        /// Returns a pair: Item1 tells whether any handler was subscribed, and Item2 is the args'
        /// Result after the handlers ran, or null when there is no handler.
        /// </summary>
        private Tuple<bool, bool?> RaiseExecSelectSqlServerDialog(BackupJobSettingsModel dataModel)
        {
            var eh = ExecSelectSqlServerDialog;
            if (eh != null)
            {
                var args = new Func1EventArgs<bool?, BackupJobSettingsModel>(dataModel);
                eh(this, args);
                return new Tuple<bool, bool?>(true, args.Result);
            }

            return new Tuple<bool, bool?>(false, null);
        }
    }
}
