/*
 * Dump options for a MySQL backup. Most members are boolean switches for the SQL output. Alongside
 * them sit a compatibility mode, an SQL type, a packet size, extra command-line text and switches
 * for locking, events and password handling. The PhpMyAdmin namespace is imported for
 * PhpMyAdminSqlType. Many member names match those in PhpMyAdminBackupOptionsInfo.
 */
using PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql;
[DataContract]
public class MySqlBackupOptionsInfo : BaseBackupOptionsInfo
{
    /// <summary>
    /// The only nullable bool here, so it can stay unset instead of being forced to true or false.
    /// </summary>
    [DataMember]
    public bool? SqlColumnStatistics { get; set; }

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

    /// <summary>
    /// Spelled SqlIfNoExists here and SqlIfNotExists in the PhpMyAdmin contract. A DataMember with
    /// no Name uses the property name as its element name, so renaming either one changes its
    /// serialized form.
    /// </summary>
    [DataMember]
    public bool SqlIfNoExists { get; set; }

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

    [DataMember]
    public bool SqlDelayed { get; set; }

    [DataMember]
    public bool SqlIgnore { get; set; }

    [DataMember]
    public bool SqlHexForBlob { get; set; }

    [DataMember]
    public PhpMyAdminSqlType SqlType { get; set; }

    /// <summary>
    /// A ushort, so the value is limited to the range 0 to 65535.
    /// </summary>
    [DataMember]
    public ushort MaxAllowedPacket { get; set; }

    [DataMember]
    public bool NoCreateDatabaseStatement { get; set; }

    [DataMember]
    public bool LockTables { get; set; }

    /// <summary>
    /// Nullable free text.
    /// </summary>
    [DataMember]
    public string? ExtraCommandLineParameters { get; set; }

    [DataMember]
    public bool PasswordInEnv { get; set; }

    [DataMember]
    public bool Events { get; set; }
}
