/*
 * Serializable settings shared by all job kinds. The KnownType attributes let the data contract
 * serializer carry JobSettingInfo, RestoreJobSettingsInfo or MaintenanceJobSettingsInfo instances
 * wherever this base type is declared.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.Maintenance;
using PRINORA.Channel.Contract.DataContract.Restore;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    [KnownType(typeof(JobSettingInfo))]
    [KnownType(typeof(RestoreJobSettingsInfo))]
    [KnownType(typeof(MaintenanceJobSettingsInfo))]
    public class BaseJobSettingsInfo
    {
        [DataMember]
        public bool HasValue { get; set; }

        /// <summary>
        /// Nullable, so null means no job id is set.
        /// </summary>
        [DataMember]
        public int? JobId { get; set; }
        [DataMember]
        public JobType JobType { get; set; }

        [DataMember]
        public string JobName { get; set; }

        [DataMember]
        public string ConnectionName { get; set; }

        [DataMember]
        public VersionInfo ServiceVersion { get; set; }

        [DataMember]
        public VersionInfo Trace { get; set; }
    }
}
