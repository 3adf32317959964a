/*
 * PostgreSQL constants: a script command marker string, the default database name and the default
 * port 5432.
 */
namespace Tortevik.SqlServerMeta.Defs
{
    public static class PostgreSqlServerDefs
    {
        public const string SelectDatabaseScriptCommand = "--@psql /c";
        public const string DefaultDbName = "postgres";
        public const ushort DefaultPort = 5432;
    }
}
