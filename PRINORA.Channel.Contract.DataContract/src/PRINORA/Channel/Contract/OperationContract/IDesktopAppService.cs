/*
 * Declares the WCF service contract a desktop client uses to work with a backup service: listing
 * SQL servers and jobs, saving job parts, running and cancelling jobs, reading logs, and setting
 * up destinations, credentials, licenses, proxies and options. Almost every operation wraps its
 * result in ResponseInfo<T>; Subscribe, Unsubscribe and SendTestEmail return plain values instead.
 * The contract names a callback contract, so the service can call ICallbackDesktopAppService
 * methods on the client over the same duplex channel. Paged reads come in pairs: a count operation
 * plus an offset/limit fetch. Downloads and restores are started by one call, and the obsolete
 * cancel operations point callers to CloseProcess instead.
 */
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

namespace PRINORA.Channel.Contract.OperationContract
{
    /// <summary>
    /// Setting CallbackContract makes this a duplex contract. It needs a binding that supports
    /// duplex, and the service reaches the client by calling ICallbackDesktopAppService through the
    /// caller's channel.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(ICallbackDesktopAppService))]
    public interface IDesktopAppService
    {
        #region General

        /// <summary>
        /// Every member carries OperationContract, and WCF uses the method name as the operation
        /// name by default. Renaming a method, or adding a same-named overload without a distinct
        /// Name, changes or breaks the wire contract that client and service must share.
        /// </summary>
        [OperationContract]
        ResponseInfo<string[]> GetSqlSerevers();

        [OperationContract]
        ResponseInfo<JobShortInfo[]> GetAllJobs();

        /// <summary>
        /// Takes the whole list in one call and answers with a single bool, not a result per
        /// address.
        /// </summary>
        [OperationContract]
        ResponseInfo<bool> CheckEmailList(string[] emailList);

        #endregion General

        #region (Update) Job Settings

        #region Common

        [OperationContract]
        ResponseInfo<JobCommonSettingsInfo> GetJobCommonInfo();

        [OperationContract]
        ResponseInfo<bool> SaveJobCommonInfo(JobCommonSettingsInfo jobCommonInfo);

        #endregion Common

        #region Template

        /// <summary>
        /// Returns the base type BaseJobSettingsInfo, so any derived types sent over this operation
        /// must be known to the serializer for the client to receive them.
        /// </summary>
        [OperationContract]
        ResponseInfo<BaseJobSettingsInfo> LoadJobSettings(int jobId);

        #endregion Template

        #region Credentials

        [OperationContract]
        ResponseInfo<SystemCredentialsInfo> LoadSystemCredentials(int jobId);

        #endregion Credentials

        #region JobInfo

        [OperationContract]
        ResponseInfo<BackupJobInfo> LoadLastJobInfo();

        #endregion JobInfo

        #region Save

        /// <summary>
        /// jobId is nullable here and in SaveBackupJobInfo, SaveRestoreJobInfo and
        /// SaveMaintenanceJobInfo, so a caller may pass no id. Each of these returns an int in its
        /// ResponseInfo.
        /// </summary>
        [OperationContract]
        ResponseInfo<int> SaveJobMetaInfo(int? jobId, JobMetaInfo jobMetaInfo);

        /// <summary>
        /// Unlike SaveJobMetaInfo, jobId is not nullable here, so an id must always be supplied.
        /// </summary>
        [OperationContract]
        ResponseInfo<int> SaveJobSystemCredentials(int jobId, SystemCredentialsInfo value);

        [OperationContract]
        ResponseInfo<int> SaveBackupJobInfo(int? jobId, BackupJobInfo jobInfo);

        [OperationContract]
        ResponseInfo<bool> DeleteJob(int jobId);

        #endregion Save

        #endregion (Update) Job Settings

        #region JobSchedule

        [OperationContract]
        ResponseInfo<bool> SaveScheduleInfo(int jobId, ScheduleInfo scheduleInfo);

        #endregion JobSchedule

        #region JobExecHistory

        /// <summary>
        /// Pages through history with offset and limit, while GetCountJobExecHistory gives the
        /// total needed to work out the pages. For example, 45 records with limit 20 are read at
        /// offsets 0, 20 and 40.
        /// </summary>
        [OperationContract]
        ResponseInfo<JobExecInfo[]> LoadJobExecHistory(long offset, int limit, int jobId);

        [OperationContract]
        ResponseInfo<int> GetCountJobExecHistory(long jobId);

        #endregion JobExecHistory

        #region Credentials

        [OperationContract]
        ResponseInfo<ServiceCredentialsInfo> GetServiceCredentials();

        [OperationContract]
        ResponseInfo<Credentials.CredentialsShortInfo[]> GetAllJobShortCredentials();

