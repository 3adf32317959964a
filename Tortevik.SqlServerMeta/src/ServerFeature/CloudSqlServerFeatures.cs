/*
 * Supplies backup metadata shared by cloud SQL Server targets: full backups only, the status
 * string "FULL", and file lists that add .bacpac and .dacpac to common archive and executable
 * extensions. The Azure and Amazon RDS feature classes inherit all of it.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class CloudSqlServerFeatures : ISqlServerFeatures
    {
        public const string BackupAzureFileExtension = ".bacpac";
        public const string DacpacAzureFileExtension = ".dacpac";
        public const string FileExtensionPatternBacpac = @"\.bacpac";
        public const string FileExtensionPatternDacpac = @"\.dacpac";
        /// <summary>
        /// Each access builds a new array, so a caller that edits the result changes nothing
        /// shared.
        /// </summary>
        public BackupType[] AvailableBackupTypes => new[] { BackupType.Full };

        public string[] AvailableValueSuccessBackupTypeVar => new[] { "FULL" };

        /// <summary>
        /// Lines up entry by entry with GetBackupFileExtensionPatterns, so an added extension needs
        /// its matching pattern too.
        /// </summary>
        public IEnumerable<string> GetBackupFileExtensions()
        {
            yield return ".7z";
            yield return ".zip.\\d";
            yield return ".7z.\\d";
            yield return ".zip";
            yield return ".z\\d";
            yield return ".exe";
            yield return BackupAzureFileExtension;
            yield return DacpacAzureFileExtension;
        }

        /// <summary>
        /// Regex forms of the extensions; for example \.zip\.\d+ matches .zip.001 and \.z\d+
        /// matches .z01.
        /// </summary>
        public IEnumerable<string> GetBackupFileExtensionPatterns()
        {
            yield return @"\.7z";
            yield return @"\.zip\.\d+";
            yield return @"\.7z\.\d+";
            yield return @"\.zip";
            yield return @"\.z\d+";
            yield return @"\.exe";
            yield return FileExtensionPatternBacpac;
            yield return FileExtensionPatternDacpac;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield return BackupAzureFileExtension;
            yield return DacpacAzureFileExtension;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield return FileExtensionPatternBacpac;
            yield return FileExtensionPatternDacpac;
        }

        public string DefaultUser => null;
     }
}
