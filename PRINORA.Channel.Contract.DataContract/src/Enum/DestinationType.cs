/*
 * Data-contract enum of storage destination kinds, backed by short rather than byte. Each member
 * carries an explicit number from Unknown 0 to S3Compatible 12, so reordering the lines would not
 * change any stored value.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    [DataContract]
    public enum DestinationType : short
    {
        [EnumMember]
        Unknown = 0,

        [EnumMember]
        Folder = 1,

        [EnumMember]
        Ftp = 2,

        [EnumMember]
        AmazonS3 = 3,

        [EnumMember]
        Dropbox = 4,

        [EnumMember]
        GoogleDrive = 5,

        [EnumMember]
        OneDrive = 6,

        [EnumMember]
        Box = 7,

        [EnumMember]
        WindowsAzureBlob = 8,

        [EnumMember]
        OneDriveForBusiness = 9,

        [EnumMember]
        BackBlaze = 10,

        [EnumMember]
        YandexDisk = 11,

        [EnumMember]
        S3Compatible = 12
    }
}
