/*
 * Days of month for a schedule, with an enable flag and the days held as one string.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public class DaysOfMonthInfo
    {
        [DataMember]
        public bool IsEnabled { get; set; }

        [DataMember]
        public string Days { get; set; }
    }
}
