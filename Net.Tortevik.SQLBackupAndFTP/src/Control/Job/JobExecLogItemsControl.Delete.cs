using System.Collections;
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog;

namespace Net.Tortevik.SQLBackupAndFTP.Control.Job
{
    /// <summary>The Delete item of a run's menu (named by the view, missing from the code-behind).</summary>
    public partial class JobExecLogItemsControl
    {
        private void DeleteOnClick(object sender, RoutedEventArgs e)
        {
            if ((sender as FrameworkElement)?.DataContext is JobExecLogItemModel jobExecLog
                && MessageBox.Show(Window.GetWindow(this), jobExecLog + ": delete this backup?", string.Empty, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
            {
                jobExecLog.DeleteBackupCommand.Execute(null);
                (DataContext as IList)?.Remove(jobExecLog);
            }
        }
    }
}
