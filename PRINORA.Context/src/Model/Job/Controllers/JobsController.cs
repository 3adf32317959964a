using System;
using System.Linq;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Controllers
{
    /// <summary>How a run that the user asked for started.</summary>
    public class BackupRoutedEventArgs : EventArgs
    {
        public BackupRoutedEventArgs(int jobId, long backupId, JobStartManuallyResultState startState)
        {
            JobId = jobId;
            BackupId = backupId;
            StartState = startState;
        }

        public int JobId { get; }

        public long BackupId { get; }

        public JobStartManuallyResultState StartState { get; }
    }

    /// <summary>Hands the service's news about jobs to the job list and the main window.</summary>
    public class JobsController
    {
        /// <summary>A run started from this program ("run now") began, or was refused.</summary>
        public event EventHandler<BackupRoutedEventArgs> JobRunningThatUserClicked;

        internal void OnJobStartedManually(int jobId, long backupId, JobStartManuallyResultState state)
        {
            JobRunningThatUserClicked?.Invoke(this, new BackupRoutedEventArgs(jobId, backupId, state));
        }

        internal void OnJobStatus(int jobId, JobStatus status)
        {
            var job = AppModel.Instance.JobItems.Jobs.FirstOrDefault(x => x.JobId == jobId);
            if (job != null)
            {
                job.JobRunStatus = Commands.Ext.JobStatusExt.ToApplicationModel(status);
            }
        }
    }

    /// <summary>Starts the update that the service downloaded.</summary>
    public class UpdateController
    {
        /// <summary>Raised before the service is asked to update (the program is closed by it).</summary>
        public event EventHandler BeforeUpdate;

        public void UpdateNow()
        {
            BeforeUpdate?.Invoke(this, EventArgs.Empty);
            global::PRINORA.Channel.Contract.Tools.ClientServiceExt.RunF(AppModel.Instance.AppController.ChannelHandler, service => service.UpdateNow(true));
        }
    }
}
