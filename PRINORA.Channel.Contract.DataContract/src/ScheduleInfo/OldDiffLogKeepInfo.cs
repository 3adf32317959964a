/*
 * Keep period split into months and days, both plain integers.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public class OldDiffLogKeepInfo
    {
        [DataMember]
        public int KeepMonths { get; set; }

        [DataMember]
        public int KeepDays { get; set; }
    }
}
