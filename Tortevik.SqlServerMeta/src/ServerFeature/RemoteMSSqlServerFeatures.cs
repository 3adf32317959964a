/*
 * Describes a remote SQL Server: full backups only, .sql scripts as database backup files, "sa" as
 * default user, no snapshots, and Bacpac as preferred export. It implements both the backup and
 * engine interfaces itself rather than inheriting the cloud lists, so both factories return it for
 * RemoteSqlServer.
 */
using System.Collections.Generic;
using Tortevik.SqlServerMeta.SqlServerInstanseFeature;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class RemoteMSSqlServerFeatures : ISqlServerEngineFeatures, ISqlServerFeatures
    {
        public const string BackupSqlFileExtension = ".sql";
        public const string FileExtensionPatternSql = @"\.sql";
        /// <summary>
        /// Only full backups, matching the single "FULL" status value below.
        /// </summary>
        public BackupType[] AvailableBackupTypes => new[] { BackupType.Full };

        public string[] AvailableValueSuccessBackupTypeVar => new[] { "FULL" };

        public IEnumerable<string> GetBackupFileExtensions()
        {
            yield return ".7z";
            yield return ".zip.\\d";
            yield return ".7z.\\d";
            yield return ".zip";
            yield return ".z\\d";
            yield return ".exe";
            yield return BackupSqlFileExtension;
        }

        /// <summary>
        /// Same order as GetBackupFileExtensions; \.zip\.\d+ covers numbered parts such as
        /// .zip.002.
        /// </summary>
        public IEnumerable<string> GetBackupFileExtensionPatterns()
        {
            yield return @"\.7z";
            yield return @"\.zip\.\d+";
            yield return @"\.7z\.\d+";
            yield return @"\.zip";
            yield return @"\.z\d+";
            yield return @"\.exe";
            yield return FileExtensionPatternSql;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield return BackupSqlFileExtension;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield return FileExtensionPatternSql;
        }

        /// <summary>
        /// Default login for this type, where the other SQL Server feature sets leave it null.
        /// </summary>
        public string DefaultUser => "sa";
        public bool CanCreateSnapshot => false;

        public SqlServerExportType PreferExportType => SqlServerExportType.Bacpac;
     }
}
