/*
 * Builds the right credentials object from command-line arguments in two passes over the same
 * array. The first pass loads DbmsInfo only to read the DBMS type. The second pass loads the
 * concrete credentials type chosen by that value. The result is returned as the shared base type.
 */
#region << Using >>

using System;
using PRINORA.Channel.Contract.Cli;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Credentials
{
    public static class CliCredentialsFactory
    {
        #region Public methods                                                 

        /// <summary>
        /// For example, a MySql type yields a LocalMySqlCredentialsInfo. Any type not listed,
        /// including DbmsType.None, throws ArgumentOutOfRangeException carrying the offending
        /// value.
        /// </summary>
        public static CredentialsShortInfo LoadCredentialsInfo(string[] args)
        {
            // This reads only the DBMS type. The full args array is passed again below, so the
            // chosen type sees every option.
            var dbmsInfo = CliFactory.Load<DbmsInfo>(args);

            switch (dbmsInfo.DbmsType)
            {
                case DbmsType.SqlServerLocal:
                    return CliFactory.Load<LocalSqlCredentialsInfo>(args);
                case DbmsType.SqlServerRemote:
                    return CliFactory.Load<RemoteSqlCredentialsInfo>(args);
                case DbmsType.SqlServerAzure:
                    return CliFactory.Load<AzureSqlCredentialsInfo>(args);
                case DbmsType.SqlServerAmazon:
                    return CliFactory.Load<AmazonRdsSqlCredentialsInfo>(args);
                case DbmsType.MySql:
                    return CliFactory.Load<LocalMySqlCredentialsInfo>(args);
                case DbmsType.MySqlPhpMyAdmin:
                    return CliFactory.Load<PhpMyAdminCredentialsInfo>(args);
                case DbmsType.PostgreSql:
                    return CliFactory.Load<PostgreSqlCredentialsInfo>(args);
                default:
                    throw new ArgumentOutOfRangeException(nameof(dbmsInfo.DbmsType), dbmsInfo.DbmsType, "The DBMS type is not supported.");
            }
        }

        #endregion
    }
}
