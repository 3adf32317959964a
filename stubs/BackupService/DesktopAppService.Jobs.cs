// Stand-in for the backup service (the Windows service behind IDesktopAppService): the operations that the backup
// program's models (PRINORA.Context, for 001) call, on the jobs, connections and settings it keeps.
// It reaches no database server and no cloud: a run checks the job and records it with its log; only folder
// destinations are made, tested and written. The licence is the Free one: no key can be activated here (no licence server).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Ads;
using PRINORA.Channel.Contract.DataContract.AdvancedLog;
using PRINORA.Channel.Contract.DataContract.DownAlert;
using PRINORA.Channel.Contract.DataContract.Proxy;
using PRINORA.Channel.Contract.DataContract.AppOptions;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.Folder;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.JobLog;
using PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetail;
using PRINORA.Channel.Contract.DataContract.License;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.OperationContract;
using BackupType = PRINORA.Channel.Contract.DataContract.BackupType;
using Credentials = PRINORA.Channel.Contract.DataContract.Credentials;
using Tortevik.SqlServerMeta;

namespace BackupService
{
    public partial class DesktopAppService
    {
        public ResponseInfo<JobShortInfo[]> GetAllJobs()
        {
            return Run(() => _store.ReadJobs().Select(job => new JobShortInfo
            {
                JobId = job.JobId,
                JobName = job.Meta?.Name,
                JobType = job.Meta?.JobType ?? JobType.Backup,
                JobStatus = job.Status,
                NextStartTime = job.Schedule?.Enabled == true ? job.Schedule.StartAt : (DateTime?)null
            }).ToArray());
        }

        public ResponseInfo<BaseJobSettingsInfo> LoadJobSettings(int jobId)
        {
            return Run<BaseJobSettingsInfo>(() =>
            {
                var job = _store.ReadJob(jobId);
                if (job?.Meta?.JobType == JobType.Maintenance)
                {
                    return new PRINORA.Channel.Contract.DataContract.Maintenance.MaintenanceJobSettingsInfo
                    {
                        HasValue = true, JobId = job.JobId, JobName = job.Meta.Name, JobType = JobType.Maintenance,
                        MaintenanceJobInfo = job.Maintenance, ScheduleInfo = job.Schedule, JobStatus = job.Status
                    };
                }

                if (job?.Meta?.JobType == JobType.Restore)
                {
                    return new PRINORA.Channel.Contract.DataContract.Restore.RestoreJobSettingsInfo
                    {
                        HasValue = true, JobId = job.JobId, JobName = job.Meta.Name, JobType = JobType.Restore,
                        RestoreJobInfo = job.Restore, ScheduleInfo = job.Schedule
                    };
                }

                return job == null
                    ? new JobSettingInfo { HasValue = false, JobId = jobId }
                    : new JobSettingInfo
                    {
                        HasValue = true,
                        JobId = job.JobId,
                        JobName = job.Meta?.Name,
                        JobType = job.Meta?.JobType ?? JobType.Backup,
                        JobInfo = job.Job,
                        ScheduleInfo = job.Schedule,
                        Destinations = (job.Destinations ?? new BaseJobDestintionInfo[0]).Select(ToLink).ToArray(),
                        JobCommonSettings = job.CommonSettings,
                        SystemCredentialsInfo = job.SystemCredentials,
                        JobStatus = job.Status
                    };
            });
        }

        /// <summary>The job's database server connection; none for a job that was never given one.</summary>
        public ResponseInfo<PRINORA.Channel.Contract.DataContract.Credentials.CredentialsShortInfo> GetJobCredentials(int jobId)
        {
            return Run(() => (_store.ReadJob(jobId) ?? throw new InvalidOperationException("There is no job " + jobId + ".")).Credentials);
        }

        /// <summary>The connections kept, of the server kinds asked for.</summary>
        public ResponseInfo<Credentials.CredentialsShortInfo[]> GetAllJobCredentials(ServerType[] serverTypes)
        {
            return Run(() => ReadCredentials().Where(x => serverTypes == null || serverTypes.Length == 0 || serverTypes.Contains(x.ServerType)).ToArray());
        }

