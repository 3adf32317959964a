/*
 * Describes a PostgreSQL server: only full backups, three database backup file types (.sql, .tar,
 * .custom), those added to the shared archive extensions, and "postgres" as default user. Each
 * extension constant has a regex twin with an escaped dot, and every list method yields the three
 * types in the same sql, tar, custom order.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class PostgreSqlServerFeatures : ISqlServerFeatures
    {
        public const string BackupSqlFileExtension = ".sql";
        /// <summary>
        /// Extension and pattern constants come in pairs; adding a format needs both constants and
        /// entries in all four list methods.
        /// </summary>
        public const string BackupTarFileExtension = ".tar";
        public const string BackupCustomFileExtension = ".custom";
        public const string FileExtensionPatternSql = @"\.sql";
        public const string FileExtensionPatternTar = @"\.tar";
        public const string FileExtensionPatternCustom = @"\.custom";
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
            yield return BackupTarFileExtension;
            yield return BackupCustomFileExtension;
        }

        /// <summary>
        /// Regex counterpart of GetBackupFileExtensions, entry for entry; the escaped dot makes
        /// \.tar match .tar but not xtar.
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
            yield return FileExtensionPatternTar;
            yield return FileExtensionPatternCustom;
        }

        public IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield return BackupSqlFileExtension;
            yield return BackupTarFileExtension;
            yield return BackupCustomFileExtension;
        }

        /// <summary>
        /// The narrow list: just the three dump formats.
        /// </summary>
        public IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield return FileExtensionPatternSql;
            yield return FileExtensionPatternTar;
            yield return FileExtensionPatternCustom;
        }

        public string DefaultUser => "postgres";
     }
}
