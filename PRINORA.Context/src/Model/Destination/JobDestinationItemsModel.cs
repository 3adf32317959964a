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
                .Select(x => new JobDestinationItemModel(x.Ord, x.Destination.DestinationType.ToApplication(), x.Destination.Id, x.Destination.Name, x.JobDestination?.Path, x.JobDestination?.IsEmergency ?? false)
                {
                    ElementInfo = new ElementInfoModel(x.Destination.ElementInfo)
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

    /// <summary>The kinds of destination a job can be given; choosing one (SelectDestinationTypeCommand) opens its settings.</summary>
    public class DestinationTypesModel : ModelBase
    {
        public DestinationTypesModel()
        {
            DestinationTypes = new ObservableCollection<DestinationTypeItemModel>(System.Enum.GetValues(typeof(DestinationType)).Cast<DestinationType>()
                .Where(x => x != DestinationType.Unknown)
                .Select(CreateItem)
                .Where(x => x != null));
            SelectDestinationTypeCommand = CommandFactory.Create(_ => { });
        }

        /// <summary>Lets a view make the item of a kind itself (the restore editor's File); null keeps the plain one, and for File none is offered.</summary>
        public event System.EventHandler<Events.Func1EventArgs<DestinationTypeItemModel, DestinationType>> AfterCreateDestinationTypeItemModel;

        public ObservableCollection<DestinationTypeItemModel> DestinationTypes { get; }

        private DestinationTypeItemModel CreateItem(DestinationType type)
        {
            var args = new Events.Func1EventArgs<DestinationTypeItemModel, DestinationType>(type);
            AfterCreateDestinationTypeItemModel?.Invoke(this, args);
            return args.Result ?? (type == DestinationType.File ? null : new DestinationTypeItemModel(new DestinationItemModel(type)));
        }

        /// <summary>The chosen kind (a DestinationTypeItemModel) is the parameter; the view opens its settings after it.</summary>
        public AbstractCommand SelectDestinationTypeCommand { get; }
    }

    /// <summary>A kind of destination in the list to choose from.</summary>
    public class DestinationTypeItemModel : ModelBase
    {
        public DestinationTypeItemModel(DestinationItemModel destination)
        {
            Destination = destination;
        }

        public DestinationItemModel Destination { get; }
    }

    /// <summary>A destination as the job's destination list shows it.</summary>
    public class JobDestinationItemModel : ModelBase
    {
        private int? _destionationId;
        private string _caption;
        private bool _isEmergency;
        private ElementInfoModel _elementInfo = new ElementInfoModel();

        public JobDestinationItemModel(byte ord, EnumModel<DestinationType> destinationType, int? destinationId, string configurationName, string path, bool isEmergency)
        {
            Ord = ord;
            Destination = new DestinationItemModel(destinationType.Value);
            _destionationId = destinationId;
            _caption = EvaluateCaption(destinationType.Value, configurationName, path);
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

        public ElementInfoModel ElementInfo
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

    /// <summary>A kind of destination, its name, and whether the licence allows it.</summary>
    public class DestinationItemModel : ModelBase
    {
        public DestinationItemModel(DestinationType destinationType)
        {
            DestinationType = new ValueModel<DestinationType>(destinationType);
        }

        public ValueModel<DestinationType> DestinationType { get; }

        public string DestinationTypeName => GetName(DestinationType.Value);

        /// <summary>What the licence the service reports says of this kind, as of now.</summary>
        public License.Destination.DestinationFeatureModel Feature => new License.Destination.DestinationFeatureModel(DestinationType.Value, AppModel.Instance.LicenseState.LicenseType);

        public static string GetName(DestinationType destinationType)
        {
            switch (destinationType)
            {
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.Ftp:
                    return "FTP";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.AmazonS3:
                    return "Amazon S3";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.GoogleDrive:
                    return "Google Drive";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.OneDrive:
                    return "OneDrive";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.WindowsAzureBlob:
                    return "Azure Blob Storage";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.OneDriveForBusiness:
                    return "OneDrive for Business";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.BackBlaze:
                    return "Backblaze B2";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.YandexDisk:
                    return "Yandex.Disk";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.S3Compatible:
                    return "S3 compatible";
                case global::Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType.File:
                    return "Backup file";
                default:
                    return destinationType.ToString();
            }
        }
    }
}
