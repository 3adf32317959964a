/*
 * Byte data-contract script kind: CommandLine is 0 and the default, Sql is 1.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.Scripts
{
    [DataContract]
    public enum ScriptType : byte
    {
        [EnumMember]
        CommandLine,

        [EnumMember]
        Sql
    }
}
