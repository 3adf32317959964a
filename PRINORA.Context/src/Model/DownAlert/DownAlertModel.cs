using System.ComponentModel;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.DownAlert;
using PRINORA.Channel.Contract.Tools;

namespace Net.Tortevik.PRINORA.Context.Model.DownAlert
{
    /// <summary>The service's alert when this computer goes down: on or off, and to whom it is e-mailed.</summary>
    public class DownAlertModel : ModelBase
    {
        private bool _isActiveDownAlert;
        private string _downAlertEmailList;
        private bool _autoSave;
        private bool _reading;

        public DownAlertModel()
        {
            LoadCommand = CommandFactory.Create(_ =>
            {
                var info = AppModel.Instance.AppController.ChannelHandler.RunF(service => service.LoadDownAlertInfo());
                _reading = true;
                try
                {
                    IsActiveDownAlert = info?.IsActiveDownAlert ?? false;
                    DownAlertEmailList = info?.DownAlertEmailList;
                }
                finally
                {
                    _reading = false;
                }
            });
            SaveCommand = CommandFactory.Create(_ =>
            {
                var info = new DownAlertInfo { IsActiveDownAlert = IsActiveDownAlert, DownAlertEmailList = DownAlertEmailList };
                AppModel.Instance.AppController.ChannelHandler.RunF(service => service.SaveDownAlertInfo(info));
            });
        }

        public bool IsActiveDownAlert
        {
            get => _isActiveDownAlert;
            set => SetProperty(ref _isActiveDownAlert, value);
        }

        public string DownAlertEmailList
        {
            get => _downAlertEmailList;
            set => SetProperty(ref _downAlertEmailList, value);
        }

        public AbstractCommand LoadCommand { get; }

        public AbstractCommand SaveCommand { get; }

        /// <summary>From now on every change the user makes is saved to the service.</summary>
        public void SetAutoSave()
        {
            if (_autoSave)
            {
                return;
            }

            _autoSave = true;
            PropertyChanged += (sender, e) =>
            {
                if (!_reading)
                {
                    SaveCommand.Execute(null);
                }
            };
        }
    }
}
