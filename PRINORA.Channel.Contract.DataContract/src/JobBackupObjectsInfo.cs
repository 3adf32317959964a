/*
 * Serializable bundle of a job's backup objects for one server and credential set. It holds the
 * ServerType, credential id and name, a backup id, per-object results and the job's objects.
 */
using System.Runtime.Serialization;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.DataContract.JobLog;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobBackupObjectsInfo
    {
        [DataMember]
        public ServerType ServerType { get; set; }

        [DataMember]
        public int CredentialsId { get; set; }

        [DataMember]
        public string CredentialName { get; set; }

        [DataMember]
        public long BackupId { get; set; }

        [DataMember]
        public JobBackupResultInfo[] JobBackupResults { get; set; }

        /// <summary>
        /// Declared as the base type, so derived instances such as BackupObjectInfo deserialize
        /// only if the serializer knows them as known types.
        /// </summary>
        [DataMember]
        public JobObjectBaseInfo[] JobObjects { get; set; }
    }
}
