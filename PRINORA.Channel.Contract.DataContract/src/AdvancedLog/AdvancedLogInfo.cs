/*
 * Serializable settings for extended logging: whether it is active, where the log is written, and
 * which AdvancedLogLevel it records.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.AdvancedLog
{
    [DataContract]
    public class AdvancedLogInfo
    {
        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string PathOfLog { get; set; }

        [DataMember]
        public AdvancedLogLevel LogLevel { get; set; }
    }
}
