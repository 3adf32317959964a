/*
 * Reports a test outcome: a success flag, an optional message and optional string key-value data.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Email;

[DataContract]
public class TestResultInfo
{
    [DataMember]
    public bool IsSuccess { get; set; }

    [DataMember]
    public string? Message { get; set; }

    /// <summary>
    /// Nullable, so callers must handle a result that carries no data.
    /// </summary>
    [DataMember]
    public Dictionary<string, string>? Data { get; set; }
}
