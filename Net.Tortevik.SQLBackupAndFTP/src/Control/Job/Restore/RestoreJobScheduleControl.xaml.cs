/*
 * Shows a restore job's schedule and its choice of restore points. The schedule button edits a
 * clone of the DataContext's ScheduleInfo in a modal ScheduleRestoreWindow. On OK the clone
 * replaces the original and its SaveScheduleCommand runs, and in every case
 * AfterScheduleWindowClosed reports the dialog result and the clone. Checking the radio button
 * points each restore item at the latest restore point of its source object. The two header texts
 * are dependency properties with resource defaults.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Net.Tortevik.PRINORA.Context.Events;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore;
using Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreItems;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using Net.Tortevik.PRINORA.Context.Resources;
using Net.Tortevik.SQLBackupAndFTP.Form;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job.Restore
{
    /// <summary>
    /// Логика взаимодействия для RestoreJobScheduleControl.xaml
    /// </summary>
    public partial class RestoreJobScheduleControl : UserControl
    {
        #region Private fields

        /// <summary>
        /// Defaults to the Ui_ScheduleBackupJobLabel resource unless a binding or setter overrides
        /// it.
        /// </summary>
        public static readonly DependencyProperty ScheduleHeaderLabelTextProperty =
            DependencyProperty.Register("ScheduleHeaderLabelText", typeof (string), typeof (RestoreJobScheduleControl),
                new PropertyMetadata(Resource.Ui_ScheduleBackupJobLabel));

        /// <summary>
        /// Defaults to the Ui_StartFullBackupSimpleLabel resource in the same way.
        /// </summary>
        public static readonly DependencyProperty ScheduleSubHeaderLabelTextProperty =
            DependencyProperty.Register("ScheduleSubHeaderLabelText", typeof (string), typeof (RestoreJobScheduleControl),
                new PropertyMetadata(Resource.Ui_StartFullBackupSimpleLabel));

        #endregion

        #region Constructors

        public RestoreJobScheduleControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Создержит отображаемое в колнтроле сообщение по умолчанию
        /// </summary>
        public string ScheduleHeaderLabelText
        {
            get { return (string) this.GetValue(ScheduleHeaderLabelTextProperty); }
            set { SetValue(ScheduleHeaderLabelTextProperty, value); }
        }

        /// <summary>
        /// Содержит отображаемое в контроле вторичное сообщение по умолчанию
        /// </summary>
        public string ScheduleSubHeaderLabelText
        {
            get { return (string) this.GetValue(ScheduleSubHeaderLabelTextProperty); }
            set { SetValue(ScheduleSubHeaderLabelTextProperty, value); }
        }

        #endregion

        #region Private methods

        private void SheduleSettingOnClick(object sender, RoutedEventArgs e)
        {
            var jobMode = DataContext as IWithScheduleInfo;

            // DataContext must implement IWithScheduleInfo with a non-null ScheduleInfo, or this
            // line throws NullReferenceException.
            var cloneShedule = (ScheduleInfoModel) jobMode.ScheduleInfo.Clone();

            bool? mr = new ScheduleRestoreWindow()
            {
                DataContext = cloneShedule,
                Owner = Window.GetWindow(this)
            }.ShowDialog();

            if(mr.GetValueOrDefault())
            {
                // Assigning first means SaveScheduleCommand runs on the edited clone, which is now
                // the job's schedule.
                jobMode.ScheduleInfo = cloneShedule;
                jobMode.ScheduleInfo.SaveScheduleCommand.Execute(null);
            }

            // Raised after OK and after cancel alike. On cancel the clone holds discarded edits,
            // so handlers must check the result before using it.
            this.RaiseAfterScheduleWindowClosed(mr, cloneShedule);
        }

        public event EventHandler<Action2EventArgs<bool?, ScheduleInfoModel>> AfterScheduleWindowClosed;

        private void RaiseAfterScheduleWindowClosed(bool? mr, ScheduleInfoModel scheduleInfo)
        {
            AfterScheduleWindowClosed?.Invoke(this, new Action2EventArgs<bool?, ScheduleInfoModel>(mr, scheduleInfo));
        }

        /// <summary>
        /// Requires a RestoreJobSettingModel DataContext. Items are matched to source objects by
        /// ObjectName, and the first match wins; items with no match keep their current point.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var job = DataContext as RestoreJobSettingModel;
            foreach (var restoreItem in job.JobInfo.RestoreItems)
            {
                var restoreSourceObject = job.JobInfo.RestoreSource.RestoreObjects
                    .FirstOrDefault(x => x.ObjectName == restoreItem.ObjectName);
                if(restoreSourceObject == null)
                {
                    continue;
                }
                // If the source object has no point flagged IsLast, the item's point becomes null.
                restoreItem.RestoreObjectPoint = restoreSourceObject.RestorePoints.FirstOrDefault(z => z.IsLast);
            }
        }

        #endregion
    }
}
