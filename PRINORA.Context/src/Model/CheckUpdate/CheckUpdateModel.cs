using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.CheckUpdate
{
    /// <summary>Whether the service knows of a newer version of the program (the update window).</summary>
    public class CheckUpdateModel : ModelBase
    {
        private UpdateInfo _updateInfo;

        public CheckUpdateModel()
        {
            CheckUpdateCommand = CommandFactory.Create(_ => UpdateInfo = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.CheckUpdate()));
        }

        /// <summary>The service's answer; null until asked.</summary>
        public UpdateInfo UpdateInfo
        {
            get => _updateInfo;
            private set => SetProperty(ref _updateInfo, value);
        }

        public AbstractCommand CheckUpdateCommand { get; }
    }
}
