/*
 * Byte-backed data-contract options for the backup file format; DateAndTime has value 0 and is the
 * default, while NotSet is declared last and has value 5.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common
{
    [DataContract]
    public enum BackupFileFormatType : byte
    {
        [EnumMember]
        DateAndTime,

        [EnumMember]
        Date,

        [EnumMember]
        DayOfMonth,

        [EnumMember]
        DayOfWeek,

        [EnumMember]
        NameOnly,

        [EnumMember]
        NotSet
    }
}
