using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace Net.Tortevik.PRINORA.Context.Model.Inout
{
    public enum InoutStatus
    {
        None,
        InProgress,
        CompletedSuccessfully,
        Aborted
    }

    /// <summary>
    /// The configuration import and export that PRINORA.Migration runs for the program; the service tells how
    /// each ended (OperationConfigurationFinished).
    /// </summary>
    public class InoutModel : ModelBase
    {
        public InoutOperationModel ImportConfiguration { get; } = new InoutOperationModel();

        public InoutOperationModel ExportConfiguration { get; } = new InoutOperationModel();

        internal void Finished(InoutConfigurationInfo info)
        {
            var operation = info.OperationType == ConfigurationOperationType.Import ? ImportConfiguration : ExportConfiguration;
            operation.PathOfConfiguration = info.PathOfFile;
            operation.ErrorMessage = info.ErrorMessage;
            operation.Status = info.IsSuccess ? InoutStatus.CompletedSuccessfully : InoutStatus.Aborted;
        }
    }

    public class InoutOperationModel : ModelBase
    {
        private EnumSelectModel<InoutStatus> _status = InoutStatus.None;
        private string _errorMessage;
        private string _pathOfConfiguration;

        public EnumSelectModel<InoutStatus> Status
        {
            get => _status;
            set => SetProperty(ref _status, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            set => SetProperty(ref _errorMessage, value);
        }

        public string PathOfConfiguration
        {
            get => _pathOfConfiguration;
            set => SetProperty(ref _pathOfConfiguration, value);
        }
    }
}
