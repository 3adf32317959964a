using System;
using Net.Tortevik.PRINORA.Context.Model.Common;
using PRINORA.Channel.Contract.DataContract.JobInfo.Compression;

namespace Net.Tortevik.PRINORA.Context.Model.Job.JobInfo.Compression
{
    /// <summary>How a job's backups are compressed, and split into files of at most MaxFileSize bytes.</summary>
    public class CompressionInfoModel : ModelBase, ICloneable
    {
        private readonly CompressionInfo _info;
        private bool _enabled;
        private CompressionLevel _compressionLevel;
        private CompressionMethod _compressionMethod;
        private CompressionPriority _compressionPriority;
        private long? _maxFileSize;

        public CompressionInfoModel(CompressionInfo info)
        {
            _info = info ?? new CompressionInfo();
            _enabled = _info.Enabled;
            _compressionLevel = _info.CompressionLevel;
            _compressionMethod = _info.CompressionMethod;
            _compressionPriority = _info.CompressionPriority;
            _maxFileSize = _info.MaxFileSize;
        }

        public bool Enabled { get => _enabled; set => SetProperty(ref _enabled, value); }

        public CompressionLevel CompressionLevel { get => _compressionLevel; set => SetProperty(ref _compressionLevel, value); }

        public CompressionMethod CompressionMethod { get => _compressionMethod; set => SetProperty(ref _compressionMethod, value); }

        public CompressionPriority CompressionPriority { get => _compressionPriority; set => SetProperty(ref _compressionPriority, value); }

        /// <summary>The largest file a backup is split into; none keeps it whole.</summary>
        public long? MaxFileSize { get => _maxFileSize; set => SetProperty(ref _maxFileSize, value); }

        public object Clone() => new CompressionInfoModel(ToInfo());

        internal CompressionInfo ToInfo()
        {
            return new CompressionInfo
            {
                Enabled = Enabled,
                CompressionLevel = CompressionLevel,
                CompressionMethod = CompressionMethod,
                CompressionPriority = CompressionPriority,
                MaxFileSize = MaxFileSize,
                CommandLine = _info.CommandLine,
                IsEncryptionEnabled = _info.IsEncryptionEnabled,
                Password = _info.Password,
                EncryptionMethod = _info.EncryptionMethod,
                EncryptionStrength = _info.EncryptionStrength
            };
        }
    }
}
