/*
 * Request to restore one backup object into a destination folder path, tied to a process id and
 * carrying a password.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreFolderInfo
    {
        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public long BackupObjectId { get; set; }

        [DataMember]
        public string DestinationFolderPath { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
