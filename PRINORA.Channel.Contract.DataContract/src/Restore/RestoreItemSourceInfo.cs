/*
 * One restorable object, marked as a folder backup or not, with the array of restore points
 * available for it.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreItemSourceInfo
    {
        [DataMember]
        public string ObjectName { get; set; }

        [DataMember]
        public bool IsFolderBackup { get; set; }

        [DataMember]
        public RestorePointInfo[] RestorePointInfos { get; set; }
    }
}
