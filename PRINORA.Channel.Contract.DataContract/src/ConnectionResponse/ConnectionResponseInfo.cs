/*
 * Base reply to a connection request, carrying a credentials id and a job id. The derived replies
 * add DBMS-specific details.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.ConnectionResponse
{
    /// <summary>
    /// The KnownType entries let DataContractSerializer accept either derived reply where this base
    /// type is declared.
    /// </summary>
    [DataContract]
    [KnownType(typeof(SqlConnectionResponseInfo))]
    [KnownType(typeof(PostgresqlConnectionResponseInfo))]
    public class ConnectionResponseInfo
    {
        [DataMember]
        public int CredentialsId { get; set; }

        [DataMember]
        public long JobId { get; set; }
    }
}
