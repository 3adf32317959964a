using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.JobInfo.FolderBackup;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Folder
{
    /// <summary>A job that backs up folders.</summary>
    public interface IWithFoldersBackup
    {
        FolderItemsModel FolderItems { get; set; }
    }

    /// <summary>The folders a backup job backs up, with the file masks to take and to leave.</summary>
    public class FolderItemsModel : ModelBase, ICloneable
    {
        private bool _isEnabled;
        private string _includeMask;
        private string _excludeMask;

        public FolderItemsModel(JobInfoModel jobInfoModel, FolderBackupInfo info)
        {
            JobInfoModel = jobInfoModel;
            _isEnabled = info?.Enabled ?? false;
            _includeMask = string.Join(";", info?.IncludeMask ?? new string[0]);
            _excludeMask = string.Join(";", info?.ExcludeMask ?? new string[0]);
            Folders = new ObservableCollection<FolderItemModel>((info?.FolderInfos ?? new FolderInfo[0]).Select(x => new FolderItemModel { Name = x.Name, Path = x.Path }));
        }

        public JobInfoModel JobInfoModel { get; }

        public bool IsEnabled
        {
            get => _isEnabled;
            set => SetProperty(ref _isEnabled, value);
        }

        /// <summary>The masks of the files to take, split by ";".</summary>
        public string IncludeMask
        {
            get => _includeMask;
            set => SetProperty(ref _includeMask, value);
        }

        /// <summary>The masks of the files to leave, split by ";".</summary>
        public string ExcludeMask
        {
            get => _excludeMask;
            set => SetProperty(ref _excludeMask, value);
        }

        public ObservableCollection<FolderItemModel> Folders { get; }

        public object Clone() => new FolderItemsModel(JobInfoModel, ToInfo());

        internal FolderBackupInfo ToInfo()
        {
            return new FolderBackupInfo
            {
                Enabled = IsEnabled,
                IncludeMask = Split(IncludeMask),
                ExcludeMask = Split(ExcludeMask),
                FolderInfos = Folders.Where(x => !string.IsNullOrWhiteSpace(x.Path)).Select(x => new FolderInfo { Name = x.Name, Path = x.Path }).ToArray()
            };
        }

        private static string[] Split(string masks) => (masks ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.Trim()).ToArray();
    }

    /// <summary>A folder to back up.</summary>
    public class FolderItemModel : ModelBase
    {
        private string _name;
        private string _path;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Path
        {
            get => _path;
            set => SetProperty(ref _path, value);
        }
    }
}
