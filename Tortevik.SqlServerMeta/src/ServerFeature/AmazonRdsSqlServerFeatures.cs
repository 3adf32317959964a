/*
 * Describes Amazon RDS SQL Server: inherits the cloud backup lists, reports no snapshot support,
 * and prefers Dacpac exports.
 */
using Tortevik.SqlServerMeta.SqlServerInstanseFeature;

namespace Tortevik.SqlServerMeta.ServerFeature
{
    public class AmazonRdsSqlServerFeatures : CloudSqlServerFeatures, ISqlServerEngineFeatures
    {
        public bool CanCreateSnapshot => false;

        public SqlServerExportType PreferExportType => SqlServerExportType.Dacpac;
     }
}
