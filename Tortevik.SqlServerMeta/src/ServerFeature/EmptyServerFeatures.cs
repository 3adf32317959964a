/*
 * Null-object feature set: every member is virtual and returns an empty array, an empty sequence
 * or a null DefaultUser, so a subclass overrides only what it supports.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class EmptyServerFeatures : ISqlServerFeatures
    {
        public virtual BackupType[] AvailableBackupTypes => new BackupType[0];

        public virtual string[] AvailableValueSuccessBackupTypeVar => new string[0];

        public virtual string DefaultUser => null;

        public virtual IEnumerable<string> GetBackupFileExtensions()
        {
            // yield break gives an empty sequence rather than null, so callers can enumerate
            // without checks.
            yield break;
        }

        public virtual IEnumerable<string> GetBackupFileExtensionPatterns()
        {
            yield break;
        }

        public virtual IEnumerable<string> GetDatabaseBackupFileExtensions()
        {
            yield break;
        }

        public virtual IEnumerable<string> GetDatabaseBackupFileExtensionPatterns()
        {
            yield break;
        }
    }
}
