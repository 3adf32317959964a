using System.Collections.Generic;
using System.Linq;
using Net.Tortevik.PRINORA.Context.Model.Common;
using Net.Tortevik.PRINORA.Context.Model.Destination.Command;
using Net.Tortevik.PRINORA.Context.Model.Progress;

namespace Net.Tortevik.PRINORA.Context.Model.Destination
{
    /// <summary>
    /// Asks the service to connect to a server and say what it found (an SFTP server's key fingerprint), for
    /// the fingerprint window.
    /// </summary>
    public class RequestFingerprintModel : ModelBase
    {
        private IReadOnlyList<RequestDataItem> _data;
        private string _errorMessage;

        public RequestFingerprintModel(BaseJobDestinationInfoModel destination, string protocolName, string address, IDictionary<string, string> parameters)
        {
            Destination = destination;
            ProtocolName = protocolName;
            Address = address;
            Parameters = parameters ?? new Dictionary<string, string>();
            RequestFingerprintCommand = new RequestFingerprintCommand(this);
        }

        public BaseJobDestinationInfoModel Destination { get; }

        public string ProtocolName { get; }

        public string Address { get; }

        internal IDictionary<string, string> Parameters { get; }

        public ValueModel<ProgressStatus> ProgressStatus { get; } = new ValueModel<ProgressStatus>(Progress.ProgressStatus.NONE);

        /// <summary>What the server showed, by name (ServerPublicKeyFingerprint).</summary>
        public IReadOnlyList<RequestDataItem> Data
        {
            get => _data;
            internal set => SetProperty(ref _data, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            internal set => SetProperty(ref _errorMessage, value);
        }

        public RequestFingerprintCommand RequestFingerprintCommand { get; }

        internal void Take(IDictionary<string, string> data) => Data = (data ?? new Dictionary<string, string>()).Select(x => new RequestDataItem(x.Key, x.Value)).ToList();
    }

    /// <summary>A value the service reported, by name.</summary>
    public class RequestDataItem
    {
        public RequestDataItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; }

        public string Value { get; }
    }
}