        /// <summary>Keeps a connection; a new one gets its id.</summary>
        public ResponseInfo<Credentials.CredentialsShortInfo> SaveCredentials(Credentials.CredentialsShortInfo jobCredentialsInfo)
        {
            return Run(() =>
            {
                var all = ReadCredentials().ToList();
                jobCredentialsInfo.Id ??= new Credentials.CredentialsId();
                jobCredentialsInfo.Id.LocalId ??= all.Select(x => x.Id?.LocalId ?? 0).DefaultIfEmpty(0).Max() + 1;
                all.RemoveAll(x => x.Id?.LocalId == jobCredentialsInfo.Id.LocalId);
                all.Add(jobCredentialsInfo);
                _store.Write(CredentialsFile, all.ToArray());
                return jobCredentialsInfo;
            });
        }

        public ResponseInfo<bool> DeleteCredentials(long id)
        {
            return Run(() =>
            {
                var all = ReadCredentials().ToList();
                var removed = all.RemoveAll(x => x.Id?.LocalId == id) > 0;
                _store.Write(CredentialsFile, all.ToArray());
                return removed;
            });
        }

        /// <summary>Makes a kept connection the job's.</summary>
        public ResponseInfo<bool> SaveJobCredentials(int jobId, long credentialsId)
        {
            return Run(() =>
            {
                var credentials = ReadCredentials().FirstOrDefault(x => x.Id?.LocalId == credentialsId)
                                  ?? throw new InvalidOperationException("There is no connection " + credentialsId + ".");
                return Update(jobId, job => job.Credentials = credentials) != null;
            });
        }

        /// <summary>
        /// A SQL Server connection is tested by logging on to it (with its SQL login); the other kinds need their
        /// own clients, which this stand-in lacks.
        /// </summary>
        public ResponseInfo<TestResult> TestJobCredentials(Credentials.CredentialsTestArgsInfo credentialsTestArgs)
        {
            return Run(() =>
            {
                var builder = new System.Data.SqlClient.SqlConnectionStringBuilder { ConnectTimeout = 10 };
                switch (credentialsTestArgs.Credentials)
                {
                    case LocalSqlCredentialsInfo local:
                        builder.DataSource = local.ServerName;
                        builder.UserID = local.UserName;
                        builder.Password = local.Password;
                        builder.IntegratedSecurity = local.IsIntegratedSecurity;
                        break;
                    case RemoteSqlCredentialsInfo remote:
                        builder.DataSource = remote.ServerName;
                        builder.UserID = remote.UserName;
                        builder.Password = remote.Password;
                        builder.IntegratedSecurity = remote.IsIntegratedSecurity;
                        break;
                    default:
                        return new TestResult { IsSuccess = false, ErrorMessage = credentialsTestArgs.Credentials?.ServerType + " servers can't be reached from this stand-in of the backup service." };
                }

                try
                {
                    using (var connection = new System.Data.SqlClient.SqlConnection(builder.ConnectionString))
                    {
                        connection.Open();
                    }

                    return new TestResult { IsSuccess = true };
                }
                catch (Exception e)
                {
                    return new TestResult { IsSuccess = false, ErrorMessage = e.Message };
                }
            });
        }

        private const string CredentialsFile = "Credentials.xml";

        private Credentials.CredentialsShortInfo[] ReadCredentials() => _store.Read<Credentials.CredentialsShortInfo[]>(CredentialsFile) ?? new Credentials.CredentialsShortInfo[0];

        /// <summary>The Windows account a job runs under (kept, not checked: there is no Windows logon here).</summary>
        public ResponseInfo<int> SaveJobSystemCredentials(int jobId, PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials.SystemCredentialsInfo value)
        {
            return Run(() => Update(jobId, job => job.SystemCredentials = value).JobId);
        }

