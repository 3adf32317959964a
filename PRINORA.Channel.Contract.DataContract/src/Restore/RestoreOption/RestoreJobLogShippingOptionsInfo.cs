/*
 * Log shipping options for a restore job: the log shipping type and whether, and at what TimeSpan
 * interval, a notification is asked for.
 */
using System;
using System.Runtime.Serialization;
using Tortevik.SqlServerMeta.Restore;

namespace PRINORA.Channel.Contract.DataContract.Restore.RestoreOption
{
    [DataContract]
    public class RestoreJobLogShippingOptionsInfo
    {
        [DataMember]
        public LogShippingType LogShippingType { get; set; }

        [DataMember]
        public bool NotifyMe { get; set; }

        [DataMember]
        public TimeSpan NotifyMeInterval { get; set; }
    }
}
