/*
 * Code-behind for the schedule dialog, working over a ScheduleInfoModel DataContext. Saving first
 * disables backup entries with zero hours and zero minutes, then closes with DialogResult true. A
 * link offers a typical plan, and accepting it triggers a plan recalculation.
 */
using System.Windows;
using System.Windows.Navigation;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Schedule;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    ///     Interaction logic for ScheduleWindow1.xaml
    /// </summary>
    public partial class ScheduleWindow1 : Window
    {
        public ScheduleWindow1()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Turns off any entry whose Hours and Minutes are both 0. For example, 0 h 0 min becomes
        /// disabled, while 0 h 15 min or 2 h 0 min stay as they are. Does nothing if DataContext is
        /// not a ScheduleInfoModel.
        /// </summary>
        private void CorrectScheduleSettings()
        {
            if (this.DataContext is ScheduleInfoModel scheduleInfoModel)
            {
                foreach (var scheduleBackupInfoModel in scheduleInfoModel.BackupInfos.BackupInfos)
                {
                    if (scheduleBackupInfoModel.Hours == 0 && scheduleBackupInfoModel.Minutes == 0)
                    {
                        scheduleBackupInfoModel.IsEnabled = false;
                    }
                }
            }
        }

        private void SaveAndCloseButton_OnClick(object sender, RoutedEventArgs e)
        {
            this.CorrectScheduleSettings();
            // Setting DialogResult closes a window shown with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }

        private void LoadTypicalBackupPlan_OnRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            if (this.DataContext is ScheduleInfoModel scheduleInfoModel)
            {
                ScheduleTypicalPlanModel model = new ScheduleTypicalPlanModel(scheduleInfoModel);
                SelectTypicalBackupPlanWindow selectTypicalBackupPlanWindow = new SelectTypicalBackupPlanWindow { Owner = Window.GetWindow(this), DataContext = model };
                // Recalculates the schedule plan only when the typical-plan window returns true.
                if (selectTypicalBackupPlanWindow.ShowDialog() == true)
                {
                    scheduleInfoModel.CalcSchedulePlan.Execute(null);
                }
            }
        }
    }
}
