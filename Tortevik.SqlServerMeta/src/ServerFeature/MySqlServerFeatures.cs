/*
 * Describes a MySQL server: only full backups with status "FULL", .sql as the database backup
 * file, archive and executable extensions plus .sql for backup files, and "root" as default user.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class MySqlServerFeatures : ISqlServerFeatures
    {
        public const string BackupSqlFileExtension = ".sql";
        public const string FileExtensionPatternSql = @"\.sql";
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
        /// Regex forms of GetBackupFileExtensions in the same order; \.sql is escaped so the dot
        /// matches only a literal dot.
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

        /// <summary>
        /// Only the dump file itself; the archive types are left out here, unlike in
        /// GetBackupFileExtensions.
        /// </summary>
        public IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield return BackupSqlFileExtension;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield return FileExtensionPatternSql;
        }

        public string DefaultUser => "root";
     }
}