        /// <summary>The options a new job gets for a kind of server: the contract's own defaults of that kind.</summary>
        public ResponseInfo<PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.BaseBackupOptionsInfo> GetDefaultBackupOptions(ServerType serverType)
        {
            return Run<PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.BaseBackupOptionsInfo>(() =>
            {
                switch (serverType)
                {
                    case ServerType.MySqlServer:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql.MySqlBackupOptionsInfo();
                    case ServerType.PhpMyAdminServer:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin.PhpMyAdminBackupOptionsInfo();
                    case ServerType.PostgreSql:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql.PostgreSqlBackupOptionsInfo();
                    case ServerType.RemoteSqlServer:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.RemoteSqlBackupOptionsInfo();
                    case ServerType.AzureSqlServer:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.AzureSqlBackupOptionsInfo();
                    case ServerType.AmazonRdsSqlServer:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.AmazonRdsSqlBackupOptionsInfo();
                    case ServerType.LocalSqlServer:
                        return new PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.LocalSqlBackupOptionsInfo();
                    default:
                        return null;
                }
            });
        }

        /// <summary>Names a job; a null id makes a new job.</summary>
        public ResponseInfo<int> SaveJobMetaInfo(int? jobId, JobMetaInfo jobMetaInfo)
        {
            return Run(() =>
            {
                if (jobId == null)
                {
                    return _store.SaveJob(new SavedJob { Meta = jobMetaInfo, Destinations = new BaseJobDestintionInfo[0] });
                }

                return Update(jobId.Value, job => job.Meta = jobMetaInfo).JobId;
            });
        }

        public ResponseInfo<int> SaveBackupJobInfo(int? jobId, BackupJobInfo jobInfo)
        {
            return Run(() => Update(jobId ?? throw new ArgumentNullException(nameof(jobId)), job => job.Job = jobInfo).JobId);
        }

        public ResponseInfo<int> SaveMaintenanceJobInfo(int? jobId, PRINORA.Channel.Contract.DataContract.Maintenance.MaintenanceJobInfo maintenanceJobInfo)
        {
            return Run(() => Update(jobId ?? throw new ArgumentNullException(nameof(jobId)), job => job.Maintenance = maintenanceJobInfo).JobId);
        }

        public ResponseInfo<int> SaveRestoreJobInfo(int? jobId, PRINORA.Channel.Contract.DataContract.Restore.RestoreJobInfo info)
        {
            return Run(() => Update(jobId ?? throw new ArgumentNullException(nameof(jobId)), job => job.Restore = info).JobId);
        }

        public ResponseInfo<bool> SaveScheduleInfo(int jobId, ScheduleInfo scheduleInfo)
        {
            return Run(() => Update(jobId, job => job.Schedule = scheduleInfo) != null);
        }

        /// <summary>Nothing runs on a schedule here, so there is nothing to plan again; the job must exist.</summary>
        public ResponseInfo<bool> RescheduleJob(int jobId) => Run(() => Update(jobId, job => { }) != null);

        public ResponseInfo<bool> DeleteJob(int jobId) => Run(() => _store.DeleteJob(jobId));

        /// <summary>A new folder destination, empty; the other kinds need their cloud or server, which is not here.</summary>
        public ResponseInfo<BaseJobDestintionInfo> LoadDefaultDestinationSettings(int jobId, DestinationType destinationType, string tag)
        {
            return Run<BaseJobDestintionInfo>(() =>
            {
                RequireFolder(destinationType);
                return new JobDestinationFolderInfo
                {
                    JobId = jobId,
                    FolderAccessInfo = new FolderAccessInfo(),
                    FolderDestinationSettingsInfo = new FolderDestinationSettingsInfo { Path = string.Empty },
                    JobDestinationSettings = new JobDestinationSettings { KeepInfo = new KeepInfo() },
                    IsDefaultAdvancedSetting = true
                };
            });
        }

        public ResponseInfo<BaseJobDestintionInfo> LoadDestinationSettings(int jobId, int destinationId, DestinationType destinationType, string tag)
        {
            return Run(() => (_store.ReadJob(jobId) ?? throw new InvalidOperationException("There is no job " + jobId + "."))
                .Destinations.FirstOrDefault(x => x.DestinationId == destinationId)
                ?? throw new InvalidOperationException("The job " + jobId + " has no destination " + destinationId + "."));
        }

