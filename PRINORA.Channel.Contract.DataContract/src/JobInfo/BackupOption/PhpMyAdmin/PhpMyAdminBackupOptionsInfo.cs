/*
 * Export options for a phpMyAdmin-based backup. They use the same style of SQL switches as the
 * MySQL options. They add an auto-increment switch, a maximum query size, a file charset and
 * server-side compression, but lack the MySQL command-line, locking and column-statistics members.
 */
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin;
[DataContract]
public class PhpMyAdminBackupOptionsInfo : BaseBackupOptionsInfo
{
    [DataMember]
    public string? SqlHeaderComment { get; set; }

    [DataMember]
    public bool SqlIncludeComments { get; set; }

    [DataMember]
    public bool SqlUseTransaction { get; set; }

    [DataMember]
    public bool SqlDisableFk { get; set; }

    [DataMember]
    public MySqlCompatibility SqlCompatibility { get; set; }

    [DataMember]
    public bool SqlDropDatabase { get; set; }

    [DataMember]
    public bool SqlStructure { get; set; }

    [DataMember]
    public bool SqlDropTable { get; set; }

    [DataMember]
    public bool SqlIfNotExists { get; set; }

    [DataMember]
    public bool SqlAutoIncrement { get; set; }

    [DataMember]
    public bool SqlBackQuotes { get; set; }

    [DataMember]
    public bool SqlProcedureFunction { get; set; }

    [DataMember]
    public bool SqlDates { get; set; }

    [DataMember]
    public bool SqlData { get; set; }

    [DataMember]
    public bool SqlColumns { get; set; }

    [DataMember]
    public bool SqlExtended { get; set; }

    /// <summary>
    /// An int here, whereas the MySQL contract's packet size is a ushort.
    /// </summary>
    [DataMember]
    public int SqlMaxQuerySize { get; set; }

    [DataMember]
    public bool SqlDelayed { get; set; }

    [DataMember]
    public bool SqlIgnore { get; set; }

    [DataMember]
    public bool SqlHexForBlob { get; set; }

    [DataMember]
    public PhpMyAdminSqlType SqlType { get; set; }

    [DataMember]
    public PhpMyAdminFileCharSet CharSet { get; set; }

    [DataMember]
    public bool ServerCompression { get; set; }
}
