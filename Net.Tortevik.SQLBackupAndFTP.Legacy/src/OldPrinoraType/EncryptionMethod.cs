using Current = PRINORA.Channel.Contract.DataContract.JobInfo.Compression.EncryptionMethod;

namespace PRINORA.Channel.Contract.Job.Config
{
    /// <summary>
    /// Encryption method of an old job's zip settings (ZipInfo.EncryptMethod) under the old contract's name; its
    /// members and values are the current EncryptionMethod's, to which the import hands it on.
    /// </summary>
    public enum EncryptionMethod : byte
    {
        None = Current.None,
        Compatible = Current.Compatible,
        WinZipAes = Current.WinZipAes
    }
}
