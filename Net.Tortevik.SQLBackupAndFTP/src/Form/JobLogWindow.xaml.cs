/*
 * Code-behind for a window that shows job log details, bound to the JobLogDetailsBaseModel passed
 * to its second constructor.
 */
using System.Windows;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog;
using Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog;

namespace Net.Tortevik.SQLBackupAndFTP.Form
{
    /// <summary>
    /// Interaction logic for JobLogWindow.xaml
    /// </summary>
    public partial class JobLogWindow
    {
        #region Constructors

        public JobLogWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent before the DataContext is set.
        /// </summary>
        public JobLogWindow(JobLogDetailsBaseModel jobLogDetailes)
            : this()
        {
            DataContext = jobLogDetailes;
        }

        #endregion
    }
}
