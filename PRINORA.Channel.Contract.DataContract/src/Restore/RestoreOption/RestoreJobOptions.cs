/*
 * Restore options, extending the common job options with the restore job type, log shipping
 * options and schedule options; the job type comes from the SqlServerMeta restore namespace.
 */
using System.Runtime.Serialization;
using Tortevik.SqlServerMeta.Restore;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common;

namespace PRINORA.Channel.Contract.DataContract.Restore.RestoreOption
{
    [DataContract]
    public class RestoreJobOptions : CommonJobOptionsInfo
    {
        [DataMember]
        public RestoreJobType RestoreJobType { get; set; }
        
        [DataMember]
        public RestoreJobLogShippingOptionsInfo RestoreJobLogShippingOptionsInfo { get; set; }

        [DataMember]
        public RestoreJobScheduleOptionInfo RestoreJobScheduleOptionsInfo { get; set; }
    }
}
