/*
 * Connection reply for SQL Server. It adds the default native compression, paired with a support
 * flag, and the server version.
 */
#region << Using >>

using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql;

#endregion

namespace PRINORA.Channel.Contract.DataContract.ConnectionResponse
{
    [DataContract]
    public class SqlConnectionResponseInfo : ConnectionResponseInfo
    {
        #region Public properties                                                          

        /// <summary>
        /// Tuple element names exist only at compile time. The serialized members are the
        /// ValueTuple fields Item1 and Item2.
        /// </summary>
        [DataMember]
        public (MsSqlNativeCompressionInfo Value, bool IsSupported) CompressionDefaultType { get; set; }

        [DataMember]
        public SqlServerVersion SqlServerVersion { get; set; }

        #endregion
    }
}
