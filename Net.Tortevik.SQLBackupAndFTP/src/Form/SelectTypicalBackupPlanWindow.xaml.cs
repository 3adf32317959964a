/*
 * Code-behind for a dialog that lists typical backup plans. Clicking a plan's hyperlink stores
 * that plan's backup list on the schedule model reached from its first entry, then closes the
 * dialog with a true result. Pressing Escape closes it without one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;
using Net.Tortevik.SQLBackupAndFTP.Form.Tools;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for SelectTypicalBackupPlanWindow.xaml
    /// </summary>
    public partial class SelectTypicalBackupPlanWindow
    {
        #region Constructors

        public SelectTypicalBackupPlanWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region Event handlers

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Usage", "CA2204:Literals should be spelled correctly", MessageId = "e")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
        private void SelectPlan(object sender, RoutedEventArgs e)
        {
            var sd = sender as Hyperlink;
            if (sd != null)
            {
                // The hyperlink's DataContext must be a ScheduleBackupPlanModel whose BackupInfos
                // has at least one entry, or the cast or the index throws.
                ScheduleBackupPlanModel plan = (ScheduleBackupPlanModel)sd.DataContext;

                // The whole list is written through the first entry's ScheduleInfoModel, so the
                // chosen plan lands on the schedule model reached from that entry.
                plan.BackupInfos[0].ScheduleInfoModel.BackupInfos.BackupInfos = plan.BackupInfos;
            }
            // This is set even when the sender is not a Hyperlink; setting DialogResult closes a
            // window opened with ShowDialog.
            DialogResult = true;
        }

        private void SelectTypicalBackupPlanWindow_OnSourceInitialized(object sender, EventArgs e)
        {
            WindowTools.RemoveIcon(this);
        }

        private void SelectTypicalBackupPlanWindow_OnLoaded(object sender, RoutedEventArgs e)
        {
            // Preview events tunnel, so Escape is seen even when a child control handles the key.
            PreviewKeyUp += OnPreviewKeyUp;
        }

        private void OnPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }
        #endregion
    }
}
