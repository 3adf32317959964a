/*
 * Kinds of database backup, stored in one byte; zero means Unknown.
 */
namespace Tortevik.SqlServerMeta
{
    public enum BackupType : byte
    {
        Unknown = 0,
        Full = 1,
        Diff = 2,
        TranLog = 3
    }
}