        /// <summary>Adds the destination to its job, or puts it in place of the one with its id.</summary>
        public ResponseInfo<JobLinkDestinationShortInfo> SaveDestinationSettings(DestinationType destinationType, BaseJobDestintionInfo jobDestintionInfo)
        {
            return Run(() =>
            {
                RequireFolder(destinationType);
                var jobId = jobDestintionInfo.JobId ?? throw new ArgumentException("The destination names no job.");
                Update(jobId, job =>
                {
                    var destinations = (job.Destinations ?? new BaseJobDestintionInfo[0]).ToList();
                    if (jobDestintionInfo.DestinationId == null)
                    {
                        jobDestintionInfo.DestinationId = destinations.Select(x => x.DestinationId ?? 0).DefaultIfEmpty(0).Max() + 1;
                    }

                    destinations.RemoveAll(x => x.DestinationId == jobDestintionInfo.DestinationId);
                    destinations.Add(jobDestintionInfo);
                    job.Destinations = destinations.OrderBy(x => x.Ord).ToArray();
                });
                return ToLink(jobDestintionInfo);
            });
        }

        public ResponseInfo<bool> DeleteJobDestination(int jobId, int destinationId)
        {
            return Run(() => Update(jobId, job => job.Destinations = job.Destinations.Where(x => x.DestinationId != destinationId).ToArray()) != null);
        }

        /// <summary>A folder destination works when a file can be written into it (the folder is made if missing) and removed.</summary>
        public ResponseInfo<TestResultInfo> TestDestination(DestinationType destinationType, BaseJobDestintionInfo jobDestintionInfo, Dictionary<string, string> parameters)
        {
            return Run(() =>
            {
                RequireFolder(destinationType);
                try
                {
                    var folder = FolderOf((JobDestinationFolderInfo)jobDestintionInfo);
                    Directory.CreateDirectory(folder);
                    var probe = Path.Combine(folder, "test-" + Guid.NewGuid().ToString("N") + ".tmp");
                    File.WriteAllText(probe, "test");
                    File.Delete(probe);
                    return new TestResultInfo { IsSuccess = true, Message = folder };
                }
                catch (Exception e)
                {
                    return new TestResultInfo { IsSuccess = false, Message = e.Message };
                }
            });
        }

        /// <summary>
        /// Runs a job now: refused without the installation's application key; a job with nothing to back up or
        /// nowhere to put it does not start (the caller is told why). Else the run is recorded and, with no
        /// database server here, each folder destination gets the run's record.
        /// </summary>
        public ResponseInfo<bool> RunJob(int jobId, BackupType backupType, string applicationKey)
        {
            return Run(() =>
            {
                if (applicationKey != _store.GetApplicationKey())
                {
                    throw new UnauthorizedAccessException("The application key is not this installation's.");
                }

                var job = _store.ReadJob(jobId) ?? throw new InvalidOperationException("There is no job " + jobId + ".");
                var hasData = job.Job?.DataBackupInfo?.AllNonSystemDatabases == true || job.Job?.DataBackupInfo?.DataBases?.Length > 0
                              || job.Job?.FolderBackupInfo?.IncludeMask?.Length > 0;
                var hasDestination = job.Destinations?.Length > 0;
                var state = !hasData && !hasDestination ? JobStartManuallyResultState.EmptyListBothContaining
                    : !hasData ? JobStartManuallyResultState.DbListEmpty
                    : !hasDestination ? JobStartManuallyResultState.DestinationListEmpty
                    : JobStartManuallyResultState.RunningJob;
                if (state != JobStartManuallyResultState.RunningJob)
                {
                    Notify(client => client.NotifyJobStartedManually(applicationKey, jobId, 0, state));
                    return false;
                }

                var backupId = _store.ReadJobs().SelectMany(x => x.Runs ?? new SavedRun[0]).Select(x => x.BackupId).DefaultIfEmpty(0).Max() + 1;
                var objects = (job.Job?.DataBackupInfo?.DataBases ?? new PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup.DbInfo[0]).Select(x => x.Name)
                    .Concat(job.Job?.FolderBackupInfo?.FolderInfos?.Select(x => x.Path) ?? new string[0]).ToArray();
                var run = new SavedRun { BackupId = backupId, BackupType = backupType, StartTime = DateTime.Now, Status = JobStatus.Running, Objects = objects, Log = new JobLogRecord[0] };
                Update(jobId, saved => { saved.LastBackupId = backupId; saved.Status = JobStatus.Running; saved.Runs = (saved.Runs ?? new SavedRun[0]).Concat(new[] { run }).ToArray(); });
                Notify(client => client.NotifyJobStartedManually(applicationKey, jobId, backupId, state));
                Notify(client => client.UpdateJobStatus(jobId, JobStatus.Running, null));
                AddLog(jobId, backupId, MessageType.Info, backupType + " backup of " + string.Join(", ", objects) + " started.");
                AddLog(jobId, backupId, MessageType.Warning, "No database server is reached from this stand-in: only the run's record is written.");
                foreach (var destination in job.Destinations.OfType<JobDestinationFolderInfo>())
                {
                    var folder = Path.Combine(FolderOf(destination), destination.JobDestinationSettings?.Path ?? string.Empty);
                    Directory.CreateDirectory(folder);
                    var file = Path.Combine(folder, job.Meta?.Name + "_" + backupId + "_" + backupType + ".log");
                    File.WriteAllText(file, DateTime.Now.ToString("s") + " " + backupType + " backup of job " + jobId + " (" + job.Meta?.Name + ")" + Environment.NewLine);
                    AddLog(jobId, backupId, MessageType.Info, "Written to " + file + ".");
                }

                Update(jobId, saved =>
                {
                    saved.Status = JobStatus.Success;
                    var done = saved.Runs.Single(x => x.BackupId == backupId);
                    done.Status = JobStatus.Success;
                    done.EndTime = DateTime.Now;
                });
                Notify(client => client.UpdateJobStatus(jobId, JobStatus.Success, null));
                return true;
            });
        }

