/*
 * Byte-backed data-contract enums for SQL Server backup options: engine type, target server
 * version, handling of a broken backup chain, and native compression. In each, the first member is
 * value 0, so Default or Warning applies when a field is left unset.
 */
using PRINORA.Channel.Contract.DataContract.Enum;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql
{
    [DataContract]
    public enum TSqlEngineType : byte
    {
        [EnumMember]
        Default,

        [EnumMember]
        Standalone,

        [EnumMember]
        SqlAzureDatabase,
    }

    [DataContract]
    public enum SqlServerVersion : byte
    {
        [EnumMember]
        Default,

        /// <summary>
        /// Version80 is 1; each later member adds one, up to Version150 at 9.
        /// </summary>
        [EnumMember]
        Version80,

        [EnumMember]
        Version90,

        [EnumMember]
        Version100,

        [EnumMember]
        Version105,

        [EnumMember]
        Version110,

        [EnumMember]
        Version120,
        
        [EnumMember]
        Version130,

        [EnumMember]
        Version140,

        [EnumMember]
        Version150
    }

    [DataContract]
    public enum BrokenChainBehavior : byte
    {
        [EnumMember]
        Warning,

        [EnumMember]
        Error,

        [EnumMember]
        MakeFull
    }

    [DataContract]
    public enum MsSqlNativeCompressionInfo : byte
    {
        [EnumMember]
        Default,

        [EnumMember]
        Compress,

        [EnumMember]
        DontCompress
    }
}
