using Net.Tortevik.PRINORA.Context.Model.Common;

namespace Net.Tortevik.PRINORA.Context.Legacy
{
    /// <summary>
    /// What the progress bar of an import shows: the file, the step and the percentage.
    /// </summary>
    public class ProgressImportModel : ModelBase
    {
        private string _pathOfFile;
        private bool _isActive;
        private double _percentOfDownload;
        private ImportStatus _importStatus;

        public string PathOfFile
        {
            get => _pathOfFile;
            set => SetProperty(ref _pathOfFile, value);
        }

        public bool IsActive
        {
            get => _isActive;
            set => SetProperty(ref _isActive, value);
        }

        public double PercentOfDownload
        {
            get => _percentOfDownload;
            set => SetProperty(ref _percentOfDownload, value);
        }

        public ImportStatus ImportStatus
        {
            get => _importStatus;
            set => SetProperty(ref _importStatus, value);
        }
    }
}
