using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.Restore;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.JobDetailLog
{
    /// <summary>The objects (databases, folders) that one run backed up, as the service lists them.</summary>
    public abstract class BackupObjectsModelBase : ModelBase
    {
        protected BackupObjectsModelBase(long backupId)
        {
            BackupId = backupId;
        }

        public long BackupId { get; }

        public ObservableCollection<JobBackupResultInfo> Objects { get; } = new ObservableCollection<JobBackupResultInfo>();

        protected void Load()
        {
            var info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.LoadJobObjects(BackupId));
            Objects.Clear();
            foreach (var item in info?.JobBackupResults ?? new JobBackupResultInfo[0])
            {
                Objects.Add(item);
            }
        }
    }

    /// <summary>The objects of a run to download into the temporary folder.</summary>
    public class DownloadObjectsModel : BackupObjectsModelBase
    {
        public DownloadObjectsModel(long backupId) : base(backupId)
        {
            LoadDownloadObjectsCommand = CommandFactory.Create(_ => Load());
        }

        public AbstractCommand LoadDownloadObjectsCommand { get; }

        /// <summary>Where downloads go: the jobs' temporary folder.</summary>
        public string TempFolderPath => AppModel.Instance.JobCommonSettings.TempFolder ?? Path.GetTempPath();

        /// <summary>Stops following the downloads of this window (it closes); nothing is followed before one starts.</summary>
        public void DropListneDownloadAction() => Objects.Clear();
    }

    /// <summary>
    /// The objects of a run to restore, each under the name (or into the folder) the user gives; the service
    /// reports how each restore goes.
    /// </summary>
    public class RestoreObjectsModel : BackupObjectsModelBase
    {
        private string _displayServerType;
        private string _credentialName;
        private bool _listening;

        public RestoreObjectsModel(long backupId) : base(backupId)
        {
            LoadRestoreObjectsCommand = CommandFactory.Create(_ =>
            {
                var info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.LoadJobObjects(BackupId));
                DisplayServerType = info?.ServerType.ToString();
                CredentialName = info?.CredentialName;
                Load();
                var backupAt = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.LoadJobLogDetail(BackupId, MessageType.Info))?.StartTime;
                Items.Clear();
                foreach (var item in Objects)
                {
                    Items.Add(new RestoreItemModel(this, new BackupObjectItemModel(item, backupAt)));
                }

                if (!_listening)
                {
                    _listening = true;
                    AppModel.Instance.AppController.JobsController.RestoreChanged += OnRestoreChanged;
                }
            });
            RestoreFromBackupCommand = CommandFactory.Create(parameter => Restore((RestoreItemModel)parameter));
            ResetDestinationObjectNameCommand = CommandFactory.Create(parameter => ((RestoreItemModel)parameter).DestinationObjectName = ((RestoreItemModel)parameter).BackupObjectItem.ObjectName);
            CancelRestoreCommand = CommandFactory.Create(parameter =>
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.CloseProcess(((RestoreItemModel)parameter).ProcessHandle)));
        }

        public ObservableCollection<RestoreItemModel> Items { get; } = new ObservableCollection<RestoreItemModel>();

        public string DisplayServerType
        {
            get => _displayServerType;
            private set => SetProperty(ref _displayServerType, value);
        }

        public string CredentialName
        {
            get => _credentialName;
            private set => SetProperty(ref _credentialName, value);
        }

        public AbstractCommand LoadRestoreObjectsCommand { get; }

        /// <summary>Starts restoring the object given as parameter (a RestoreItemModel).</summary>
        public AbstractCommand RestoreFromBackupCommand { get; }

        /// <summary>Gives the object given as parameter its own name back as the name to restore under.</summary>
        public AbstractCommand ResetDestinationObjectNameCommand { get; }

        public AbstractCommand CancelRestoreCommand { get; }

        /// <summary>Stops following the restores of this window (it closes).</summary>
        public void DropListneRestoreAction()
        {
            if (_listening)
            {
                _listening = false;
                AppModel.Instance.AppController.JobsController.RestoreChanged -= OnRestoreChanged;
            }
        }

        private void Restore(RestoreItemModel item)
        {
            var processId = System.Diagnostics.Process.GetCurrentProcess().Id;
            item.ProgressStatus.Value = Progress.ProgressStatus.INITIALIZED;
            var isFolder = item.BackupObjectItem.ObjectType == ObjectType.FolderFullBackup;
            if (isFolder)
            {
                var info = new RestoreFolderInfo { ProcessId = processId, BackupObjectId = item.BackupObjectItem.ObjectId, DestinationFolderPath = item.DestinationObjectName, Password = item.Password };
                item.ProcessHandle = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.StartFolderRestore(info));
            }
            else
            {
                var info = new RestoreDatabaseInfo { ProcessId = processId, BackupObjectId = item.BackupObjectItem.ObjectId, DestinationDatabaseName = item.DestinationObjectName, Password = item.Password };
                item.ProcessHandle = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.StartDatabaseRestore(info));
            }

            item.ProgressStatus.Value = Progress.ProgressStatus.RUNNING;
        }

        private void OnRestoreChanged(object sender, Job.Controllers.RestoreEventArgs e)
        {
            var item = Items.FirstOrDefault(x => x.BackupObjectItem.ObjectId == e.BackupObjectId);
            if (item != null)
            {
                item.ProgressStatus.Value = e.Status;
                item.StatusMessage = e.Message;
            }
        }
    }

    /// <summary>A backed-up object: its id in the service, its name and kind, and when it was backed up.</summary>
    public class BackupObjectItemModel
    {
        public BackupObjectItemModel(JobBackupResultInfo info, System.DateTime? backupAt)
        {
            ObjectId = info.ObjectId;
            ObjectName = info.ObjectName;
            ObjectType = info.ObjectType;
            BackupAt = backupAt;
        }

        public long ObjectId { get; }

        public string ObjectName { get; }

        public ObjectType ObjectType { get; }

        public System.DateTime? BackupAt { get; }
    }

    /// <summary>An object of a run to restore: under which name (or into which folder), with the backup's password.</summary>
    public class RestoreItemModel : ModelBase
    {
        private string _destinationObjectName;
        private string _password;
        private string _statusMessage;

        public RestoreItemModel(RestoreObjectsModel restoreObjects, BackupObjectItemModel backupObjectItem)
        {
            RestoreObjects = restoreObjects;
            BackupObjectItem = backupObjectItem;
            _destinationObjectName = backupObjectItem.ObjectName;
        }

        public RestoreObjectsModel RestoreObjects { get; }

        public BackupObjectItemModel BackupObjectItem { get; }

        public string DestinationObjectName { get => _destinationObjectName; set => SetProperty(ref _destinationObjectName, value); }

        /// <summary>The password of an encrypted backup.</summary>
        public string Password { get => _password; set => SetProperty(ref _password, value); }

        public ValueModel<Progress.ProgressStatus> ProgressStatus { get; } = new ValueModel<Progress.ProgressStatus>(Progress.ProgressStatus.NONE);

        /// <summary>The service's handle of the restore under way (CloseProcess stops it).</summary>
        public string ProcessHandle { get; internal set; }

        /// <summary>What the service said of the restore (why it failed).</summary>
        public string StatusMessage { get => _statusMessage; set => SetProperty(ref _statusMessage, value); }
    }
}