        /// <summary>
        /// Filters by an array of ServerType values, whereas GetAllJobShortCredentials takes no
        /// filter at all.
        /// </summary>
        [OperationContract]
        ResponseInfo<Credentials.CredentialsShortInfo[]> GetAllJobCredentials(ServerType[] serverTypes);

        [OperationContract]
        ResponseInfo<Credentials.CredentialsShortInfo> GetJobCredentials(int jobId);

        /// <summary>
        /// Returns a CredentialsShortInfo, the same type it takes, rather than a bool or an id.
        /// </summary>
        [OperationContract]
        ResponseInfo<Credentials.CredentialsShortInfo> SaveCredentials(Credentials.CredentialsShortInfo jobCredentialsInfo);

        /// <summary>
        /// Takes the id as a long, the same type SaveJobCredentials and GetDatabases use for their
        /// credentialsId.
        /// </summary>
        [OperationContract]
        ResponseInfo<bool> DeleteCredentials(long id);

        [OperationContract]
        ResponseInfo<TestResult> TestSystemCredentials(SystemCredentialsInfo systemCredentials);

        [OperationContract]
        ResponseInfo<TestResult> TestJobCredentials(Credentials.CredentialsTestArgsInfo credentialsTestArgs);

        [OperationContract]
        ResponseInfo<string> GetCommantLineExample(Credentials.CredentialsShortInfo jobCredentialsInfo);

        #endregion Credentials

        #region JobLog Detail

        /// <summary>
        /// MessageType is passed here and to the chunk, count and delta operations, so when paging
        /// one view a caller should give all of them the same value.
        /// </summary>
        [OperationContract]
        ResponseInfo<JobLogDetailBase> LoadJobLogDetail(long backupId, MessageType messageType);

        /// <summary>
        /// As with job history, chunks are read by offset and limit. GetCountRecordsOfJobLogDetail
        /// gives the total for the same backupId and MessageType.
        /// </summary>
        [OperationContract]
        ResponseInfo<JobLogRecord[]> LoadChunkJobLogDetail(long backupId, long offset, int limit, MessageType messageType);

        [OperationContract]
        ResponseInfo<int> GetCountRecordsOfJobLogDetail(long backupId, MessageType messageType);

        /// <summary>
        /// Takes a backupLogId as well as the backupId, and returns a JobLogDetailDelta instead of
        /// a full record list.
        /// </summary>
        [OperationContract]
        ResponseInfo<JobLogDetailDelta> LoadDeltaJobLogDetail(long backupId, long backupLogId, MessageType messageType);

        #endregion JobLog Detail

        #region Backup Page

        [OperationContract]
        ResponseInfo<JobBackupObjectsInfo> LoadJobObjects(long backupId);

        /// <summary>
        /// Starts the download rather than returning its data: the call gives back a string. As the
        /// obsolete CancelDownload says, ending the work goes through CloseProcess.
        /// </summary>
        [OperationContract]
        ResponseInfo<string> StartDownloadBackup(long backupObjectId, int processId);

        #endregion Backup Page

        #region Operations

        /// <summary>
        /// Like StartFolderRestore, it returns a string rather than a success flag. CancelRestore
        /// is obsolete in favour of CloseProcess.
        /// </summary>
        [OperationContract]
        ResponseInfo<string> StartDatabaseRestore(RestoreDatabaseInfo info);

        [OperationContract]
        ResponseInfo<string> StartFolderRestore(RestoreFolderInfo info);

        [OperationContract]
        ResponseInfo<bool> RunJob(int jobId, BackupType backupType, string applicationKey);

        [OperationContract]
        ResponseInfo<bool> CancelJob(long backupId);

        /// <summary>
        /// Takes no arguments and returns a bool, so a caller can exercise the channel without
        /// touching job data.
        /// </summary>
        [OperationContract]
        ResponseInfo<bool> Ping();

        [OperationContract]
        ResponseInfo<bool> ClearAllOid();

        #endregion Operations

        #region CallbackOperations

        /// <summary>
        /// Returns a string, and Unsubscribe takes a string id, so a client keeps the value from
        /// Subscribe to end the subscription later.
        /// </summary>
        [OperationContract]
        string Subscribe();

        /// <summary>
        /// Although it returns void, it is not marked IsOneWay. It is therefore still
        /// request-reply, and the caller blocks until the service answers or faults.
        /// </summary>
        [OperationContract]
        void Unsubscribe(string id);

        [OperationContract]
        ResponseInfo<bool> CloseProcess(string processId);

        /// <summary>
        /// Obsolete with error set to true makes any C# call a compile error. The OperationContract
        /// still keeps the operation in the service contract, as it does for CancelRestore.
        /// </summary>
        [Obsolete("Use CloseProcess", true)]
        [OperationContract]
        ResponseInfo<bool> CancelDownload(long backupObjectId);

