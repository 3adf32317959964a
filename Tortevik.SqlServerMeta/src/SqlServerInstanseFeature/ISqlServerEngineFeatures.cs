/*
 * Extends the server features contract with snapshot support and a preferred export format.
 */
using Tortevik.SqlServerMeta.ServerFeature;

namespace Tortevik.SqlServerMeta.SqlServerInstanseFeature
{
    public interface ISqlServerEngineFeatures : ISqlServerFeatures
    {
        bool CanCreateSnapshot { get; }
        SqlServerExportType PreferExportType { get; }
    }

    /// <summary>
    /// Implicit values are Bacpac 0, Dacpac 1 and Sql 2, so a default value is Bacpac.
    /// </summary>
    public enum SqlServerExportType : byte
    {
        Bacpac,
        Dacpac,
        Sql
    }
}
