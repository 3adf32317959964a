/*
 * Returns engine settings, meaning snapshot support and preferred export type, for the remote,
 * Azure and Amazon RDS SQL Server types.
 */
using System;
using Tortevik.SqlServerMeta.ServerFeature;

namespace Tortevik.SqlServerMeta.SqlServerInstanseFeature
{
    public static class SqlServerEngineFeatureFactory
    {
        public static ISqlServerEngineFeatures GetFeatures(ServerType serverType)
        {
            switch (serverType)
            {
                case ServerType.RemoteSqlServer:
                    return new RemoteMSSqlServerFeatures();
                case ServerType.AzureSqlServer:
                    return new AzureSqlServerFeatures();
                case ServerType.AmazonRdsSqlServer:
                    return new AmazonRdsSqlServerFeatures();
            }
            // Every other type throws, including LocalSqlServer, which ServerFeaturesFactory does
            // accept.
            throw new InvalidOperationException($"SQL Server type is not supported: \"{serverType}\".");
        }
    }
}
