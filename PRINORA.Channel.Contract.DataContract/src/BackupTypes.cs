/*
 * Serializable set of independent flags, one each for Full, Diff, Tran and Folder, which can be
 * set in any combination.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class BackupTypes
    {
        [DataMember]
        public bool Full { get; set; }
        [DataMember]
        public bool Diff { get; set; }
        [DataMember]
        public bool Tran { get; set; }
        [DataMember]
        public bool Folder { get; set; }
    }
}
