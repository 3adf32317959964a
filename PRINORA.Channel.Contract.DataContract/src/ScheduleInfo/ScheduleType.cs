/*
 * Byte data-contract schedule kinds; NotDeained, value 0, is the default, followed by Direct 1,
 * Cron 2 and Occurs 3.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public enum ScheduleType : byte
    {
        [EnumMember]
        NotDeained,
        
        [EnumMember]
        Direct,

        [EnumMember]
        Cron,

        [EnumMember]
        Occurs,
    }
}
