namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    /// <summary>
    /// Archiver engine of an old job. Nothing converts it and no caller names a member, so only the default
    /// is known.
    /// </summary>
    public enum ArchiveEngine
    {
        Default
    }
}
