/*
 * Serializable record of one job execution: its id, backup and restore types, start time,
 * JobStatus and size, plus four object counters.
 */
using System;
using System.Runtime.Serialization;
using Tortevik.SqlServerMeta.Restore;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobExecInfo
    {
        [DataMember]
        public long Id { get; set; }

        [DataMember]
        public BackupType BackupType { get; set; }

        [DataMember]
        public RestoreType RestoreType { get; set; }

        /// <summary>
        /// Success and failure counts each come as two separate members. Nothing in this class
        /// keeps them in step with each other.
        /// </summary>
        [DataMember]
        public int ObjectSuccess { get; set; }

        [DataMember]
        public int ObjectSuccessResult { get; set; }

        [DataMember]
        public int ObjectNoSuccess { get; set; }

        [DataMember]
        public int ObjectNoSuccessResult { get; set; }

        [DataMember]
        public DateTime StartTime { get; set; }

        [DataMember]
        public JobStatus JobStatus { get; set; }

        [DataMember]
        public long Size { get; set; }

    }
}