        public ResponseInfo<JobExecInfo[]> LoadJobExecHistory(long offset, int limit, int jobId)
        {
            return Run(() => (_store.ReadJob(jobId)?.Runs ?? new SavedRun[0]).OrderByDescending(x => x.BackupId).Skip((int)offset).Take(limit)
                .Select(x => new JobExecInfo { Id = x.BackupId, BackupType = x.BackupType, StartTime = x.StartTime, JobStatus = x.Status, ObjectSuccess = x.Objects?.Length ?? 0 })
                .ToArray());
        }

        public ResponseInfo<int> GetCountJobExecHistory(long jobId) => Run(() => _store.ReadJob((int)jobId)?.Runs?.Length ?? 0);

        public ResponseInfo<JobLogDetailBase> LoadJobLogDetail(long backupId, MessageType messageType)
        {
            return Run<JobLogDetailBase>(() =>
            {
                var (job, run) = FindRun(backupId);
                return new BackupLogDetailsInfo { JobId = job.JobId, JobName = job.Meta?.Name, JobStatus = run.Status, StartTime = run.StartTime, EndTime = run.EndTime };
            });
        }

        /// <summary>The run's log lines of the level given and above, from an offset.</summary>
        public ResponseInfo<JobLogRecord[]> LoadChunkJobLogDetail(long backupId, long offset, int limit, MessageType messageType)
        {
            return Run(() => LogOf(backupId, messageType).Skip((int)offset).Take(limit).ToArray());
        }

        public ResponseInfo<int> GetCountRecordsOfJobLogDetail(long backupId, MessageType messageType) => Run(() => LogOf(backupId, messageType).Count());

        public ResponseInfo<JobLogDetailDelta> LoadDeltaJobLogDetail(long backupId, long backupLogId, MessageType messageType)
        {
            return Run(() => new JobLogDetailDelta { JobLogRecords = LogOf(backupId, messageType).Where(x => x.Id > backupLogId).ToArray() });
        }

        /// <summary>What the run backed up (its databases and folders).</summary>
        public ResponseInfo<JobBackupObjectsInfo> LoadJobObjects(long backupId)
        {
            return Run(() =>
            {
                var (job, run) = FindRun(backupId);
                return new JobBackupObjectsInfo
                {
                    BackupId = backupId,
                    ServerType = job.Credentials?.ServerType ?? ServerType.Undefined,
                    CredentialName = job.Credentials?.Name,
                    JobBackupResults = (run.Objects ?? new string[0]).Select(x => new JobBackupResultInfo { ObjectName = x, FullObjectName = x }).ToArray()
                };
            });
        }

