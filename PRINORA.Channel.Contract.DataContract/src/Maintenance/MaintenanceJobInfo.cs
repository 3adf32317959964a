/*
 * Job content for a maintenance job, adding scripts and common options to what the base job info
 * holds, each exposed as a serialized data member.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common;
using PRINORA.Channel.Contract.DataContract.JobInfo.Scripts;

namespace PRINORA.Channel.Contract.DataContract.Maintenance
{
    public class MaintenanceJobInfo : BaseJobInfo
    {
        [DataMember]
        public ScriptsInfo ScriptsInfo { get; set; }

        [DataMember]
        public CommonJobOptionsInfo MaintenanceOption { get; set; }
    }
}
