/*
 * Serializable result of a configuration operation: which ConfigurationOperationType ran, whether
 * it succeeded, an error message and the file path involved.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class InoutConfigurationInfo
    {
        [DataMember]
        public ConfigurationOperationType OperationType { get; set; }

        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public string ErrorMessage { get; set; }

        [DataMember]
        public string PathOfFile { get; set; }

    }
}
