/*
 * Wraps the array of restorable objects as one serialized object.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Restore
{
    [DataContract]
    public class RestoreItemsSourceInfo
    {
        [DataMember]
        public RestoreItemSourceInfo[] Items { get; set; }
    }
}
