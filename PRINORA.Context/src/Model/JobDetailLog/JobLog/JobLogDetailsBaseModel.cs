using System;
using System.IO;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Commands.Ext;
using Net.Tortevik.PRINORA.Context.Model.Tools.Pagination;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobLog;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.JobDetailLog.JobLog
{
    /// <summary>
    /// The log of one run of a job (its backup id): what ran, when, how it ended, and its lines, a page at a time;
    /// a running job's new lines are added as the service reports them.
    /// </summary>
    public class JobLogDetailsBaseModel : ModelBase
    {
        private const MessageType LogLevel = MessageType.Info;
        private string _jobName;
        private DateTime? _startTime;
        private DateTime? _endTime;
        private long _lastRecordId;

        protected JobLogDetailsBaseModel(int jobId, long backupId)
        {
            JobId = jobId;
            BackupId = backupId;
            PaginationItems = new PaginationModel<JobLogDetailsItemModel>(100,
                () => Channel.RunF(service => service.GetCountRecordsOfJobLogDetail(BackupId, LogLevel)),
                (offset, limit) => Remember(Channel.RunF(service => service.LoadChunkJobLogDetail(BackupId, offset, limit, LogLevel))).Select(x => new JobLogDetailsItemModel(x)));
            LoadJobDetailLogCommand = CommandFactory.Create(_ => Read(Channel.RunF(service => service.LoadJobLogDetail(BackupId, LogLevel))));
            LoadDeltaJobDetailLogCommand = new LoadDeltaJobDetailLogCommand(this);
            ExportBackupLogToFileCommand = CommandFactory.Create(parameter => Export((string)parameter));
        }

        public static JobLogDetailsBaseModel CreateInstanse(int jobId, long backupId) => new JobLogDetailsBaseModel(jobId, backupId);

        public int JobId { get; }

        public long BackupId { get; }

        public string JobName
        {
            get => _jobName;
            private set => SetProperty(ref _jobName, value);
        }

        public DateTime? StartTime
        {
            get => _startTime;
            private set => SetProperty(ref _startTime, value);
        }

        public DateTime? EndTime
        {
            get => _endTime;
            private set => SetProperty(ref _endTime, value);
        }

        public ValueModel<JobRunStatus> JobStatus { get; } = new ValueModel<JobRunStatus>(JobRunStatus.Unknown);

        public PaginationModel<JobLogDetailsItemModel> PaginationItems { get; }

        public AbstractCommand LoadJobDetailLogCommand { get; }

        public LoadDeltaJobDetailLogCommand LoadDeltaJobDetailLogCommand { get; }

        /// <summary>Writes every line of the log to the file given as parameter.</summary>
        public AbstractCommand ExportBackupLogToFileCommand { get; }

        internal static IDesktopChannel Channel => AppModel.Instance.AppController.ChannelHandler;

        internal long LastRecordId => _lastRecordId;

        internal MessageType Level => LogLevel;

        private void Read(JobLogDetailBase detail)
        {
            JobName = detail?.JobName;
            StartTime = detail?.StartTime;
            EndTime = detail?.EndTime;
            JobStatus.Value = (detail?.JobStatus ?? global::PRINORA.Channel.Contract.DataContract.Enum.JobStatus.Unknown).ToApplicationModel();
        }

        internal JobLogRecord[] Remember(JobLogRecord[] records)
        {
            records = records ?? new JobLogRecord[0];
            if (records.Length > 0)
            {
                _lastRecordId = Math.Max(_lastRecordId, records.Max(x => x.Id));
            }

            return records;
        }

        private void Export(string path)
        {
            var count = Channel.RunF(service => service.GetCountRecordsOfJobLogDetail(BackupId, LogLevel));
            var records = Channel.RunF(service => service.LoadChunkJobLogDetail(BackupId, 0, count, LogLevel)) ?? new JobLogRecord[0];
            File.WriteAllLines(path, new[] { JobName + " " + StartTime }
                .Concat(records.Select(x => x.TimeStamp.ToString("G") + "\t" + x.MessageType + "\t" + x.MessageText)));
        }
    }

    /// <summary>Reads the lines a running job added since the last one read; they are shown when the last page is.</summary>
    public class LoadDeltaJobDetailLogCommand : AbstractCommand
    {
        private readonly JobLogDetailsBaseModel _log;

        public LoadDeltaJobDetailLogCommand(JobLogDetailsBaseModel log)
        {
            _log = log;
        }

        /// <summary>Set by the view while it shows the end of the last page: new lines go there.</summary>
        public bool ScrollToLastPage { get; set; } = true;

        protected override void OnExecute(object parameter)
        {
            var delta = JobLogDetailsBaseModel.Channel.RunF(service => service.LoadDeltaJobLogDetail(_log.BackupId, _log.LastRecordId, _log.Level));
            var records = _log.Remember(delta?.JobLogRecords);
            if (ScrollToLastPage || _log.PaginationItems.IsLastPage())
            {
                _log.PaginationItems.Append(records.Select(x => new JobLogDetailsItemModel(x)));
            }
        }
    }

    /// <summary>A line of a run's log.</summary>
    public class JobLogDetailsItemModel : ModelBase
    {
        public JobLogDetailsItemModel(JobLogRecord record)
        {
            Id = record.Id;
            TimeStamp = record.TimeStamp;
            MessageType = new EnumModel<MessageType>(record.MessageType);
            Message = record.MessageText;
        }

        public long Id { get; }

        public DateTime TimeStamp { get; }

        public EnumModel<MessageType> MessageType { get; }

        public string Message { get; }
    }

    /// <summary>A run of a job in its history.</summary>
    public class JobExecLogItemModel : ModelBase
    {
        public JobExecLogItemModel(int jobId, global::PRINORA.Channel.Contract.DataContract.JobExecInfo info)
        {
            JobId = jobId;
            ExecId = info.Id;
            StartTime = info.StartTime;
            JobStatus = info.JobStatus.ToApplicationModel();
            Size = info.Size;
            DeleteBackupCommand = CommandFactory.Create(_ => Channel.RunF(service => service.DeleteBackup(ExecId)));
        }

        /// <summary>Deletes the run's backup (and its log) in the service.</summary>
        public AbstractCommand DeleteBackupCommand { get; }

        private static IDesktopChannel Channel => AppModel.Instance.AppController.ChannelHandler;

        public int JobId { get; }

        /// <summary>The run's backup id.</summary>
        public long ExecId { get; }

        public DateTime StartTime { get; }

        public JobRunStatus JobStatus { get; }

        public long Size { get; }

        public override string ToString() => StartTime.ToString("g") + "  " + JobStatus;
    }
}
