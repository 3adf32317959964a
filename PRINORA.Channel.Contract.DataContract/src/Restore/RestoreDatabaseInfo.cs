/*
 * Request to restore one backup object into a database with the given destination name, tied to a
 * process id and carrying a password.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreDatabaseInfo
    {
        [DataMember]
        public int ProcessId { get; set; }

        [DataMember]
        public long BackupObjectId { get; set; }

        [DataMember]
        public string DestinationDatabaseName { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
