/*
 * Converts legacy job, run and server records into the contract objects the channel uses: a backup
 * job, its schedule and its server credentials. ToJobInfo fills every section of the new job from
 * the legacy one and picks database-specific backup options by testing the legacy job's runtime
 * type. ToCredentials uses the same kind of type test to hand the job's server record to one of
 * three ToCredentialsInfo overloads, while ToScheduleInfo stands alone. Each conversion logs its
 * input at Debug, builds the result inside a try, logs and rethrows any exception, then logs the
 * result. No state is shared beyond the logger property.
 */
using System;
using System.ComponentModel;
using System.Linq;
using NLog;
using Tortevik.SqlServerMeta;
using PRINORA.Channel.Contract.DataContract;
using PRINORA.Channel.Contract.DataContract.Credentials;
using PRINORA.Channel.Contract.DataContract.JobInfo;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql;
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql;
using PRINORA.Channel.Contract.DataContract.JobInfo.Compression;
using PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup;
using PRINORA.Channel.Contract.DataContract.JobInfo.Email;
using PRINORA.Channel.Contract.DataContract.JobInfo.FolderBackup;
using PRINORA.Channel.Contract.DataContract.JobInfo.Scripts;
using PRINORA.Channel.Contract.DataContract.ScheduleInfo;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Postgresql.Ext;
using Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Sql;
using BaseJobInfo = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.BaseJobInfo;
using BackupType = PRINORA.Channel.Contract.DataContract.BackupType;
using EmailInfo = PRINORA.Channel.Contract.DataContract.JobInfo.Email.EmailInfo;
using SslMode = PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql.SslMode;
using MySqlJobInfo = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql.MySqlJobInfo;
using MySqlServerInfo = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.MySql.MySqlServerInfo;
using SqlJobInfo = Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType.Sql.SqlJobInfo;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.Business.Ext
{
    public static partial class ImportExternal
    {
        /// <summary>
        /// Builds the job section by section, starting with email, so a null Email, SuccessMail or
        /// FailureMail fails before anything else is mapped. Any exception from any step reaches
        /// the catch at the end, which logs it and rethrows, so a caller never receives a
        /// half-filled job.
        /// </summary>
        internal static BackupJobInfo ToJobInfo(this BaseJobInfo jobInfo)
        {
            Log.Debug("{0}. JobInfo: \"{1}\"", nameof(ToJobInfo), jobInfo);
            BackupJobInfo result;

            try
            {
                result = new BackupJobInfo();
                // One set of SMTP settings serves both notifications. The legacy format keeps one
                // per mail kind. If the success address is null or empty, the FailureMail entry is
                // used; otherwise the SuccessMail entry is used.
                var smtpInfo = string.IsNullOrEmpty(jobInfo.Email.SuccessMail.AddressTo)
                    ? jobInfo.Email.FailureMail
                    : jobInfo.Email.SuccessMail;

                // The SMTP type rule: ZeroConfig gives Automatic, otherwise a server name exactly
                // equal to "smtp.gmail.com" gives GMail and anything else gives Custom. The
                // match is ordinal and case-sensitive. A null SmtpServer with ZeroConfig off
                // throws here; the catch below logs it and rethrows. Full and Folder notifications
                // are always switched on. Diff and Tran follow the legacy flags.
                result.EmailInfo = new EmailInfo
                {
                    Enabled = jobInfo.Email.Enabled,
                    Failure = jobInfo.Email.FailureMail.AddressTo,
                    Success = jobInfo.Email.SuccessMail.AddressTo,
                    EmailAdvancedSettingsInfo = new EmailAdvancedSettingsInfo
                    {
                        EmailType = jobInfo.Email.ZeroConfig
                            ? EmailType.Automatic
                            : smtpInfo.SmtpServer.Equals("smtp.gmail.com")
                                ? EmailType.GMail
                                : EmailType.Custom,
                        EnableSsl = smtpInfo.EnableSsl,
                        Password = smtpInfo.XmlPassword,
                        UserName = smtpInfo.SmtpUser,
                        SmtpMailServer = smtpInfo.SmtpServer,
                        FromEmail = smtpInfo.AddressFrom,
                        IsActiveAuth = !string.IsNullOrEmpty(smtpInfo.SmtpUser),
                        PortMailServer = smtpInfo.SmtpPort
                    },
                    BackupTypes = new BackupTypes
                    {
                        Full = true,
                        Diff = jobInfo.Email.SendOnDiffSuccess,
                        Tran = jobInfo.Email.SendOnTranSuccess,
                        Folder = true
                    }
                };
                // Generic SQL Server options are only a baseline: for MySQL and PostgreSQL jobs
                // the branches below replace BackupOptionsInfo entirely, so these three flags
                // survive only for other job types. When BackupOption is null and the job is
                // neither MySQL nor PostgreSQL, this method assigns nothing to BackupOptionsInfo.
                if (jobInfo.BackupOption != null)
                {
                    result.BackupOptionsInfo = new LocalSqlBackupOptionsInfo
                    {
                        CopyOnly = jobInfo.BackupOption.CopyOnly,
                        EnableCheckSum = jobInfo.BackupOption.EnableCheckSum,
                        VerifyAfterBackup = jobInfo.BackupOption.VerifyAfterBackup
                    };
                }

                // MySQL is tested first and PostgreSQL only in the else branch, so at most one
                // database-specific option set is built.
                var mySqlJobInfo = jobInfo as MySqlJobInfo;
                if (mySqlJobInfo != null)
                {
                    // The connection kind picks the option class. TCP/IP servers get
                    // MySqlBackupOptionsInfo, which alone carries LockTables, MaxAllowedPacket,
                    // extra command-line parameters, NoCreateDatabaseStatement and PasswordInEnv;
                    // phpMyAdmin servers get PhpMyAdminBackupOptionsInfo, which alone carries
                    // SqlMaxQuerySize, CharSet and SqlAutoIncrement. Both read the same
                    // SQLExportOptions object.
                    switch (mySqlJobInfo.SqlServer.SqlServerType)
                    {
                        case SqlServerType.MySQLTcpIpServer:
                            var options = mySqlJobInfo.SqlServer.SQLExportOptions;
                            // SqlType is converted by its numeric value, here and in the
                            // phpMyAdmin branch, so the legacy enum and PhpMyAdminSqlType have to
                            // keep matching underlying numbers. The source property SqlIfNotExists
                            // lands on the target's SqlIfNoExists.
                            result.BackupOptionsInfo = new MySqlBackupOptionsInfo
                            {
                                SqlType = (PhpMyAdminSqlType)options.SqlType,
                                LockTables = options.LockTables,
                                SqlData = options.SqlData,
                                SqlCompatibility = options.SQLCompatibility,
                                ExtraCommandLineParameters = options.ExtraCommandLineParams,
                                SqlDates = options.SqlDates,
                                SqlColumns = options.SqlColumns,
                                SqlDropDatabase = options.SqlDropDatabase,
                                SqlIncludeComments = options.SQLIncludeComments,
                                SqlUseTransaction = options.SqlUseTransaction,
                                SqlExtended = options.SqlExtended,
                                MaxAllowedPacket = options.MaxAllowedPacket,
                                SqlStructure = options.SqlStructure,
                                SqlDropTable = options.SqlDropTable,
                                NoCreateDatabaseStatement = options.NoCreateDatabaseStatement,
                                SqlDelayed = options.SqlDelayed,
                                SqlProcedureFunction = options.SqlProcedureFunction,
                                SqlHexForBlob = options.SqlHexForBlob,
                                SqlHeaderComment = options.SQLHeaderComment,
                                SqlDisableFk = options.SqlDisableFk,
                                SqlIgnore = options.SqlIgnore,
                                SqlBackQuotes = options.SqlBackQuotes,
                                SqlIfNoExists = options.SqlIfNotExists,
                                PasswordInEnv = options.DefineMySqlPasswordInEnvVariable
                            };
                            break;
                        case SqlServerType.PhpMyAdmin:
                            var exportOptions = mySqlJobInfo.SqlServer.SQLExportOptions;
                            result.BackupOptionsInfo = new PhpMyAdminBackupOptionsInfo
                            {
                                SqlType = (PhpMyAdminSqlType)exportOptions.SqlType,
                                SqlData = exportOptions.SqlData,
                                SqlCompatibility = exportOptions.SQLCompatibility,
                                SqlDates = exportOptions.SqlDates,
                                SqlColumns = exportOptions.SqlColumns,
                                SqlDropDatabase = exportOptions.SqlDropDatabase,
                                SqlIncludeComments = exportOptions.SQLIncludeComments,
                                SqlUseTransaction = exportOptions.SqlUseTransaction,
                                SqlExtended = exportOptions.SqlExtended,
                                SqlMaxQuerySize = exportOptions.SqlMaxQuerySize,
                                SqlStructure = exportOptions.SqlStructure,
                                SqlDropTable = exportOptions.SqlDropTable,
                                SqlDelayed = exportOptions.SqlDelayed,
                                SqlProcedureFunction = exportOptions.SqlProcedureFunction,
                                SqlHexForBlob = exportOptions.SqlHexForBlob,
                                SqlHeaderComment = exportOptions.SQLHeaderComment,
                                SqlDisableFk = exportOptions.SqlDisableFk,
                                SqlIgnore = exportOptions.SqlIgnore,
                                SqlBackQuotes = exportOptions.SqlBackQuotes,
                                SqlIfNotExists = exportOptions.SqlIfNotExists,
                                CharSet = exportOptions.CharSet,
                                SqlAutoIncrement = exportOptions.SqlAutoIncrement
                            };
                            break;
                        // Any other connection kind aborts the whole conversion; the exception
                        // carries the numeric value and is logged and rethrown by the catch. The
                        // MySqlServerInfo overload of ToCredentialsInfo handles the same case by
                        // returning phpMyAdmin credentials instead of throwing.
                        default:
                            throw new InvalidEnumArgumentException("SqlServerType", (int)mySqlJobInfo.SqlServer.SqlServerType, typeof(SqlServerType));

                    }
                }
                else
                {
                    // A PostgreSQL job always replaces BackupOptionsInfo, and
                    // PostgreSqlBackupOptions is read without a null check, so it has to be
                    // present for such jobs.
                    var postgreSqlJobInfo = jobInfo as PostgreSqlJobInfo;
                    if (postgreSqlJobInfo != null)
                    {
                        var backupOptions = postgreSqlJobInfo.PostgreSqlBackupOptions;
                        // DataOnly and SchemaOnly keep their values under the new names Data and
                        // Schema, and CustomArguments maps to the singular CustomArgument.
                        result.BackupOptionsInfo = new PostgreSqlBackupOptionsInfo()
                        {
                            Blobs = backupOptions.Blobs,
                            Clean = backupOptions.Clean,
                            Create = backupOptions.Create,
                            CustomArgument = backupOptions.CustomArguments,
                            IfExists = backupOptions.IfExists,
                            LockWaitTimeout = backupOptions.LockWaitTimeout,
                            NoOwner = backupOptions.NoOwner,
                            NoPrivileges = backupOptions.NoPrivileges,
                            Oids = backupOptions.Oids,
                            Data = backupOptions.DataOnly,
                            Schema = backupOptions.SchemaOnly
                        };
                    }
                }

                // Most common options are fixed rather than read: file format NotSet, retention by
                // days and web log publishing off. Only the subfolder flag comes from the legacy
                // job.
                result.CommonBackupOptionsInfo = new CommonBackupOptionsInfo
                {
                    IsBackuptoSubFolder = jobInfo.IsBackupToSubFolders,
                    BackupFileFormat = BackupFileFormatType.NotSet,
                    LocalStorageMethod = LocalStorageMethod.RetentionDay,
                    PublishWebLog = false
                };

                // Compression is switched on for every imported job, whatever the legacy settings
                // say. The level is narrowed to byte before the enum cast. Encryption counts as on
                // when EncryptedPassword is non-empty, while Password is copied from the separate
                // Password field. MaxFileSize is always cleared to null.
                result.CompressionInfo = new CompressionInfo
                {
                    Password = jobInfo.Zip.Password,
                    Enabled = true,
                    CompressionLevel = (CompressionLevel)(byte)jobInfo.Zip.CompressLevel,
                    CompressionPriority = jobInfo.Zip.Priority,
                    EncryptionMethod = (EncryptionMethod)jobInfo.Zip.EncryptMethod,
                    CompressionMethod = jobInfo.Zip.Method,
                    IsEncryptionEnabled = !string.IsNullOrEmpty(jobInfo.Zip.EncryptedPassword),
                    EncryptionStrength = jobInfo.Zip.EncryptStrength,
                    CommandLine = jobInfo.Zip.CommandLineOptions,
                    MaxFileSize = null
                };

                // Excluded names are joined with commas into one string, e.g. ["a", "b"] gives
                // "a,b"; a null list gives an empty string, not null. Each selected database name
                // becomes a DbInfo holding only that name, and Databases is read without a null
                // check.
                result.DataBackupInfo = new DataBackupInfo
                {
                    ExcludeDatabases = jobInfo.ExcludeDatabases != null ? string.Join(",", jobInfo.ExcludeDatabases.ToArray()) : string.Empty,
                    AllNonSystemDatabases = jobInfo.AllNonSystemDb,
                    DataBases = jobInfo.Databases.Select(s => new DbInfo { Name = s }).ToArray()
                };

                // Legacy backup types are cast one by one to the contract BackupType and become an
                // empty array when the list is null. The include and exclude masks are null when
                // FoldersBackupInfo is null. Folder backup is enabled when at least one folder is
                // listed, e.g. two folders give Enabled true and two FolderInfo entries, each with
                // that folder's Name and Path.
                result.FolderBackupInfo = new FolderBackupInfo
                {
                    BackupTypes = jobInfo.FoldersBackupType?.Select(type => (BackupType)type).ToArray() ?? new BackupType[0],
                    Enabled = jobInfo.Folders.Any(),
                    ExcludeMask = jobInfo.FoldersBackupInfo?.ExcludeFileMasks.ToArray(),
                    IncludeMask = jobInfo.FoldersBackupInfo?.IncludeFileMasks.ToArray(),
                    FolderInfos = jobInfo.Folders?.Select(folder => new FolderInfo
                    {
                        Name = folder.Name,
                        Path = folder.Path
                    }).ToArray()
                };

                // Scripts count as enabled when either text is non-empty; e.g. only ScriptBefore
                // set gives IsEnabled true with Before filled and After left as the new
                // ScriptsInfo holds it.
                result.ScriptsInfo = new ScriptsInfo { IsEnabled = !string.IsNullOrEmpty(jobInfo.ScriptAfter) || !string.IsNullOrEmpty(jobInfo.ScriptBefore) };

                if (result.ScriptsInfo.IsEnabled)
                {
                    if (!string.IsNullOrEmpty(jobInfo.ScriptAfter))
                    {
                        // Each side goes to ToScriptsInfo only when its own text is non-empty, so
                        // from here that helper never gets null or an empty string.
                        result.ScriptsInfo.After = ToScriptsInfo(jobInfo.ScriptAfter);
                    }

                    if (!string.IsNullOrEmpty(jobInfo.ScriptBefore))
                    {
                        result.ScriptsInfo.Before = ToScriptsInfo(jobInfo.ScriptBefore);
                    }
                }

            }
            catch (Exception exception)
            {
                // The bare throw rethrows the same exception with its stack trace after the Error
                // entry, and the Debug line for the result is skipped.
                Log.Error(exception, nameof(ToJobInfo));
                throw;
            }
            Log.Debug("{0}. Return: \"{1}\"", nameof(ToJobInfo), result);

            return result;
        }

        /// <summary>
        /// Full and differential backups get ScheduleType.Occurs with their own intervals. The
        /// transaction-log entry gets only Enabled and Interval, so its ScheduleType keeps whatever
        /// BackupInfo starts with. Daily business-time limits are always switched off.
        /// </summary>
        public static ScheduleInfo ToScheduleInfo(this RunInfo run)
        {
            Log.Debug("{0}. Run: \"{1}\"", nameof(ToScheduleInfo), run);
            ScheduleInfo result;

            try
            {
                result = new ScheduleInfo
                {
                    Enabled = run.Enabled,
                    StartAt = run.DateTime,
                    FullBackup = new BackupInfo
                    {
                        Enabled = run.FullBackupEnabled,
                        ScheduleType = ScheduleType.Occurs,
                        Interval = run.FullBackupInterval
                    },
                    DiffBackup = new BackupInfo
                    {
                        Enabled = run.DiffBackupEnabled,
                        ScheduleType = ScheduleType.Occurs,
                        Interval = run.DiffBackupInterval
                    },
                    LogTranBackup = new BackupInfo
                    {
                        Enabled = run.TransBackupEnabled,
                        Interval = run.TransBackupInterval
                    },
                    AllowedDailyBusinessTime = false
                };

                // A null day list means no restriction, so all seven days are switched on.
                // Otherwise a day is on only if the list contains it, e.g. a list of Monday and
                // Friday gives exactly those two flags true.
                if (run.RunOnDaysOfWeek != null)
                {
                    result.BusinessDays = new BusinessDays()
                    {
                        Monday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Monday),
                        Thursday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Thursday),
                        Friday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Friday),
                        Tuesday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Tuesday),
                        Sunday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Sunday),
                        Saturday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Saturday),
                        Wednesday = run.RunOnDaysOfWeek.Contains(DayOfWeek.Wednesday)
                    };
                }
                else
                {
                    result.BusinessDays = new BusinessDays()
                    {
                        Monday = true,
                        Thursday = true,
                        Friday = true,
                        Tuesday = true,
                        Sunday = true,
                        Saturday = true,
                        Wednesday = true
                    };
                }

                // The result always has full backup enabled. If the legacy run had it off, it is
                // switched on with the general BackupInterval instead of FullBackupInterval, e.g.
                // FullBackupEnabled false gives an enabled full backup at BackupInterval. This
                // step has to follow the initializer, which first copies the legacy flag.
                if (!result.FullBackup.Enabled)
                {
                    result.FullBackup.Interval = run.BackupInterval;
                    result.FullBackup.Enabled = true;
                    result.FullBackup.ScheduleType = ScheduleType.Occurs;
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(ToScheduleInfo));
                throw;
            }

            Log.Debug("{0}. Return: \"{1}\"", nameof(ToScheduleInfo), result);

            return result;
        }

        /// <summary>
        /// Tests the job's runtime type in the order SQL Server, MySQL, PostgreSQL and passes its
        /// SqlServer object to the ToCredentialsInfo overload that matches that property's type,
        /// picked at compile time. Any other job type throws InvalidOperationException naming the
        /// type, which the catch logs and rethrows.
        /// </summary>
        public static CredentialsShortInfo ToCredentials(this BaseJobInfo baseJobInfo)
        {
            Log.Debug("{0}. BaseJobInfo: \"{1}\"", nameof(ToCredentials), baseJobInfo);
            CredentialsShortInfo result;

            try
            {
                var sqlJobInfo = baseJobInfo as SqlJobInfo;
                if (sqlJobInfo != null)
                {
                    result = sqlJobInfo.SqlServer.ToCredentialsInfo();
                }
                else
                {
                    var mySqlJobInfo = baseJobInfo as MySqlJobInfo;
                    if (mySqlJobInfo != null)
                    {
                        result = mySqlJobInfo.SqlServer.ToCredentialsInfo();
                    }
                    else
                    {
                        var postgreSqlJobInfo = baseJobInfo as PostgreSqlJobInfo;
                        if (postgreSqlJobInfo != null)
                        {
                            result = postgreSqlJobInfo.SqlServer.ToCredentialsInfo();
                        }
                        else
                        {
                            throw new InvalidOperationException($"Job info is not supported: {baseJobInfo.GetType()}. Class: {typeof(ImportExternal)}.");
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(ToCredentials));
                throw;
            }
            Log.Debug("{0}. Return: \"{1}\"", nameof(ToCredentials), result);

            return result;
        }

        /// <summary>
        /// Name mirrors Server. The server kind comes from an ordinal, case-sensitive substring
        /// test: "srv1.database.windows.net" gives AzureSqlServer, while
        /// "SRV1.DATABASE.WINDOWS.NET" or "localhost" gives LocalSqlServer. A null Server throws at
        /// that test and is rethrown.
        /// </summary>
        public static LocalSqlCredentialsInfo ToCredentialsInfo(this SqlServerInfo sqlServerInfo)
        {
            Log.Debug("{0}. SqlServerInfo: \"{1}\"", nameof(ToCredentialsInfo), sqlServerInfo);
            LocalSqlCredentialsInfo result;

            try
            {
                result = new LocalSqlCredentialsInfo
                {
                    Name = sqlServerInfo.Server,
                    Password = sqlServerInfo.XmlPassword,
                    UserName = sqlServerInfo.UserName,
                    IsIntegratedSecurity = sqlServerInfo.IntegratedSecurity,
                    ServerType = sqlServerInfo.Server.Contains("database.windows.net") ? ServerType.AzureSqlServer : ServerType.LocalSqlServer
                };
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(ToCredentialsInfo));
                throw;
            }

            Log.Debug("{0}. Return: \"{1}\"", nameof(ToCredentialsInfo), result);

            return result;
        }

        /// <summary>
        /// Name and ServerName both take Host. UseSsl decides first: when it is false the result is
        /// SslMode.Disable, whatever mode the legacy record stores, and only when it is true is the
        /// stored mode converted with ToDesktop. The declared return type is the base
        /// CredentialsShortInfo, so callers need a cast to reach the PostgreSQL fields.
        /// </summary>
        public static CredentialsShortInfo ToCredentialsInfo(this PostgreSqlServerInfo postgreSqlServerInfo)
        {
            Log.Debug("{0}. PostgreSqlServerInfo: \"{1}\"", nameof(ToCredentialsInfo), postgreSqlServerInfo);
            CredentialsShortInfo result;

            try
            {
                result = new PostgreSqlCredentialsInfo
                {
                    Name = postgreSqlServerInfo.Host,
                    Password = postgreSqlServerInfo.XmlPassword,
                    ServerName = postgreSqlServerInfo.Host,
                    UserName = postgreSqlServerInfo.User,
                    SslMode = postgreSqlServerInfo.UseSsl ? postgreSqlServerInfo.SslMode.ToDesktop() : SslMode.Disable,
                    Port = postgreSqlServerInfo.Port,
                    ServerType = ServerType.PostgreSql
                };
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(ToCredentialsInfo));
                throw;
            }

            Log.Debug("{0}. Return: \"{1}\"", nameof(ToCredentialsInfo), result);

            return result;
        }

        public static CredentialsShortInfo ToCredentialsInfo(this MySqlServerInfo mySqlServerInfo)
        {
            Log.Debug("{0}. MySqlServerInfo: \"{1}\"", nameof(ToCredentialsInfo), mySqlServerInfo);
            CredentialsShortInfo result;

            try
            {
                // The connection kind picks the credentials class. TCP/IP servers read only
                // TcpIpServerOptions and its SshOptions, so both have to be present for that kind;
                // phpMyAdmin servers read only PhpMyAdminServerOptions. In both cases HostName and
                // Name come from the same server address.
                switch (mySqlServerInfo.SqlServerType)
                {
                    case SqlServerType.MySQLTcpIpServer:
                        // All SSH fields are copied whether or not UseSshTunnel is set, so a
                        // disabled tunnel still carries its stored server, ports, user name and
                        // password.
                        result = new LocalMySqlCredentialsInfo
                        {
                            HostName = mySqlServerInfo.TcpIpServerOptions.Server,
                            SshPassword = mySqlServerInfo.TcpIpServerOptions.SshOptions.SshXmlPassword,
                            Name = mySqlServerInfo.TcpIpServerOptions.Server,
                            Password = mySqlServerInfo.TcpIpServerOptions.XmlPassword,
                            UserName = mySqlServerInfo.TcpIpServerOptions.UserName,
                            MySqlPort = mySqlServerInfo.TcpIpServerOptions.Port,
                            SshHostName = mySqlServerInfo.TcpIpServerOptions.SshOptions.SshServer,
                            SshMappedPort = mySqlServerInfo.TcpIpServerOptions.SshOptions.LocalMappedPort,
                            SshPort = mySqlServerInfo.TcpIpServerOptions.SshOptions.SshPort,
                            SshUserName = mySqlServerInfo.TcpIpServerOptions.SshOptions.SshUserName,
                            UseSsh = mySqlServerInfo.TcpIpServerOptions.SshOptions.UseSshTunnel,
                            ServerType = ServerType.MySqlServer
                        };
                        break;
                    case SqlServerType.PhpMyAdmin:
                        result = new PhpMyAdminCredentialsInfo
                        {
                            ServerType = ServerType.PhpMyAdminServer,
                            Name = mySqlServerInfo.PhpMyAdminServerOptions.Server,
                            HostName = mySqlServerInfo.PhpMyAdminServerOptions.Server,
                            UserName = mySqlServerInfo.PhpMyAdminServerOptions.UserName,
                            Password = mySqlServerInfo.PhpMyAdminServerOptions.XmlPassword
                        };
                        break;
                    // Unlike ToJobInfo, which throws for an unknown connection kind, this branch
                    // falls back to phpMyAdmin credentials built from PhpMyAdminServerOptions. It
                    // leaves ServerType and Name as the new object starts them.
                    default:
                        result = new PhpMyAdminCredentialsInfo
                        {
                            HostName = mySqlServerInfo.PhpMyAdminServerOptions.Server,
                            UserName = mySqlServerInfo.PhpMyAdminServerOptions.UserName,
                            Password = mySqlServerInfo.PhpMyAdminServerOptions.XmlPassword
                        };
                        break;
                }
            }
            catch (Exception exception)
            {
                Log.Error(exception, nameof(ToCredentialsInfo));
                throw;
            }

            Log.Debug("{0}. Return: \"{1}\"", nameof(ToCredentialsInfo), result);

            return result;
        }

        /// <summary>
        /// The expression body calls NLog on every access instead of caching a logger.
        /// GetCurrentClassLogger names the logger after this class, so every entry from these
        /// conversions shares one logger name.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();
    }
}
