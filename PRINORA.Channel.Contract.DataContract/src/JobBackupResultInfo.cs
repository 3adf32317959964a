/*
 * Serializable per-object backup result: id, ObjectType, short and full names, and the final
 * BackupObjectStatus. JobBackupObjectsInfo carries an array of these.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobBackupResultInfo
    {
        [DataMember]
        public long ObjectId { get; set; }

        [DataMember]
        public ObjectType ObjectType { get; set; }

        [DataMember]
        public string ObjectName { get; set; }

        [DataMember]
        public string FullObjectName { get; set; }

        [DataMember]
        public BackupObjectStatus BackupObjectStatus { get; set; }
    }
}
