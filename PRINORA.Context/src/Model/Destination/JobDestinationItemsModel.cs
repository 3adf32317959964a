using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.Destination
{
    /// <summary>A job whose backups go to destinations.</summary>
    public interface IWithDestinations
    {
        JobDestinationItemsModel DestinationItems { get; }
    }

    /// <summary>The destinations of a job, in their order.</summary>
    public class JobDestinationItemsModel : ModelBase
    {
        private readonly BaseJobSettingsModel _job;

        public JobDestinationItemsModel(BaseJobSettingsModel job, IEnumerable<JobLinkDestinationShortInfo> destinations)
        {
            _job = job;
            JobDestinationItems = new ObservableCollection<JobDestinationItemModel>((destinations ?? Enumerable.Empty<JobLinkDestinationShortInfo>())
                .OrderBy(x => x.Ord)
                .Select(x => new JobDestinationItemModel(x.Ord, x.Destination.DestinationType, x.Destination.Id, x.Destination.Name, x.JobDestination?.Path, x.JobDestination?.IsEmergency ?? false)
                {
                    ElementInfo = x.Destination.ElementInfo
                }));
            DeleteJobDestinationCommand = CommandFactory.Create(parameter => Delete(parameter as JobDestinationItemModel));
        }

        public ObservableCollection<JobDestinationItemModel> JobDestinationItems { get; }

        /// <summary>Takes the destination given as parameter off the job, in the service too.</summary>
        public AbstractCommand DeleteJobDestinationCommand { get; }

        private void Delete(JobDestinationItemModel item)
        {
            if (item == null)
            {
                return;
            }

            if (item.DestionationId != null)
            {
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.DeleteJobDestination(_job.RequireJobId(), item.DestionationId.Value));
            }

            JobDestinationItems.Remove(item);
        }
    }

    /// <summary>A destination as the job's destination list shows it.</summary>
    public class JobDestinationItemModel : ModelBase
    {
        private int? _destionationId;
        private string _caption;
        private bool _isEmergency;
        private ElementInfo _elementInfo;

        public JobDestinationItemModel(byte ord, DestinationType destinationType, int? destinationId, string configurationName, string path, bool isEmergency)
        {
            Ord = ord;
            Destination = new DestinationItemModel(destinationType);
            _destionationId = destinationId;
            _caption = EvaluateCaption(destinationType, configurationName, path);
            _isEmergency = isEmergency;
        }

        public byte Ord { get; }

        public DestinationItemModel Destination { get; }

        public int? DestionationId
        {
            get => _destionationId;
            set => SetProperty(ref _destionationId, value);
        }

        public string Caption
        {
            get => _caption;
            set => SetProperty(ref _caption, value);
        }

        public bool IsEmergency
        {
            get => _isEmergency;
            set => SetProperty(ref _isEmergency, value);
        }

        public ElementInfo ElementInfo
        {
            get => _elementInfo;
            set => SetProperty(ref _elementInfo, value);
        }

        /// <summary>"Folder: D:\Backup", with the job's subfolder when it has one.</summary>
        public static string EvaluateCaption(DestinationType destinationType, string configurationName, string path)
        {
            var caption = DestinationItemModel.GetName(destinationType) + ": " + configurationName;
            return string.IsNullOrEmpty(path) ? caption : caption + " / " + path;
        }
    }

    /// <summary>A kind of destination and its name.</summary>
    public class DestinationItemModel : ModelBase
    {
        public DestinationItemModel(DestinationType destinationType)
        {
            DestinationType = destinationType;
        }

        public DestinationType DestinationType { get; }

        public string DestinationTypeName => GetName(DestinationType);

        public static string GetName(DestinationType destinationType)
        {
            switch (destinationType)
            {
                case DestinationType.Ftp:
                    return "FTP";
                case DestinationType.AmazonS3:
                    return "Amazon S3";
                case DestinationType.GoogleDrive:
                    return "Google Drive";
                case DestinationType.OneDrive:
                    return "OneDrive";
                case DestinationType.WindowsAzureBlob:
                    return "Azure Blob Storage";
                case DestinationType.OneDriveForBusiness:
                    return "OneDrive for Business";
                case DestinationType.BackBlaze:
                    return "Backblaze B2";
                case DestinationType.YandexDisk:
                    return "Yandex.Disk";
                case DestinationType.S3Compatible:
                    return "S3 compatible";
                default:
                    return destinationType.ToString();
            }
        }
    }
}
