/*
 * Serializable base for every kind of database credentials: id, display name, server type, an int
 * version and an optional process id. The derived classes set ServerType in their constructors and
 * fill Name after command-line loading.
 */
#region << Using >>

using System.Runtime.Serialization;
using Tortevik.SqlServerMeta;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    /// <summary>
    /// The seven KnownType entries let DataContractSerializer round-trip these subclasses where
    /// this base is declared, as in CredentialsTestArgsInfo. A subclass not listed here would fail
    /// to deserialize through the base.
    /// </summary>
    [DataContract]
    [KnownType(typeof(LocalSqlCredentialsInfo))]
    [KnownType(typeof(AzureSqlCredentialsInfo))]
    [KnownType(typeof(AmazonRdsSqlCredentialsInfo))]
    [KnownType(typeof(RemoteSqlCredentialsInfo))]
    [KnownType(typeof(LocalMySqlCredentialsInfo))]
    [KnownType(typeof(PhpMyAdminCredentialsInfo))]
    [KnownType(typeof(PostgreSqlCredentialsInfo))]
    public class CredentialsShortInfo
    {
        #region Public properties                                              

        [DataMember]
        public CredentialsId Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public ServerType ServerType { get; set; }

        [DataMember]
        public int Version { get; set; }

        [DataMember]
        public int? ProcessId { get; set; }

        #endregion
    }
}
