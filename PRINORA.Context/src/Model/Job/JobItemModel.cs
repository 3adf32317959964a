using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Job
{
    /// <summary>
    /// A job of the job list. A new job has no id until its settings are first saved.
    /// </summary>
    public class JobItemModel : ModelBase
    {
        private int? _jobId;
        private string _jobName;
        private JobRunStatus _jobRunStatus;
        private DateTime? _nextStartTime;
        private ValueModel<SaveJobState> _saveJobStatus = SaveJobState.None;
        private bool _isDeleted;

        public JobItemModel(int? jobId, string jobName, JobType jobType)
        {
            _jobId = jobId;
            _jobName = jobName;
            JobType = new ValueModel<JobType>(jobType);
            RunJobCommand = CommandFactory.Create(RunJob);
        }

        public int? JobId
        {
            get => _jobId;
            set => SetProperty(ref _jobId, value);
        }

        public string JobName
        {
            get => _jobName;
            set => SetProperty(ref _jobName, value);
        }

        public ValueModel<JobType> JobType { get; }

        public JobRunStatus JobRunStatus
        {
            get => _jobRunStatus;
            set => SetProperty(ref _jobRunStatus, value);
        }

        public DateTime? NextStartTime
        {
            get => _nextStartTime;
            set => SetProperty(ref _nextStartTime, value);
        }

        public ValueModel<SaveJobState> SaveJobStatus
        {
            get => _saveJobStatus;
            set => SetProperty(ref _saveJobStatus, value);
        }

        /// <summary>Set when the service no longer has the job.</summary>
        public bool IsDeleted
        {
            get => _isDeleted;
            set => SetProperty(ref _isDeleted, value);
        }

        /// <summary>
        /// Runs the job now (its id is the parameter) under the licence's application key. The service tells how
        /// the start went through NotifyJobStartedManually.
        /// </summary>
        public AbstractCommand RunJobCommand { get; }

        private void RunJob(object parameter)
        {
            var jobId = parameter as int? ?? JobId ?? throw new InvalidOperationException("The job has not been saved yet.");
            var applicationKey = AppModel.Instance.LicenseState.ApplicationKey;
            AppModel.Instance.AppController.ChannelHandler.RunF(service => service.RunJob(jobId, BackupType.Full, applicationKey));
            JobRunStatus = JobRunStatus.Executing;
        }

        internal void Update(JobShortInfo info)
        {
            JobName = info.JobName;
            JobRunStatus = Commands.Ext.JobStatusExt.ToApplicationModel(info.JobStatus);
            NextStartTime = info.NextStartTime;
        }
    }
}
