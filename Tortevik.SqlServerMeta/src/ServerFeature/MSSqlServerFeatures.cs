/*
 * Describes a local SQL Server: full, differential and transaction-log backups, .bak as the only
 * database backup file, and .bak added to the shared archive and executable extensions for backup
 * files.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class MSSqlServerFeatures : ISqlServerFeatures
    {
        public const string BackupLocalFileExtension = ".bak";
        public const string FileExtensionPatternBak = @"\.bak";
        public BackupType[] AvailableBackupTypes => new[] {BackupType.Full, BackupType.Diff, BackupType.TranLog};

        /// <summary>
        /// Five accepted status strings, including copy-only forms of full and log backups, set
        /// against the three BackupType values above.
        /// </summary>
        public string[] AvailableValueSuccessBackupTypeVar => new[]
            {"FULL", "FULL_COPY", "DIFF", "TRAN_LOG", "TRAN_LOG_COPY"};

        /// <summary>
        /// Matches GetBackupFileExtensionPatterns position by position; the last entry is the plain
        /// .bak extension.
        /// </summary>
        public IEnumerable<string> GetBackupFileExtensions()
        {
            yield return ".7z";
            yield return ".zip.\\d";
            yield return ".7z.\\d";
            yield return ".zip";
            yield return ".z\\d";
            yield return ".exe";
            yield return BackupLocalFileExtension;
        }

        public IEnumerable<string> GetBackupFileExtensionPatterns()
        {
            yield return @"\.7z";
            yield return @"\.zip\.\d+";
            yield return @"\.7z\.\d+";
            yield return @"\.zip";
            yield return @"\.z\d+";
            yield return @"\.exe";
            yield return FileExtensionPatternBak;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield return BackupLocalFileExtension;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield return FileExtensionPatternBak;
        }

        /// <summary>
        /// Null leaves the user unset, as in the cloud features.
        /// </summary>
        public string DefaultUser => null;
     }
}