        [Obsolete("Use CloseProcess", true)]
        [OperationContract]
        ResponseInfo<bool> CancelRestore(long backupObjectId);

        [OperationContract]
        ResponseInfo<bool> SaveJobCredentials(int jobId, long credentialsId);

        [OperationContract]
        ResponseInfo<DbInfo[]> GetDatabases(long credentialsId, string[] properties, int pId);

        #endregion CallbackOperations

        #region Email

        /// <summary>
        /// Returns TestResultInfo directly instead of wrapping it in ResponseInfo&lt;T&gt;.
        /// </summary>
        [OperationContract]
        TestResultInfo SendTestEmail(EmailInfo emailInfo);

        #endregion Email

        #region Destination

        /// <summary>
        /// LoadDefaultDestinationSettings takes the same arguments except destinationId. In both,
        /// tag is passed as a free string.
        /// </summary>
        [OperationContract]
        ResponseInfo<BaseJobDestintionInfo> LoadDestinationSettings(int jobId, int destinationId, DestinationType destinationType, string tag);

        [OperationContract]
        ResponseInfo<BaseJobDestintionInfo[]> GetAllDestinations();

        [OperationContract]
        ResponseInfo<bool> DeleteJobDestination(int jobId, int destinationId);

        [OperationContract]
        ResponseInfo<BaseJobDestintionInfo> LoadDefaultDestinationSettings(int jobId, DestinationType destinationType, string tag);

        /// <summary>
        /// Returns a JobLinkDestinationShortInfo, not the settings object it was given.
        /// </summary>
        [OperationContract]
        ResponseInfo<JobLinkDestinationShortInfo> SaveDestinationSettings(DestinationType destinationType, BaseJobDestintionInfo jobDestintionInfo);

        [OperationContract]
        ResponseInfo<TokenInfo> UpdateTokenInfo(DestinationType destinationType, TokenInfo tokenInfo);

        /// <summary>
        /// parameters is a string-to-string Dictionary that is serialized with the call alongside
        /// the settings object.
        /// </summary>
        [OperationContract]
        ResponseInfo<TestResultInfo> TestDestination(DestinationType destinationType, BaseJobDestintionInfo jobDestintionInfo, Dictionary<string, string> parameters);

        /// <summary>
        /// GetAuthUrl and ConfirmAuthorization take the same DestinationType and endPoint. The
        /// second also takes a code string and returns a TokenInfo, the type UpdateTokenInfo takes
        /// and returns.
        /// </summary>
        [OperationContract]
        ResponseInfo<string> GetAuthUrl(DestinationType destinationType, string endPoint);

        [OperationContract]
        ResponseInfo<TokenInfo> ConfirmAuthorization(DestinationType destinationType, string code, string endPoint);

        #endregion Destination

        #region Download/Restore

        /// <summary>
        /// Both state operations return a Dictionary keyed by long with double values, one for
        /// restores and one for downloads.
        /// </summary>
        [OperationContract]
        ResponseInfo<Dictionary<long, double>> LoadRestoreState();

        [OperationContract]
        ResponseInfo<Dictionary<long, double>> LoadDownloadState();

        #endregion Download/Restore

        #region Save Full job

        /// <summary>
        /// Sends every part of a job in one call, replacing separate calls to SaveJobMetaInfo,
        /// SaveBackupJobInfo, SaveScheduleInfo and the credentials and destination saves. It has no
        /// jobId parameter.
        /// </summary>
        [OperationContract]
        ResponseInfo<int> SaveFullJob(JobMetaInfo jobMetaInfo, Credentials.CredentialsShortInfo credentialsInfo, BackupJobInfo jobInfo, ScheduleInfo scheduleInfo, BaseJobDestintionInfo[] destintionInfos, JobCommonSettingsInfo jobCommonSettingsInfo);

        #endregion Save Full job

        #region SqlBak Service

        [OperationContract]
        ResponseInfo<bool> UpdateNow(bool killApps);

        [OperationContract]
        ResponseInfo<bool> KillAllApps(bool restartApp);

        [OperationContract]
        ResponseInfo<bool> TraceError(string message, string stackTrace);

        #endregion SqlBak Service

        #region SqlBak Desktop

        [OperationContract]
        ResponseInfo<AdsInfo> GetAds(bool force);

        [OperationContract]
        ResponseInfo<VersionInfo> GetAppVersion();

        [OperationContract]
        ResponseInfo<ClientInfo> GetClient();

        [OperationContract]
        ResponseInfo<string> GetUpdateString();

        #endregion SqlBak Desktop

        #region AppOptions

        [OperationContract]
        ResponseInfo<AppInfo> GetAppInfo();
        
        [OperationContract]
        ResponseInfo<AppInfo> UpdateAppInfo(AppInfo appInfo);

