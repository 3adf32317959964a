namespace Net.Tortevik.PRINORA.Context.Model.Destination
{
    /// <summary>
    /// The kinds of destination as the program shows them: the service's kinds (same numbers), and File, a backup
    /// file on this computer that a restore job can start from.
    /// </summary>
    public enum DestinationType
    {
        Unknown = 0,
        Folder = 1,
        Ftp = 2,
        AmazonS3 = 3,
        Dropbox = 4,
        GoogleDrive = 5,
        OneDrive = 6,
        Box = 7,
        WindowsAzureBlob = 8,
        OneDriveForBusiness = 9,
        BackBlaze = 10,
        YandexDisk = 11,
        S3Compatible = 12,
        File = 100
    }

    public static class DestinationTypeExt
    {
        public static global::PRINORA.Channel.Contract.DataContract.Enum.DestinationType ToService(this DestinationType type) => (global::PRINORA.Channel.Contract.DataContract.Enum.DestinationType)(short)type;

        public static DestinationType ToApplication(this global::PRINORA.Channel.Contract.DataContract.Enum.DestinationType type) => (DestinationType)(int)type;
    }
}
