/*
 * Maps a server type to a new features object through an extension method, so callers can write
 * serverType.GetFeatures() and get the matching ISqlServerFeatures implementation.
 */
using System;

namespace Tortevik.SqlServerMeta.ServerFeature.Ext
{
    public static class FeatureExt
    {
        /// <summary>
        /// Returns a fresh instance on each call, and nothing is cached; Undefined gets an empty
        /// features object rather than an error.
        /// </summary>
        public static ISqlServerFeatures GetFeatures(this ServerType serverType)
        {
            ISqlServerFeatures serverFeatures;
            switch (serverType)
            {
                case ServerType.LocalSqlServer:
                    serverFeatures = new MSSqlServerFeatures();
                    break;
                case ServerType.AzureSqlServer:
                    serverFeatures = new AzureSqlServerFeatures();
                    break;
                case ServerType.AmazonRdsSqlServer:
                    serverFeatures = new AmazonRdsSqlServerFeatures();
                    break;
                case ServerType.RemoteSqlServer:
                    serverFeatures = new RemoteMSSqlServerFeatures();
                    break;
                case ServerType.MySqlServer:
                    serverFeatures = new MySqlServerFeatures();
                    break;
                case ServerType.PhpMyAdminServer:
                    serverFeatures = new PhpMyAdminServerFeatures();
                    break;
                case ServerType.PostgreSql:
                    serverFeatures = new PostgreSqlServerFeatures();
                    break;
                case ServerType.Undefined:
                    serverFeatures = new EmptyServerFeatures();
                    break;
                // Reached by any ServerType value outside the named members, for example
                // (ServerType)9 cast from a byte; a newly added enum member also lands here until
                // a case is written for it.
                default:
                    throw new InvalidOperationException($"Can't get database server features. Server type is not supported: {serverType}. Converter: {typeof(FeatureExt)}");
            }
            return serverFeatures;
        }
    }
}