        /// <summary>Forgets a run (its record and log).</summary>
        public ResponseInfo<bool> DeleteBackup(long backupId)
        {
            return Run(() =>
            {
                var (job, _) = FindRun(backupId);
                return Update(job.JobId, saved => saved.Runs = saved.Runs.Where(x => x.BackupId != backupId).ToArray()) != null;
            });
        }

        private (SavedJob Job, SavedRun Run) FindRun(long backupId)
        {
            foreach (var job in _store.ReadJobs())
            {
                var run = job.Runs?.FirstOrDefault(x => x.BackupId == backupId);
                if (run != null)
                {
                    return (job, run);
                }
            }

            throw new InvalidOperationException("There is no backup " + backupId + ".");
        }

        private IEnumerable<JobLogRecord> LogOf(long backupId, MessageType messageType) => (FindRun(backupId).Run.Log ?? new JobLogRecord[0]).Where(x => x.MessageType >= messageType);

        /// <summary>Adds a line to a run's log and tells the subscribers.</summary>
        private void AddLog(int jobId, long backupId, MessageType type, string text)
        {
            Update(jobId, job =>
            {
                var run = job.Runs.Single(x => x.BackupId == backupId);
                var id = (run.Log ?? new JobLogRecord[0]).Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
                run.Log = (run.Log ?? new JobLogRecord[0]).Concat(new[] { new JobLogRecord { Id = id, TimeStamp = DateTime.Now, MessageType = type, MessageText = text } }).ToArray();
            });
            Notify(client => client.UpdateJobLogDetail(jobId, backupId));
        }

        /// <summary>The Free licence of this installation: no licence server is reachable, so no key is ever activated.</summary>
        public ResponseInfo<LicenseInfo> GetLicense(bool synkByServer) => Run(FreeLicense);

        public ResponseInfo<LicenseInfo> ActivateLicenseKey(string activationKey)
        {
            return new ResponseInfo<LicenseInfo>().SetError("The key can't be activated: the licence server can't be reached.");
        }

        public ResponseInfo<LicenseInfo> RemoveLicense() => Run(FreeLicense);

        private LicenseInfo FreeLicense()
        {
            return new LicenseInfo
            {
                LicenseType = LicenseType.Free,
                ApplicationKey = _store.GetApplicationKey(),
                ComputerName = ReadAppInfo().ComputerName,
                LicenseEndpoint = new LicenseEndpointInfo()
            };
        }

        public ResponseInfo<JobCommonSettingsInfo> GetJobCommonInfo() => Run(() => _store.Read<JobCommonSettingsInfo>("JobCommonSettings.xml") ?? new JobCommonSettingsInfo { TempFolder = Path.GetTempPath() });

        public ResponseInfo<bool> SaveJobCommonInfo(JobCommonSettingsInfo jobCommonInfo) => Run(() => _store.Write("JobCommonSettings.xml", jobCommonInfo));

        public ResponseInfo<AppOptionsInfo> GetAppOptions() => Run(() => _store.Read<AppOptionsInfo>("AppOptions.xml") ?? new AppOptionsInfo());

        public ResponseInfo<AppOptionsInfo> SetAppOptions(AppOptionsInfo value) => Run(() => _store.Write("AppOptions.xml", value) ? value : null);

        /// <summary>The name this computer goes by for the licence: the system's, unless one was given.</summary>
        public ResponseInfo<AppInfo> GetAppInfo() => Run(ReadAppInfo);

        public ResponseInfo<AppInfo> UpdateAppInfo(AppInfo appInfo)
        {
            return Run(() =>
            {
                _store.Write("AppInfo.xml", string.IsNullOrWhiteSpace(appInfo.ComputerName) || appInfo.IsSystemName
                    ? new AppInfo { ComputerName = Environment.MachineName, IsSystemName = true }
                    : appInfo);
                return ReadAppInfo();
            });
        }

