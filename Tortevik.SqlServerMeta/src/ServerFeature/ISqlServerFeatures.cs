/*
 * Contract each server's features class fills in: supported backup types, backup file extensions
 * as literal strings and as regex patterns, and a default user name.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public interface ISqlServerFeatures
    {
        BackupType[] AvailableBackupTypes { get; }
        string[] AvailableValueSuccessBackupTypeVar { get; }
        IEnumerable<string> GetBackupFileExtensions();
        IEnumerable<string> GetBackupFileExtensionPatterns();
        IEnumerable<string> GetDatabaseBackupFileExtensions();
        IEnumerable<string> GetDatabaseBackupFileExtensionPatterns();
        string DefaultUser { get; }
	}
}
