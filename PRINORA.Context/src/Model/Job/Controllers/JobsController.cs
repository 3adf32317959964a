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

    /// <summary>A job whose status changed.</summary>
    public class JobRoutedEventArgs : EventArgs
    {
        public JobRoutedEventArgs(int jobId, JobStatus status)
        {
            JobId = jobId;
            Status = status;
        }

        public int JobId { get; }

        public JobStatus Status { get; }
    }

    /// <summary>How the restore of a backed-up object goes.</summary>
    public class RestoreEventArgs : EventArgs
    {
        public RestoreEventArgs(long backupObjectId, Progress.ProgressStatus status, string message)
        {
            BackupObjectId = backupObjectId;
            Status = status;
            Message = message;
        }

        public long BackupObjectId { get; }

        public Progress.ProgressStatus Status { get; }

        public string Message { get; }
    }

    /// <summary>Hands the service's news about jobs to the job list and the main window.</summary>
    public class JobsController
    {
        /// <summary>A run started from this program ("run now") began, or was refused.</summary>
        public event EventHandler<BackupRoutedEventArgs> JobRunningThatUserClicked;

        /// <summary>A run's log has new lines.</summary>
        public event EventHandler<BackupRoutedEventArgs> BackupUpdated;

        /// <summary>A job's status changed.</summary>
        public event EventHandler<JobRoutedEventArgs> JobStatusUpdated;

        /// <summary>A restore started, ended or failed.</summary>
        public event EventHandler<RestoreEventArgs> RestoreChanged;

        internal void OnRestoreChanged(long backupObjectId, Progress.ProgressStatus status, string message)
        {
            RestoreChanged?.Invoke(this, new RestoreEventArgs(backupObjectId, status, message));
        }

        internal void OnBackupUpdated(int jobId, long backupId)
        {
            BackupUpdated?.Invoke(this, new BackupRoutedEventArgs(jobId, backupId, JobStartManuallyResultState.None));
        }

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

            JobStatusUpdated?.Invoke(this, new JobRoutedEventArgs(jobId, status));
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
