using Net.Tortevik.PRINORA.Context.Legacy;
using Net.Tortevik.PRINORA.Context.Model.Ads;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Job;
using Net.Tortevik.PRINORA.Context.Model.Job.Common;
using Net.Tortevik.PRINORA.Context.Model.Inout;
using Net.Tortevik.PRINORA.Context.Model.License;
using Net.Tortevik.PRINORA.Context.Model.Tools.Service;

namespace Net.Tortevik.PRINORA.Context.Model
{
    /// <summary>
    /// The model of the desktop program, one per process.
    /// </summary>
    public class AppModel : ModelBase
    {
        public static AppModel Instance { get; } = new AppModel();

        private AppModel()
        {
        }

        public AppController AppController { get; } = new AppController();

        public ServiceMonitor ServiceMonitor { get; } = new ServiceMonitor();

        public ProgressImportModel ProgressImport { get; } = new ProgressImportModel();

        private bool _isLoaded;

        /// <summary>Something the service told that the user should read.</summary>
        public event System.EventHandler<UserMessageEventArgs> OnUserMessage;

        /// <summary>The main window has read what it shows from the service.</summary>
        public bool IsLoaded
        {
            get => _isLoaded;
            set => SetProperty(ref _isLoaded, value);
        }

        internal void RaiseUserMessage(string message, System.Windows.MessageBoxImage image) => OnUserMessage?.Invoke(this, new UserMessageEventArgs(message, image));

        /// <summary>True inside a XAML designer, where no service is asked.</summary>
        public bool IsInDesignMode => System.ComponentModel.DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject());

        /// <summary>Set at start by <c>-ignoreStatusService</c>.</summary>
        public static bool IgnoreStatusService { get; set; }

        public JobItemsModel JobItems { get; } = new JobItemsModel();

        public LicenseModel LicenseState { get; } = new LicenseModel();

        public AdsModel Ads { get; } = new AdsModel();

        public JobCommonSettingsModel JobCommonSettings { get; } = new JobCommonSettingsModel();

        public InoutModel Inout { get; } = new InoutModel();

        public CheckUpdate.CheckUpdateModel UpdateCheck { get; } = new CheckUpdate.CheckUpdateModel();

        public DownAlert.DownAlertModel DownAlert { get; } = new DownAlert.DownAlertModel();

        public Net.Tortevik.SqlBak.Provider.Business.IProductProvider ProductProvider => Net.Tortevik.SqlBak.Provider.Context.ProductInfo.ProductProvider;
    }
}
