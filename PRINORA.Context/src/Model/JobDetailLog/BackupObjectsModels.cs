using System.Collections.ObjectModel;
using System.IO;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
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

    /// <summary>The objects of a run to restore.</summary>
    public class RestoreObjectsModel : BackupObjectsModelBase
    {
        public RestoreObjectsModel(long backupId) : base(backupId)
        {
            LoadRestoreObjectsCommand = CommandFactory.Create(_ => Load());
        }

        public AbstractCommand LoadRestoreObjectsCommand { get; }

        /// <summary>Stops following the restores of this window (it closes); nothing is followed before one starts.</summary>
        public void DropListneRestoreAction() => Objects.Clear();
    }
}
