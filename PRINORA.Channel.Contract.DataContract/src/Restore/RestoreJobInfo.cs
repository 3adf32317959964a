/*
 * Job content for a restore job: items to restore or a single item, the operation type, decryption
 * data and restore options, over the base job info.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.Compression;
using PRINORA.Channel.Contract.DataContract.Restore.RestoreOption;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreJobInfo : BaseJobInfo
    {
        [DataMember]
        public RestoreItemInfo[] RestoreItemInfos { get; set; }

        [DataMember]
        public RestoreJobSingleInfo RestoreJobSingleInfo { get; set; }
        
        [DataMember]
        public RestoreOperationType RestoreOpperationType { get; set; }

        /// <summary>
        /// Marked obsolete with error set to true, so any code that reads or writes this property
        /// fails to compile; DecryptionInfo takes its place.
        /// </summary>
        [DataMember]
        [System.Obsolete("Use DecryptionInfo property", true)]
        public EncryptionInfo EncryptionInfo { get; set; }

        [DataMember]
        public DecryptionInfo DecryptionInfo { get; set; }

        [DataMember]
        public RestoreJobOptions RestoreOptions { get; set; }
    }
}
