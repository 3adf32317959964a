using System;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.Restore;

namespace Net.Tortevik.PRINORA.Context.Model.Job.Restore.RestoreItems
{
    /// <summary>The state of an object in a restore job's list.</summary>
    public enum RestoreObjectStatus
    {
        Default
    }

    /// <summary>An object (a database) a restore job restores: from which point, under which name.</summary>
    public abstract class RestoreObjectItemBaseModel : ModelBase, IObjectRestoreWithRenaming
    {
        private string _objectName;
        private RestoreObjectPointDataModel _restoreObjectPoint;
        private bool _isUseRenaming;
        private string _renameTo;

        public string ObjectName { get => _objectName; set => SetProperty(ref _objectName, value); }

        /// <summary>The backup to restore from; the last one when none is chosen.</summary>
        public RestoreObjectPointDataModel RestoreObjectPoint { get => _restoreObjectPoint; set => SetProperty(ref _restoreObjectPoint, value); }

        public bool IsUseRenaming { get => _isUseRenaming; set => SetProperty(ref _isUseRenaming, value); }

        public string RenameTo { get => _renameTo; set => SetProperty(ref _renameTo, value); }

        public override string ToString() => ObjectName;
    }

    /// <summary>A database a restore job restores.</summary>
    public class RestoreObjectItemDbModel : RestoreObjectItemBaseModel, ICloneable
    {
        public RestoreObjectItemDbModel(RestoreJobInfoModel jobInfo, RestoreObjectStatus status)
        {
            JobInfo = jobInfo;
            Status = status;
        }

        public RestoreJobInfoModel JobInfo { get; }

        public RestoreObjectStatus Status { get; }

        public object Clone() => new RestoreObjectItemDbModel(JobInfo, Status)
        {
            ObjectName = ObjectName,
            RestoreObjectPoint = RestoreObjectPoint,
            IsUseRenaming = IsUseRenaming,
            RenameTo = RenameTo
        };
    }

    /// <summary>An object that has backups on the destination, with its restore points.</summary>
    public class RestoreObjectSourceModel : ModelBase
    {
        public RestoreObjectSourceModel(RestoreJobInfoModel restoreItemsModel, RestoreItemSourceInfo info)
        {
            RestoreItemsModel = restoreItemsModel;
            ObjectName = info.ObjectName;
            var points = (info.RestorePointInfos ?? new RestorePointInfo[0]).OrderBy(x => x.DateTime).ToList();
            RestorePoints = new ObservableCollection<RestoreObjectPointDataModel>(points.Select((x, i) => new RestoreObjectPointDataModel(x.DateTime, i == points.Count - 1)));
        }

        /// <summary>The restore job's settings the object was found for.</summary>
        public RestoreJobInfoModel RestoreItemsModel { get; }

        public string ObjectName { get; }

        public ObservableCollection<RestoreObjectPointDataModel> RestorePoints { get; }

        public override string ToString() => ObjectName;
    }

    /// <summary>A backup of an object: when it was made; IsLast for the newest.</summary>
    public class RestoreObjectPointDataModel : ModelBase
    {
        public RestoreObjectPointDataModel(DateTime timeStamp, bool isLast)
        {
            TimeStamp = timeStamp;
            IsLast = isLast;
        }

        public DateTime TimeStamp { get; }

        public bool IsLast { get; }

        public override string ToString() => IsLast ? "Last backup" : TimeStamp.ToString("g");
    }
}
