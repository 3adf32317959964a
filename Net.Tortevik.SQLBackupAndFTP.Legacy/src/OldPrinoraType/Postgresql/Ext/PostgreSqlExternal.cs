/*
 * Maps the legacy PostgreSQL SSL mode onto the channel contract's SslMode, which offers fewer
 * choices.
 */
using System;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql.Ext
{
    public static class PostgreSqlExternal
    {
        public static SslMode ToDesktop(this PostgreSqlSslMode postgreSqlSslMode)
        {
            switch (postgreSqlSslMode)
            {
                // The enum's default value, for example an unset field, is treated the same as
                // Disable.
                case default(PostgreSqlSslMode):
                case PostgreSqlSslMode.Disable:
                    return SslMode.Disable;
                // Allow, Require and Prefer all become Require. Any legacy value not listed here
                // throws ArgumentOutOfRangeException.
                case PostgreSqlSslMode.Allow:
                    return SslMode.Require;
                case PostgreSqlSslMode.Require:
                    return SslMode.Require;
                case PostgreSqlSslMode.Prefer:
                    return SslMode.Require;
                default:
                    throw new ArgumentOutOfRangeException(nameof(postgreSqlSslMode), postgreSqlSslMode, null);
            }
        }
    }
}
