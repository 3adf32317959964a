using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.AppOptions;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.License
{
    /// <summary>
    /// The name this computer goes by for the licence: the system's name, or one the user gives. The service
    /// keeps it.
    /// </summary>
    public class ComputerNameEditModel : ModelBase
    {
        private string _computerName;
        private bool _isSystemName;

        /// <param name="load">Read the current name from the service now.</param>
        public ComputerNameEditModel(bool load)
        {
            LoadCommand = CommandFactory.Create(_ => Read(AppModel.Instance.AppController.ChannelHandler.RunF(service => service.GetAppInfo())));
            SaveCommand = CommandFactory.Create(_ =>
            {
                var info = new AppInfo { ComputerName = ComputerName, IsSystemName = IsSystemName };
                Read(AppModel.Instance.AppController.ChannelHandler.RunF(service => service.UpdateAppInfo(info)));
                AppModel.Instance.LicenseState.UpdateLicenseCommand.Execute(null);
            });
            if (load)
            {
                LoadCommand.Execute(null);
            }
        }

        public string ComputerName
        {
            get => _computerName;
            set => SetProperty(ref _computerName, value);
        }

        public bool IsSystemName
        {
            get => _isSystemName;
            set => SetProperty(ref _isSystemName, value);
        }

        public AbstractCommand LoadCommand { get; }

        /// <summary>Saves the name; the licence is read again, as it names the computer.</summary>
        public AbstractCommand SaveCommand { get; }

        private void Read(AppInfo info)
        {
            ComputerName = info?.ComputerName;
            IsSystemName = info?.IsSystemName ?? true;
        }
    }
}
