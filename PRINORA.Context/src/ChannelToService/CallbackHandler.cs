using System;
using System.ServiceModel;
using Net.Tortevik.PRINORA.Context.Model;
using NLog;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.ConnectionResponse;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.License;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.OperationContract;

namespace Net.Tortevik.PRINORA.Context.ChannelToService
{
    /// <summary>
    /// The desktop end of the service's callbacks: job runs and statuses go to the job list, the licence to the
    /// licence state, a stopping service refreshes the monitor; the download, restore and log notifications,
    /// whose models are not in this layer yet, are only logged.
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class CallbackHandler : ICallbackDesktopAppService
    {
        private readonly string _identificator = Guid.NewGuid().ToString();

        public string GetIdentificator() => _identificator;

        public void StopService()
        {
            Log.Debug(nameof(StopService));
            AppModel.Instance.ServiceMonitor.RefreshStatus();
        }

        public void Ping()
        {
        }

        public bool ExistOpenedClient() => true;

        public int Kill(bool runUpdateRestartScript)
        {
            Log.Debug("{0}. RunUpdateRestartScript: {1}", nameof(Kill), runUpdateRestartScript);
            return 0;
        }

        public void OperationConfigurationFinished(InoutConfigurationInfo configurationInfo)
        {
            Log.Debug("{0}. {1}: {2}", nameof(OperationConfigurationFinished), configurationInfo?.OperationType, configurationInfo?.IsSuccess);
            if (configurationInfo != null)
            {
                AppModel.Instance.Inout.Finished(configurationInfo);
            }
        }

        public void UpdateJobSchedulePoint(int jobId, NextExecutionPoint[] schedulePoints) => Log.Debug(nameof(UpdateJobSchedulePoint));
        public void UpdateJobStatus(int jobId, JobStatus status, string message = null) => AppModel.Instance.AppController.JobsController.OnJobStatus(jobId, status);
        public void UpdateJobLogDetail(int jobId, long bakupId) => AppModel.Instance.AppController.JobsController.OnBackupUpdated(jobId, bakupId);
        public void StartFileDownload(long backupObjectId, string fileName, double percentOfDownload) => Log.Debug(nameof(StartFileDownload));
        public void CloseDownloadSession(long backupObjectId, DownloadEndInfo downloadEndInfo) => Log.Debug(nameof(CloseDownloadSession));
        public void ProgressDownload(long backupObjectId, double percentOfDownload, bool isRestoreProcess) => Log.Debug(nameof(ProgressDownload));
        public void DecompressStart(long backupObjectId) => Log.Debug(nameof(DecompressStart));
        public void DecompressEnd(long backupObjectId) => Log.Debug(nameof(DecompressEnd));
        public void ProgressRestore(long backupObjectId, double percentOfBackup) => Log.Debug(nameof(ProgressRestore));
        public void StartRestore(long backupObjectId) => AppModel.Instance.AppController.JobsController.OnRestoreChanged(backupObjectId, Model.Progress.ProgressStatus.RUNNING, null);
        public void EndRestore(string processId, long backupObjectId, ActionResult actionResult, string errorMessage) =>
            AppModel.Instance.AppController.JobsController.OnRestoreChanged(backupObjectId,
                actionResult == ActionResult.Success ? Model.Progress.ProgressStatus.SUCCESS : Model.Progress.ProgressStatus.FAILED, errorMessage);
        public void NotifyJobStartedManually(string key, int jobId, long backupId, JobStartManuallyResultState state) => AppModel.Instance.AppController.JobsController.OnJobStartedManually(jobId, backupId, state);
        public void NewJob(int jobId) => Log.Debug(nameof(NewJob));
        public void CanUpdate() => Log.Debug(nameof(CanUpdate));
        public void ActiveLog(string pathOfConfiguration) => Log.Debug(nameof(ActiveLog));
        public void DeactiveLog(string pathOfConfiguration) => Log.Debug(nameof(DeactiveLog));
        public void UpdateLicense(LicenseInfo licenseInfo) => AppModel.Instance.LicenseState.Apply(licenseInfo);
        public void UpdateEmailValidationInfo(ValidationEmailResultInfo[] emailResultInfos) => Log.Debug(nameof(UpdateEmailValidationInfo));
        public void ErrorChangeDownAlertState(string errorMessage, bool isActiveDownAlert, string emailList) => AppModel.Instance.RaiseUserMessage(errorMessage, System.Windows.MessageBoxImage.Warning);
        public void OnLazyUpdateJob(ConnectionResponseInfo connectionResponseInfo) => Log.Debug(nameof(OnLazyUpdateJob));

        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
