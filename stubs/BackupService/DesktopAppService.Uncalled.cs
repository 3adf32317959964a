// Stand-in for the backup service (the Windows service behind IDesktopAppService): the operations it does not
// serve, for want of what they reach (cloud storages, database servers, backups to restore or download, an update
// or licence server). They refuse with NotSupportedException.
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Ads;
using PRINORA.Channel.Contract.DataContract.AppOptions;
using PRINORA.Channel.Contract.DataContract.AdvancedLog;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.DownAlert;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption;
using PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials;
using PRINORA.Channel.Contract.DataContract.JobLog;
using PRINORA.Channel.Contract.DataContract.License;
using PRINORA.Channel.Contract.DataContract.Maintenance;
using PRINORA.Channel.Contract.DataContract.Proxy;
using PRINORA.Channel.Contract.DataContract.Restore;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Credentials = PRINORA.Channel.Contract.DataContract.Credentials;
using BackupType = PRINORA.Channel.Contract.DataContract.BackupType;

namespace BackupService
{
    public partial class DesktopAppService
    {
        public ResponseInfo<string[]> GetSqlSerevers() => throw NotCalled();
        public ResponseInfo<bool> CheckEmailList(string[] emailList) => throw NotCalled();
        public ResponseInfo<SystemCredentialsInfo> LoadSystemCredentials(int jobId) => throw NotCalled();
        public ResponseInfo<BackupJobInfo> LoadLastJobInfo() => throw NotCalled();
        public ResponseInfo<ServiceCredentialsInfo> GetServiceCredentials() => throw NotCalled();
        public ResponseInfo<Credentials.CredentialsShortInfo[]> GetAllJobShortCredentials() => throw NotCalled();
        public ResponseInfo<TestResult> TestSystemCredentials(SystemCredentialsInfo systemCredentials) => throw NotCalled();
        public ResponseInfo<string> GetCommantLineExample(Credentials.CredentialsShortInfo jobCredentialsInfo) => throw NotCalled();
        public ResponseInfo<string> StartDownloadBackup(long backupObjectId, int processId) => throw NotCalled();
        public ResponseInfo<string> StartDatabaseRestore(RestoreDatabaseInfo info) => throw NotCalled();
        public ResponseInfo<string> StartFolderRestore(RestoreFolderInfo info) => throw NotCalled();
        public ResponseInfo<bool> CancelJob(long backupId) => throw NotCalled();
        public ResponseInfo<bool> CloseProcess(string processId) => throw NotCalled();
        public ResponseInfo<bool> CancelDownload(long backupObjectId) => throw NotCalled();
        public ResponseInfo<bool> CancelRestore(long backupObjectId) => throw NotCalled();
        public ResponseInfo<DbInfo[]> GetDatabases(long credentialsId, string[] properties, int pId) => throw NotCalled();
        public TestResultInfo SendTestEmail(EmailInfo emailInfo) => throw NotCalled();
        public ResponseInfo<BaseJobDestintionInfo[]> GetAllDestinations() => throw NotCalled();
        public ResponseInfo<string> GetAuthUrl(DestinationType destinationType, string endPoint) => throw NotCalled();
        public ResponseInfo<TokenInfo> ConfirmAuthorization(DestinationType destinationType, string code, string endPoint) => throw NotCalled();
        public ResponseInfo<Dictionary<long, double>> LoadRestoreState() => throw NotCalled();
        public ResponseInfo<Dictionary<long, double>> LoadDownloadState() => throw NotCalled();
        public ResponseInfo<bool> UpdateNow(bool killApps) => throw NotCalled();
        public ResponseInfo<bool> KillAllApps(bool restartApp) => throw NotCalled();
        public ResponseInfo<bool> TraceError(string message, string stackTrace) => throw NotCalled();
        public ResponseInfo<VersionInfo> GetAppVersion() => throw NotCalled();
        public ResponseInfo<ClientInfo> GetClient() => throw NotCalled();
        public ResponseInfo<string> GetUpdateString() => throw NotCalled();
        public ResponseInfo<bool> SendAdvancedLogToDeveloper() => throw NotCalled();
        public ResponseInfo<bool> ClearAdvancedLogFiles() => throw NotCalled();
        public ResponseInfo<string> GetWebLogUri(int jobId) => throw NotCalled();
        public ResponseInfo<bool> TestWebProxySettings(WebProxySettingsInfo webProxySettingsInfo, bool expect100Continue) => throw NotCalled();
        public ResponseInfo<bool> TestFtpProxySettings(FtpProxySettingsInfo ftpProxySettingsInfo, string hostAddress, int port, bool expect100Continue) => throw NotCalled();
        public ResponseInfo<bool> TestSFtpProxySettings(SftpProxySettingsInfo sftpProxySettingsInfo, string hostAddress, int port, bool expect100Continue) => throw NotCalled();
        public ResponseInfo<RestoreItemsSourceInfo> SearchOnDestination(int jobId, BackupType[] backupTypes = null) => throw NotCalled();
        public ResponseInfo<string> CorrectBackupName(string dbName) => throw NotCalled();
        public ResponseInfo<JobBackupSettings> GetDefaultBackupSettings() => throw NotCalled();
        public ResponseInfo<string> Encrypt(string value) => throw NotCalled();
        public ResponseInfo<bool> RaiseLazyUpdateJob(int jobId, int credentialsId, ServerType serverType) => throw NotCalled();
        public ResponseInfo<string> GetKeepedFilesFolder(int jobId) => throw NotCalled();

        private static NotSupportedException NotCalled([System.Runtime.CompilerServices.CallerMemberName] string operation = null)
        {
            return new NotSupportedException(operation + " is not served by this stand-in of the backup service.");
        }
    }
}
