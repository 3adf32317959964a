/*
 * Describes Azure SQL: inherits the cloud backup lists, allows snapshots, and prefers Bacpac
 * exports.
 */
using Tortevik.SqlServerMeta.SqlServerInstanseFeature;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class AzureSqlServerFeatures : CloudSqlServerFeatures, ISqlServerEngineFeatures
    {
        public bool CanCreateSnapshot => true;

        public SqlServerExportType PreferExportType => SqlServerExportType.Bacpac;
     }
}
