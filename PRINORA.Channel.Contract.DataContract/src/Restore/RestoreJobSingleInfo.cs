/*
 * A single restore item given by object name and a file path, with a new name and a flag for using
 * it.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreJobSingleInfo
    {
        [DataMember]
        public string ObjectName { get; set; }
        
        [DataMember]
        public string PathToFile { get; set; }
        
        [DataMember]
        public bool IsUseRenaming { get; set; }
        
        [DataMember]
        public string RenameTo { get; set; }
    }
}
