/*
 * Schedule option for a restore job holding just the KeepFilesLocal flag.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore.RestoreOption
{
    [DataContract]
    public class RestoreJobScheduleOptionInfo
    {
        [DataMember]
        public bool KeepFilesLocal { get; set; }
    }
}
