namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Destination
{
    /// <summary>
    /// A destination of an old job file; the serializer picks the class by the item's Type attribute.
    /// </summary>
    public interface IDestinationConfiguration
    {
        BackupKeepInfo KeepInfo { get; }
    }
}
