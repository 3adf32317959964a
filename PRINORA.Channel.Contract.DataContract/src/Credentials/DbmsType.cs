/*
 * Database server kinds with the command-line spellings CliFactory accepts for each. Several
 * aliases map to one value, and matching is exact and case-sensitive, so "mssql" and "sql" both
 * give SqlServerLocal while "MSSQL" matches nothing.
 */
using PRINORA.Channel.Contract.Cli;

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    public enum DbmsType
    {
        /// <summary>
        /// None carries no CliEnumMember, so no command-line text can select it; CastEnum throws
        /// CliEnumNotFoundException instead.
        /// </summary>
        None = 0,

        [CliEnumMember("sql-server-local")]
        [CliEnumMember("sql_server_local")]
        [CliEnumMember("sql-server")]
        [CliEnumMember("sql_server")]
        [CliEnumMember("sql")]
        [CliEnumMember("mssql")]
        SqlServerLocal = 1,

        [CliEnumMember("sql-server-azure")]
        [CliEnumMember("sql_server_azure")]
        [CliEnumMember("sql-azure")]
        [CliEnumMember("sql_azure")]
        [CliEnumMember("azure")]
        SqlServerAzure = 2,

        /// <summary>
        /// Unlike the local, Azure and Amazon entries, there is no "sql_server_remote" underscore
        /// alias here.
        /// </summary>
        [CliEnumMember("sql-server-remote")]
        [CliEnumMember("sql-remote")]
        [CliEnumMember("sql_remote")]
        SqlServerRemote = 3,

        [CliEnumMember("mysql")]
        MySql = 4,

        [CliEnumMember("mysql-phpmyadmin")]
        [CliEnumMember("mysql_phpmyadmin")]
        MySqlPhpMyAdmin = 5,

        [CliEnumMember("postgresql")]
        [CliEnumMember("pgsql")]
        PostgreSql = 6,

        [CliEnumMember("sql-server-amazon")]
        [CliEnumMember("sql_server_amazon")]
        [CliEnumMember("sql-amazon")]
        [CliEnumMember("sql_amazon")]
        [CliEnumMember("amazon")]
        SqlServerAmazon = 7
    }
}
