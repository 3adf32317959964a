// Stand-in for the backup service (the Windows service behind IDesktopAppService): the job, destination, run and
// licence operations that the backup program's models (PRINORA.Context, for 001) call, on the jobs it keeps.
// It reaches no database server and no cloud: a run checks the job and records it; only folder destinations are
// made, tested and written. The licence is the Free one: no key can be activated here (no licence server).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Ads;
using PRINORA.Channel.Contract.DataContract.AppOptions;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Destination.Folder;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.License;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.OperationContract;
using BackupType = PRINORA.Channel.Contract.DataContract.BackupType;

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
                        JobStatus = job.Status
                    };
            });
        }

        /// <summary>The job's database server connection; none for a job that was never given one.</summary>
        public ResponseInfo<PRINORA.Channel.Contract.DataContract.Credentials.CredentialsShortInfo> GetJobCredentials(int jobId)
        {
            return Run(() => (_store.ReadJob(jobId) ?? throw new InvalidOperationException("There is no job " + jobId + ".")).Credentials);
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
                var state = !hasData ? JobStartManuallyResultState.DbListEmpty
                    : !hasDestination ? JobStartManuallyResultState.DestinationListEmpty
                    : JobStartManuallyResultState.RunningJob;
                if (state != JobStartManuallyResultState.RunningJob)
                {
                    Notify(client => client.NotifyJobStartedManually(applicationKey, jobId, 0, state));
                    return false;
                }

                var backupId = job.LastBackupId + 1;
                Update(jobId, saved => { saved.LastBackupId = backupId; saved.Status = JobStatus.Running; });
                Notify(client => client.NotifyJobStartedManually(applicationKey, jobId, backupId, state));
                Notify(client => client.UpdateJobStatus(jobId, JobStatus.Running, null));
                foreach (var destination in job.Destinations.OfType<JobDestinationFolderInfo>())
                {
                    var folder = Path.Combine(FolderOf(destination), destination.JobDestinationSettings?.Path ?? string.Empty);
                    Directory.CreateDirectory(folder);
                    File.WriteAllText(Path.Combine(folder, job.Meta?.Name + "_" + backupId + "_" + backupType + ".log"),
                        DateTime.Now.ToString("s") + " " + backupType + " backup of job " + jobId + " (" + job.Meta?.Name + ")" + Environment.NewLine);
                }

                Update(jobId, saved => saved.Status = JobStatus.Success);
                Notify(client => client.UpdateJobStatus(jobId, JobStatus.Success, null));
                return true;
            });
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
