/*
 * Serializable outcome of a finished download: an EndDownloadStatus value and a message text.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class DownloadEndInfo
    {
        [DataMember]
        public EndDownloadStatus DownloadEndStatus { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
