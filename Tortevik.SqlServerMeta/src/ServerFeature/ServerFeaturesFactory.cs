/*
 * Maps each ServerType to a fresh feature object and can enumerate one for every type except
 * Undefined.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortevik.SqlServerMeta.SqlServerInstanseFeature;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public static class ServerFeaturesFactory
    {
        public static ISqlServerFeatures GetServerFeatures(ServerType serverType)
        {
            // LocalSqlServer maps to the .bak features, while the cloud, remote, MySQL, phpMyAdmin
            // and PostgreSQL types get their own classes; each call creates a new instance.
            switch (serverType)
            {
                case ServerType.LocalSqlServer:
                    return new MSSqlServerFeatures();
                case ServerType.AzureSqlServer:
                    return new AzureSqlServerFeatures();
                case ServerType.AmazonRdsSqlServer:
                    return new AmazonRdsSqlServerFeatures();
                case ServerType.RemoteSqlServer:
                    return new RemoteMSSqlServerFeatures();
                case ServerType.MySqlServer:
                    return new MySqlServerFeatures();
                case ServerType.PhpMyAdminServer:
                    return new PhpMyAdminServerFeatures();
                case ServerType.PostgreSql:
                    return new PostgreSqlServerFeatures();
            }

            // Reached for Undefined and for any enum member without a case.
            throw new InvalidOperationException($"Server type is not supported: \"{serverType}\"");
        }

        public static IEnumerable<ISqlServerFeatures> GetAllServerFeatureses()
        {
            // Enumeration is lazy: a new ServerType without a case in GetServerFeatures throws
            // only when iteration reaches it.
            var x = Enum.GetValues(typeof(ServerType))
                .Cast<ServerType>()
                .Where(p => p != ServerType.Undefined);

            foreach (var serverType in x)
            {
                yield return GetServerFeatures(serverType);
                
            }
        }
    }
}
