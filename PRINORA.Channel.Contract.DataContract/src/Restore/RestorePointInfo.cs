/*
 * One restore point: when it was taken and its backup type, stored as a raw byte.
 */
using System;
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestorePointInfo
    {
        [DataMember]
        public DateTime DateTime { get; set; }

        [DataMember]
        public byte BackupType { get; set; }
    }
}
