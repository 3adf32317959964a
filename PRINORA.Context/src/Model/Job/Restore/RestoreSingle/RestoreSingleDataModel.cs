using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.Restore;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreSingle
{
    /// <summary>One backup file a restore job restores, and the name it is restored under.</summary>
    public class RestoreSingleDataModel : ModelBase, IObjectRestoreWithRenaming, ICloneable
    {
        private string _objectName;
        private string _pathOfFile;
        private bool _isUseRenaming;
        private string _renameTo;

        public RestoreSingleDataModel(RestoreJobSingleInfo info)
        {
            _objectName = info.ObjectName;
            _pathOfFile = info.PathToFile;
            _isUseRenaming = info.IsUseRenaming;
            _renameTo = info.RenameTo;
        }

        public string ObjectName { get => _objectName; set => SetProperty(ref _objectName, value); }

        public string PathOfFile { get => _pathOfFile; set => SetProperty(ref _pathOfFile, value); }

        public bool IsUseRenaming { get => _isUseRenaming; set => SetProperty(ref _isUseRenaming, value); }

        public string RenameTo { get => _renameTo; set => SetProperty(ref _renameTo, value); }

        public object Clone() => new RestoreSingleDataModel(ToInfo());

        internal RestoreJobSingleInfo ToInfo() => new RestoreJobSingleInfo { ObjectName = ObjectName, PathToFile = PathOfFile, IsUseRenaming = IsUseRenaming, RenameTo = RenameTo };
    }
}
