/*
 * Serializable settings shared across jobs: a temporary folder path and the IsInstalled7Zip flag.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class JobCommonSettingsInfo
    {
        [DataMember]
        public string TempFolder { get; set; }

        [DataMember]
        public bool IsInstalled7Zip { get; set; }
    }
}
