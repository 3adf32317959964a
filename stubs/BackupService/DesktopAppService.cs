// Stand-in for the backup service (the Windows service behind IDesktopAppService): the operations that the
// configuration tools call (006 import/export, 027 legacy import, 022), on the configuration it keeps.
using System;
using System.Collections.Concurrent;
using System.ServiceModel;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Destination;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using PRINORA.Channel.Contract.OperationContract;
using Credentials = PRINORA.Channel.Contract.DataContract.Credentials;

namespace BackupService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public partial class DesktopAppService : IDesktopAppService
    {
        private readonly ConfigurationStore _store;
        private readonly InoutConfigurationInfo _importConfigurationInfo;
        private readonly ConcurrentDictionary<string, ICallbackDesktopAppService> _subscribers = new ConcurrentDictionary<string, ICallbackDesktopAppService>();

        /// <param name="importConfigurationInfo">The result of taking the configuration given at start, or null.</param>
        public DesktopAppService(ConfigurationStore store, InoutConfigurationInfo importConfigurationInfo)
        {
            _store = store;
            _importConfigurationInfo = importConfigurationInfo;
        }

        public ResponseInfo<bool> Ping() => new ResponseInfo<bool>(true);

        /// <summary>This store binds no object ids to anything, so there are none to clear.</summary>
        public ResponseInfo<bool> ClearAllOid() => new ResponseInfo<bool>(true);

        public string Subscribe()
        {
            var id = Guid.NewGuid().ToString();
            _subscribers[id] = OperationContext.Current.GetCallbackChannel<ICallbackDesktopAppService>();
            return id;
        }

        public void Unsubscribe(string id)
        {
            _subscribers.TryRemove(id, out _);
        }

        public ResponseInfo<int> SaveFullJob(JobMetaInfo jobMetaInfo, Credentials.CredentialsShortInfo credentialsInfo, BackupJobInfo jobInfo,
            ScheduleInfo scheduleInfo, BaseJobDestintionInfo[] destintionInfos, JobCommonSettingsInfo jobCommonSettingsInfo)
        {
            try
            {
                return new ResponseInfo<int>(_store.SaveJob(new SavedJob
                {
                    Meta = jobMetaInfo,
                    Credentials = credentialsInfo,
                    Job = jobInfo,
                    Schedule = scheduleInfo,
                    Destinations = destintionInfos,
                    CommonSettings = jobCommonSettingsInfo
                }));
            }
            catch (Exception e)
            {
                return new ResponseInfo<int>().SetError(e);
            }
        }

        /// <summary>
        /// Refreshing a cloud token needs the cloud service, which can't be reached here.
        /// </summary>
        public ResponseInfo<TokenInfo> UpdateTokenInfo(DestinationType destinationType, TokenInfo tokenInfo)
        {
            return new ResponseInfo<TokenInfo>().SetError("The token of " + destinationType + " can't be refreshed: no cloud service is reachable.");
        }

        /// <summary>Tells every subscribed client how an import or export ended.</summary>
        public ResponseInfo<bool> FinishedOperationConfiguration(InoutConfigurationInfo configurationInfo)
        {
            foreach (var subscriber in _subscribers)
            {
                try
                {
                    subscriber.Value.OperationConfigurationFinished(configurationInfo);
                }
                catch (Exception)
                {
                    _subscribers.TryRemove(subscriber.Key, out _);
                }
            }

            return new ResponseInfo<bool>(true);
        }

        /// <summary>The result of the configuration taken at start; an error when none was given.</summary>
        public ResponseInfo<InoutConfigurationInfo> GetImportConfigurationInfo()
        {
            return _importConfigurationInfo != null
                ? new ResponseInfo<InoutConfigurationInfo>(_importConfigurationInfo)
                : new ResponseInfo<InoutConfigurationInfo>().SetError("The service was not started with a configuration to import.");
        }
    }
}
