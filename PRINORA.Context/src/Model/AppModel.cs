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

        /// <summary>Set at start by <c>-ignoreStatusService</c>.</summary>
        public static bool IgnoreStatusService { get; set; }

        public JobItemsModel JobItems { get; } = new JobItemsModel();

        public LicenseModel LicenseState { get; } = new LicenseModel();

        public AdsModel Ads { get; } = new AdsModel();

        public JobCommonSettingsModel JobCommonSettings { get; } = new JobCommonSettingsModel();

        public InoutModel Inout { get; } = new InoutModel();
    }
}
