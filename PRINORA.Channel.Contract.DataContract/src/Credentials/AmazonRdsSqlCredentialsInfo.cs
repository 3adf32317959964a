/*
 * Credentials for an Amazon RDS SQL Server instance, loaded from the command line or by
 * serialization. The constructor fixes the server type. The CliAfterLoad method then copies the
 * server name into the inherited Name.
 */
#region << Using >>

using System.Runtime.Serialization;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    [DataContract]
    public class AmazonRdsSqlCredentialsInfo : CredentialsShortInfo
    {
        #region Builder                                                

        /// <summary>
        /// DataContractSerializer does not run constructors when deserializing. After
        /// deserialization, ServerType comes from the serialized data, not from this assignment.
        /// </summary>
        public AmazonRdsSqlCredentialsInfo()
        {
            ServerType = ServerType.AmazonRdsSqlServer;
        }

        #endregion

        #region Public propertis                                                         

        /// <summary>
        /// Both --name and --host, and their short forms, fill this one property.
        /// </summary>
        [DataMember]
        [CliArgument("--name", true)]
        [CliArgument("-n", false)]
        [CliArgument("--host", true)]
        [CliArgument("-h", false)]
        [CliRequired]
        public string ServerName { get; set; }

        [DataMember]
        [CliArgument("--user", true)]
        [CliArgument("-u", false)]
        [CliRequired]
        public string UserName { get; set; }

        [DataMember]
        [CliArgument("--password", true)]
        [CliArgument("-p", false)]
        [CliRequired]
        public string Password { get; set; }

        #endregion

        #region Public methods                                                 

        /// <summary>
        /// Copies ServerName into Name. If this runs before ServerName is set, Name becomes null.
        /// </summary>
        [CliAfterLoad]
        internal void CliAfterLoad()
        {
            Name = ServerName;
        }

        #endregion
    }
}
