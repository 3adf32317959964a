using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.JobCredentials.Commands;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Credentials;
using PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials;
using PRINORA.Channel.Contract.Tools;
using Tortevik.SqlServerMeta;

namespace Net.Tortevik.PRINORA.Context.Model.JobCredentials
{
    /// <summary>
    /// The connection window's model: the service's connections to servers of one kind, the one chosen, and the
    /// Windows account the job runs under; connections are saved, deleted and tested through the service.
    /// </summary>
    public class CredentialsModel : DataModel
    {
        private ServerTypeModel _serverType;
        private long? _selectedId;
        private bool _demandingIntegratedSecurity;

        public CredentialsModel(ServerType serverType, SystemCredentialsModel systemCredentials)
        {
            _serverType = new ServerTypeModel(serverType);
            SystemCredentials = systemCredentials ?? new SystemCredentialsModel(null);
            LoadCredentialsCommand = CommandFactory.Create(parameter => Load(parameter as ServerType? ?? ServerType.ServerType.Value));
            SaveCredentialsCommand = CommandFactory.Create(_ => Save());
            DeleteCredentialsCommand = CommandFactory.Create(_ => Delete());
            TestCredentialsCommand = CommandFactory.Create(parameter => Test(parameter as CredentialsTestArgsModel));
        }

        public ServerTypeModel ServerType
        {
            get => _serverType;
            set => SetProperty(ref _serverType, value);
        }

        public ObservableCollection<CredentialsShortItemModel> CredentialsCollection { get; } = new ObservableCollection<CredentialsShortItemModel>();

        public long? SelectedId
        {
            get => _selectedId;
            set
            {
                SetProperty(ref _selectedId, value);
                OnPropertyChanged(nameof(SelectedCredentialsItem));
            }
        }

        public CredentialsShortItemModel SelectedCredentialsItem => CredentialsCollection.FirstOrDefault(x => x.Id == SelectedId);

        public SystemCredentialsModel SystemCredentials { get; }

        /// <summary>Set for a scheduled job: its connection must work under the Windows account.</summary>
        public bool DemandingIntegratedSecurity
        {
            get => _demandingIntegratedSecurity;
            set => SetProperty(ref _demandingIntegratedSecurity, value);
        }

        /// <summary>Reads the connections of the server kind given as parameter (else the current one).</summary>
        public AbstractCommand LoadCredentialsCommand { get; }

        public AbstractCommand SaveCredentialsCommand { get; }

        public AbstractCommand DeleteCredentialsCommand { get; }

        /// <summary>Tests the chosen connection (a CredentialsTestArgsModel parameter gets the result).</summary>
        public AbstractCommand TestCredentialsCommand { get; }

        public TestSystemCredentialsCommand TestSystemCredentialsCommand => SystemCredentials.TestSystemCredentialsCommand;

        internal static IDesktopChannel Channel => AppModel.Instance.AppController.ChannelHandler;

        private void Load(ServerType serverType)
        {
            var items = Channel.RunF(service => service.GetAllJobCredentials(new[] { serverType })) ?? new CredentialsShortInfo[0];
            CredentialsCollection.Clear();
            foreach (var item in items)
            {
                CredentialsCollection.Add(new CredentialsShortItemModel(item));
            }

            OnPropertyChanged(nameof(SelectedCredentialsItem));
        }

        private void Save()
        {
            var item = SelectedCredentialsItem ?? throw new InvalidOperationException("No connection is chosen.");
            var info = item.ToServiceInfo();
            info.Name = item.Name;
            info.ServerType = ServerType.Value;
            var saved = Channel.RunF(service => service.SaveCredentials(info));
            Load(ServerType.Value);
            SelectedId = saved?.Id?.LocalId;
        }

        private void Delete()
        {
            var id = SelectedId ?? throw new InvalidOperationException("No connection is chosen.");
            Channel.RunF(service => service.DeleteCredentials(id));
            Load(ServerType.Value);
            SelectedId = CredentialsCollection.FirstOrDefault()?.Id;
        }

        private void Test(CredentialsTestArgsModel args)
        {
            var item = args?.CredentialsItem ?? SelectedCredentialsItem ?? throw new InvalidOperationException("No connection is chosen.");
            var testArgs = new CredentialsTestArgsInfo { Credentials = item.ToServiceInfo(), SystemCredentials = SystemCredentials.Info };
            var result = Channel.RunF(service => service.TestJobCredentials(testArgs));
            if (args != null)
            {
                if (args.IsCancelled)
                {
                    return;
                }

                args.Result = result;
                args.ErrorMessage = result?.ErrorMessage;
                args.IsSucces = result?.IsSuccess;
            }
        }
    }

    /// <summary>The parameter of a connection test: what is tested, and how it went.</summary>
    public class CredentialsTestArgsModel : TestArgsModel
    {
        private bool _isCancelled;
        private TestResult _result;

        public CredentialsTestArgsModel(CredentialsShortItemModel credentialsItem, SystemCredentialsModel systemCredentials)
            : base(credentialsItem)
        {
            CredentialsItem = credentialsItem;
            SystemCredentials = systemCredentials;
        }

        public CredentialsShortItemModel CredentialsItem { get; }

        public SystemCredentialsModel SystemCredentials { get; }

        /// <summary>Set when the user closed the test's window: its result is not shown.</summary>
        public bool IsCancelled
        {
            get => _isCancelled;
            set => SetProperty(ref _isCancelled, value);
        }

        public TestResult Result
        {
            get => _result;
            set => SetProperty(ref _result, value);
        }
    }

    /// <summary>The Windows account a job runs under (for servers reached with the Windows login).</summary>
    public class SystemCredentialsModel : DataModel, System.ICloneable
    {
        public SystemCredentialsModel(SystemCredentialsInfo info)
        {
            Info = info ?? new SystemCredentialsInfo();
            TestSystemCredentialsCommand = new TestSystemCredentialsCommand(this);
            SaveJobSystemCredentialsCommand = CommandFactory.Create(parameter =>
            {
                var jobId = (parameter as Job.BaseJobSettingsModel)?.JobId ?? throw new InvalidOperationException("The job has not been saved yet.");
                CredentialsModel.Channel.RunF(service => service.SaveJobSystemCredentials(jobId, Info));
            });
        }

        /// <summary>Saves the account as the job's (the job is the parameter).</summary>
        public AbstractCommand SaveJobSystemCredentialsCommand { get; }

        /// <summary>A copy for the account window to edit; cancelling it leaves this one as it was.</summary>
        public object Clone() => new SystemCredentialsModel(new SystemCredentialsInfo
        {
            LogOnType = Info.LogOnType,
            DomainName = Info.DomainName,
            UserName = Info.UserName,
            Password = Info.Password,
            ServiceUserName = Info.ServiceUserName
        });

        public SystemCredentialsInfo Info { get; }

        public string UserName
        {
            get => Info.UserName;
            set
            {
                Info.UserName = value;
                OnPropertyChanged(nameof(UserName));
            }
        }

        public string DomainName
        {
            get => Info.DomainName;
            set
            {
                Info.DomainName = value;
                OnPropertyChanged(nameof(DomainName));
            }
        }

        public string Password
        {
            get => Info.Password;
            set
            {
                Info.Password = value;
                OnPropertyChanged(nameof(Password));
            }
        }

        public TestSystemCredentialsCommand TestSystemCredentialsCommand { get; }
    }
}
