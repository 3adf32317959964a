/*
 * Carries the full settings of one job across the contract boundary, bundling credentials,
 * destinations, notification, job content, schedule, restore-on-another-computer data, common
 * options and status on top of the base settings; only members marked DataMember are serialized.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials;
using PRINORA.Channel.Contract.DataContract.RestoreOnAnotherComputer;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobSettingInfo : BaseJobSettingsInfo
    {
        [DataMember]
        public SystemCredentialsInfo SystemCredentialsInfo { get; set; }

        [DataMember]
        public JobLinkDestinationShortInfo[] Destinations { get; set; }

        [DataMember]
        public EmailNotificationSetting EmailNotification { get; set; }

        [DataMember]
        public BackupJobInfo JobInfo { get; set; }

        /// <summary>
        /// The type is written with its namespace because the bare name ScheduleInfo here resolves
        /// to the namespace, not to the class.
        /// </summary>
        [DataMember]
        public ScheduleInfo.ScheduleInfo ScheduleInfo { get; set; }

        [DataMember]
        public RestoreOnAnother RestoreOnAnother { get; set; }
        
        [DataMember]
        public JobCommonSettingsInfo JobCommonSettings { get; set; }

        [DataMember]
        public JobStatus JobStatus { get; set; }
    }
}
