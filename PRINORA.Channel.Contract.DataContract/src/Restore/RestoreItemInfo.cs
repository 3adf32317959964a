/*
 * One item chosen for restore: the object name, a nullable point in time, and a new name paired
 * with the IsUseRenaming flag.
 */
using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreItemInfo
    {
        [DataMember]
        public DateTime? TimeStamp { get; set; }

        [DataMember]
        public string RestoreObjectName { get; set; }

        [DataMember]
        public string RenameTo { get; set; }

        [DataMember]
        public bool IsUseRenaming { get; set; }
    }
}
