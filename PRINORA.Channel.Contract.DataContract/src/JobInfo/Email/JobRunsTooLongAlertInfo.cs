/*
 * Holds an on switch and a TimeSpan timeout for an alert about long-running jobs.
 */
using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email;

[DataContract]
public class JobRunsTooLongAlertInfo
{
    [DataMember]
    public bool IsEnabled { get; set; }

    [DataMember]
    public TimeSpan Timeout { get; set; }
}
