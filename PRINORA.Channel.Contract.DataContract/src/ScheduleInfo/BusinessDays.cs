/*
 * Seven independent flags, one per weekday from Monday to Sunday, so any subset of days can be
 * marked and all of them can be false at once.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.ScheduleInfo
{
    [DataContract]
    public class BusinessDays
    {
        [DataMember]
        public bool Monday { get; set; }

        [DataMember]
        public bool Tuesday { get; set; }

        [DataMember]
        public bool Wednesday { get; set; }

        [DataMember]
        public bool Thursday { get; set; }

        [DataMember]
        public bool Friday { get; set; }

        [DataMember]
        public bool Saturday { get; set; }

        [DataMember]
        public bool Sunday { get; set; }
    }
}
