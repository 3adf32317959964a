/*
 * Settings of a restore job: one link destination, the restore job content and its schedule, on
 * top of the base settings.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreJobSettingsInfo : BaseJobSettingsInfo
    {
        [DataMember]
        public JobLinkDestinationShortInfo JobLinkDestinationShortInfo { get; set; }

        [DataMember]
        public RestoreJobInfo RestoreJobInfo { get; set; }

        /// <summary>
        /// Qualified because the bare name ScheduleInfo resolves to the namespace.
        /// </summary>
        [DataMember]
        public ScheduleInfo.ScheduleInfo ScheduleInfo { get; set; }
    }
}
