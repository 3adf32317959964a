/*
 * Connection reply for PostgreSQL. On top of the base ids, it adds the System.Version of pg_dump.
 */
#region << Using >>

using System;
using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.ConnectionResponse
{
    [DataContract]
    public class PostgresqlConnectionResponseInfo : ConnectionResponseInfo
    {
        [DataMember]
        public Version PgDumpVersion { get; set; }
    }
}
