/*
 * Settings of a maintenance job: its schedule, status and maintenance content on top of the base
 * settings.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;

namespace PRINORA.Channel.Contract.DataContract.Maintenance
{
    public class MaintenanceJobSettingsInfo: BaseJobSettingsInfo
    {
        /// <summary>
        /// Qualified because the bare name ScheduleInfo resolves to the namespace of that name.
        /// </summary>
        [DataMember]
        public ScheduleInfo.ScheduleInfo ScheduleInfo { get; set; }

        [DataMember]
        public JobStatus JobStatus { get; set; }

        [DataMember]
        public MaintenanceJobInfo MaintenanceJobInfo { get; set; }
    }
}
