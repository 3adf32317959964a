/*
 * Dump options for a PostgreSQL backup. They are boolean switches for data, blobs, clean, create,
 * owner, privilege and schema output, plus an optional encoding, custom argument text, a lock wait
 * timeout and an output file format.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql;

[DataContract]
public class PostgreSqlBackupOptionsInfo : BaseBackupOptionsInfo
{
    [DataMember]
    public bool Data { get; set; }

    [DataMember]
    public bool Blobs { get; set; }

    [DataMember]
    public bool Clean { get; set; }

    [DataMember]
    public bool Create { get; set; }

    /// <summary>
    /// Nullable, so no encoding can be set.
    /// </summary>
    [DataMember]
    public string? Encoding { get; set; }

    [DataMember]
    public string? CustomArgument { get; set; }

    [DataMember]
    public bool Oids { get; set; }

    [DataMember]
    public bool NoOwner { get; set; }

    [DataMember]
    public bool Schema { get; set; }

    [DataMember]
    public bool NoPrivileges { get; set; }

    [DataMember]
    public bool IfExists { get; set; }

    /// <summary>
    /// A plain int; this contract sets neither its unit nor its range.
    /// </summary>
    [DataMember]
    public int LockWaitTimeout { get; set; }

    [DataMember]
    public PgDumpFileFormat FileFormat { get; set; }
}
