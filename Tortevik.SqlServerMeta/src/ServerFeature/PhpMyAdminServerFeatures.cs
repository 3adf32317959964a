/*
 * Describes a phpMyAdmin-managed server with the same values as the MySQL features: full backups
 * only, .sql dumps, common archive extensions and "root" as default user.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class PhpMyAdminServerFeatures : ISqlServerFeatures
    {
        public const string BackupSqlFileExtension = ".sql";
        public const string FileExtensionPatternSql = @"\.sql";
        public BackupType[] AvailableBackupTypes => new[] { BackupType.Full };

        public string[] AvailableValueSuccessBackupTypeVar => new[] { "FULL" };

        /// <summary>
        /// Archive, split-archive and executable extensions come first, then .sql; the pattern list
        /// follows the same order.
        /// </summary>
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
        /// Only .sql, without the archive and executable entries the wider list carries.
        /// </summary>
        public IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield return BackupSqlFileExtension;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield return FileExtensionPatternSql;
        }

        /// <summary>
        /// Default login "root", unlike the null of the SQL Server feature sets.
        /// </summary>
        public string DefaultUser => "root";
     }
}