        #endregion AppOptions

        #region License

        [OperationContract]
        ResponseInfo<LicenseInfo> ActivateLicenseKey(string activationKey);

        /// <summary>
        /// All three license operations return a LicenseInfo, so the client gets license data back
        /// from each one.
        /// </summary>
        [OperationContract]
        ResponseInfo<LicenseInfo> GetLicense(bool synkByServer);

        [OperationContract]
        ResponseInfo<LicenseInfo> RemoveLicense();

        #endregion License

        #region FileOrFolder Delete

        [OperationContract]
        ResponseInfo<bool> DeleteBackup(long backupId);

        #endregion FileOrFolder Delete

        #region ImportConfigutionInfo

        [OperationContract]
        ResponseInfo<bool> FinishedOperationConfiguration(InoutConfigurationInfo configurationInfo);

        [OperationContract]
        ResponseInfo<InoutConfigurationInfo> GetImportConfigurationInfo();

        #endregion ImportConfigutionInfo

        #region Options

        [OperationContract]
        ResponseInfo<AppOptionsInfo> GetAppOptions();

        [OperationContract]
        ResponseInfo<AppOptionsInfo> SetAppOptions(AppOptionsInfo value);

        #endregion Options

        #region Update

        [OperationContract]
        ResponseInfo<UpdateInfo> CheckUpdate();

        #endregion Update

        #region Advanced log

        [OperationContract]
        ResponseInfo<AdvancedLogInfo> LoadAdvancedLogInfo();

        [OperationContract]
        ResponseInfo<AdvancedLogInfo> SaveAdvancedLogInfo(AdvancedLogInfo advancedLogInfo);

        [OperationContract]
        ResponseInfo<bool> SendAdvancedLogToDeveloper();

        [OperationContract]
        ResponseInfo<bool> ClearAdvancedLogFiles();

        #endregion Advanced log

        #region SendJobLog

        [OperationContract]
        ResponseInfo<string> GetWebLogUri(int jobId);

        #endregion SendJobLog

        #region Proxy

        [OperationContract]
        ResponseInfo<bool> SaveProxySettings(ProxySettingsInfo proxySettingsInfo);
        
        [OperationContract]
        ResponseInfo<ProxySettingsInfo> LoadProxySettingsInfo();
        
        /// <summary>
        /// Every proxy test takes expect100Continue. The FTP and SFTP tests also take the host
        /// address and port.
        /// </summary>
        [OperationContract]
        ResponseInfo<bool> TestWebProxySettings(WebProxySettingsInfo webProxySettingsInfo, bool expect100Continue);
        
        [OperationContract]
        ResponseInfo<bool> TestFtpProxySettings(FtpProxySettingsInfo ftpProxySettingsInfo, string hostAddress, int port, bool expect100Continue);
        
        [OperationContract]
        ResponseInfo<bool> TestSFtpProxySettings(SftpProxySettingsInfo sftpProxySettingsInfo, string hostAddress, int port, bool expect100Continue);

        #endregion Proxy

        #region DownAlert

        [OperationContract]
        ResponseInfo<DownAlertInfo> LoadDownAlertInfo();
        
        [OperationContract]
        ResponseInfo<bool> SaveDownAlertInfo(DownAlertInfo alertInfo);

        #endregion DownAlert

        #region Restore

        /// <summary>
        /// The null default for backupTypes exists only at C# call sites compiled against this
        /// interface. When a caller omits the argument, null is what gets sent.
        /// </summary>
        [OperationContract]
        ResponseInfo<RestoreItemsSourceInfo> SearchOnDestination(int jobId, BackupType[] backupTypes = null);

        #endregion Restore

        #region Restore/Maintenance

        [OperationContract]
        ResponseInfo<int> SaveRestoreJobInfo(int? jobId, RestoreJobInfo info);

        [OperationContract]
        ResponseInfo<int> SaveMaintenanceJobInfo(int? jobId, MaintenanceJobInfo maintenanceJobInfo);

        #endregion Restore/Maintenance

        [OperationContract]
        ResponseInfo<bool> RescheduleJob(int jobId);

        [OperationContract]
        ResponseInfo<string> CorrectBackupName(string dbName);

        [OperationContract]
        ResponseInfo<JobBackupSettings> GetDefaultBackupSettings();

        [OperationContract]
        ResponseInfo<BaseBackupOptionsInfo> GetDefaultBackupOptions(ServerType serverType);

        [OperationContract]
        ResponseInfo<string> Encrypt(string value);

        [OperationContract]
        ResponseInfo<bool> RaiseLazyUpdateJob(int jobId, int credentialsId, ServerType serverType);
        
        [OperationContract]
        ResponseInfo<string> GetKeepedFilesFolder(int jobId);
    }
}
