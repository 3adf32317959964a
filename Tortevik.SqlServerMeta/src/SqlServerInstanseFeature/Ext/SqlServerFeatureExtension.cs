namespace Tortevik.SqlServerMeta.SqlServerInstanseFeature.Ext
{
    public static class SqlServerFeatureExtension
    {
        /// <summary>
        /// Maps an export type to its file extension; any value other than Dacpac and Sql falls
        /// back to ".bacpac".
        /// </summary>
        public static string GetExtenstion(this SqlServerExportType sqlServerExportType) =>
            sqlServerExportType switch
            {
                (SqlServerExportType.Bacpac) => ".bacpac",
                (SqlServerExportType.Dacpac) => ".dacpac",
                (SqlServerExportType.Sql) => ".sql",
                _ => ".bacpac"
            };
    }
}