        private AppInfo ReadAppInfo() => _store.Read<AppInfo>("AppInfo.xml") ?? new AppInfo { ComputerName = Environment.MachineName, IsSystemName = true };

        public ResponseInfo<ProxySettingsInfo> LoadProxySettingsInfo() => Run(() => _store.Read<ProxySettingsInfo>("ProxySettings.xml") ?? new ProxySettingsInfo());

        public ResponseInfo<bool> SaveProxySettings(ProxySettingsInfo proxySettingsInfo) => Run(() => _store.Write("ProxySettings.xml", proxySettingsInfo));

        /// <summary>The detailed log's settings; its file is in the settings folder.</summary>
        public ResponseInfo<AdvancedLogInfo> LoadAdvancedLogInfo()
        {
            return Run(() => _store.Read<AdvancedLogInfo>("AdvancedLog.xml") ?? new AdvancedLogInfo { PathOfLog = Path.Combine(_store.SettingsPath, "Logs", "advanced.log") });
        }

        public ResponseInfo<AdvancedLogInfo> SaveAdvancedLogInfo(AdvancedLogInfo advancedLogInfo)
        {
            return Run(() =>
            {
                advancedLogInfo.PathOfLog = LoadAdvancedLogInfo().Value.PathOfLog;
                _store.Write("AdvancedLog.xml", advancedLogInfo);
                return advancedLogInfo;
            });
        }

        public ResponseInfo<DownAlertInfo> LoadDownAlertInfo() => Run(() => _store.Read<DownAlertInfo>("DownAlert.xml") ?? new DownAlertInfo());

        public ResponseInfo<bool> SaveDownAlertInfo(DownAlertInfo alertInfo) => Run(() => _store.Write("DownAlert.xml", alertInfo));

        /// <summary>No update server here: no newer version is known.</summary>
        public ResponseInfo<UpdateInfo> CheckUpdate() => Run(() => new UpdateInfo { Message = "No update server can be reached: no newer version is known." });

        /// <summary>No ads server here: there is no ad to show.</summary>
        public ResponseInfo<AdsInfo> GetAds(bool force) => Run(() => new AdsInfo { IsVisible = false });

        private static JobLinkDestinationShortInfo ToLink(BaseJobDestintionInfo info)
        {
            return new JobLinkDestinationShortInfo
            {
                Ord = info.Ord,
                Destination = new DestinationShortInfo
                {
                    Id = info.DestinationId ?? 0,
                    Name = info.ConfigurationName,
                    DestinationType = info is JobDestinationFolderInfo ? DestinationType.Folder : DestinationType.Unknown,
                    ElementInfo = info.ElementInfo
                },
                JobDestination = new JobDestinationShortInfo
                {
                    Path = info.JobDestinationSettings?.Path,
                    IsEmergency = info.JobDestinationSettings?.JobDestinationType == JobDestinationType.Emergency
                }
            };
        }

        private static string FolderOf(JobDestinationFolderInfo info)
        {
            var path = info.FolderDestinationSettingsInfo?.Path;
            if (string.IsNullOrWhiteSpace(path))
            {
                throw new ArgumentException("The folder of the destination is not set.");
            }

            return path;
        }

        private static void RequireFolder(DestinationType destinationType)
        {
            if (destinationType != DestinationType.Folder)
            {
                throw new NotSupportedException(destinationType + " destinations can't be reached from this stand-in of the backup service.");
            }
        }

        private SavedJob Update(int jobId, Action<SavedJob> change)
        {
            var job = _store.ReadJob(jobId) ?? throw new InvalidOperationException("There is no job " + jobId + ".");
            change(job);
            _store.WriteJob(job);
            return job;
        }

        private void Notify(Action<ICallbackDesktopAppService> callback)
        {
            foreach (var subscriber in _subscribers)
            {
                try
                {
                    callback(subscriber.Value);
                }
                catch (Exception)
                {
                    _subscribers.TryRemove(subscriber.Key, out _);
                }
            }
        }

        private static ResponseInfo<T> Run<T>(Func<T> operation)
        {
            try
            {
                return new ResponseInfo<T>(operation());
            }
            catch (Exception e)
            {
                return new ResponseInfo<T>().SetError(e);
            }
        }
    }
}
