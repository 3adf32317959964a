/*
 * Defines the wire contracts that carry license state, job logs, job configuration and backup
 * options between processes. Most are classes marked for DataContractSerializer, alongside two
 * command-line argument holders and two static enum helpers. The classes are plain property bags
 * with no shared state and no required call order; nested objects build larger messages, such as
 * BackupJobInfo holding credentials, email, database, folder, compression, script and option
 * sections. Polymorphic slots are typed as a base class, and KnownType attributes on that base
 * list the derived classes the serializer accepts in its place. The helpers map enum values to and
 * from their EnumMember strings and list the database backup types.
 */
namespace PRINORA.Channel.Contract.DataContract.License {
    
    
    /// <summary>
    /// Only properties marked DataMember travel on the wire; with no Name or Order given, each is
    /// serialized under its property name in alphabetical order, so renaming a property in any of
    /// these contracts changes the wire format and breaks peers still using the old name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LicenseEndpointInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PurchaseLicenseUrl {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string RenewSubscriptionUrl {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SuppurtUrl {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DownloadMaxAllowedVersionUrl {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.License {
    
    
    /// <summary>
    /// Aggregates license data: type and keys, the highest permitted version, trial and
    /// subscription end dates, endpoint links and the state of three subscription features. Any
    /// reference-typed member may be null after deserialization when the sender omitted it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LicenseInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicenseType LicenseType {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseShortKey {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LicenseKey {
            get;
            set;
        }
        
        /// <summary>
        /// MaxAllowedVersion is a VersionInfo whose own ToString output is embedded in this class's
        /// ToString.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public VersionInfo MaxAllowedVersion {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string BadRequestMessage {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Alert {
            get;
            set;
        }
        
        /// <summary>
        /// StopTrialDate is nullable, so a missing trial end can be expressed as null, while
        /// StopSubscriptionDate is a plain DateTime that stays DateTime.MinValue when never set.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StopTrialDate {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StopSubscriptionDate {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ApplicationKey {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ComputerName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LicenseEndpointInfo LicenseEndpoint {
            get;
            set;
        }
        
        /// <summary>
        /// EmailNotificationFeature, DownAlertFeature and WebLogFeatureInfo share the
        /// SubscriptionFeatureInfo shape, each reporting its own state, error message and upgrade
        /// link independently of the others.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.License.SubscriptionFeature.SubscriptionFeatureInfo EmailNotificationFeature {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.License.SubscriptionFeature.SubscriptionFeatureInfo DownAlertFeature {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.License.SubscriptionFeature.SubscriptionFeatureInfo WebLogFeatureInfo {
            get;
            set;
        }
        
        /// <summary>
        /// Builds a one-line summary from five fields only: type, short key, max allowed version,
        /// the bad-request message wrapped in quotes, and trial stop date; keys, computer name,
        /// subscription date and features are left out. Null strings and a null StopTrialDate
        /// format as empty text, so type X, short key K and the rest null give "LicenseType: X;
        /// LicenseShortKey: K; MaxAllowedVersion: ; BadRequestMessage: \"\"; StopTrialDate: ".
        /// </summary>
        public override string ToString() {
            return string.Format("{0}: {1}; {2}: {3};", "LicenseType", this.LicenseType, "LicenseShortKey", this.LicenseShortKey) +
                    string.Format(" {0}: {1}; {2}: \"{3}\";", "MaxAllowedVersion", this.MaxAllowedVersion, "BadRequestMessage", this.BadRequestMessage) +
                    string.Format(" {0}: {1}", "StopTrialDate", this.StopTrialDate);
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.License.SubscriptionFeature {
    
    
    /// <summary>
    /// Describes one subscription feature: its state, an error message, upgrade link and text, and
    /// whether it starts active; LicenseInfo reuses this shape for each of its three features.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SubscriptionFeatureInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SubscriptionFeatureState FeatureState {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorMessage {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeUrl {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UpgradeText {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActiveByDefault {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// Options for a job-listing command, filled from command-line switches through the Cli
    /// attributes rather than marked as a data contract.
    /// </summary>
    public class JobListInfo {
        
        /// <summary>
        /// NameOnly answers to either the long switch "--name-only" or the short "-no"; the two
        /// CliArgument entries differ in their second argument, true for the long form and false
        /// for the short, and CliDefault declares true as its default.
        /// </summary>
        [PRINORA.Channel.Contract.Cli.CliArgument("--name-only", true), PRINORA.Channel.Contract.Cli.CliArgument("-no", false), PRINORA.Channel.Contract.Cli.CliDefault(true)]
        public bool NameOnly {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// Base for objects recorded in a job log. The KnownType list lets a JobObjectBaseInfo-typed
    /// slot, such as the arrays in JobLogDetailDelta and JobLogDetailBase, carry BackupObjectInfo
    /// or RestoreObjectInfo instances; the class is not abstract, so plain base instances may be
    /// sent too. A new derived type needs an entry here, unless it is made known some other way,
    /// before the serializer accepts it in those slots.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(BackupObjectInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(RestoreObjectInfo))]
    public class JobObjectBaseInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectName {
            get;
            set;
        }
        
        /// <summary>
        /// BackupAt can be null, so consumers must handle an object without a backup time.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> BackupAt {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// Adds restore-specific data to the base object, the run type from the
    /// Tortevik.SqlServerMeta.Restore namespace and the object state; it reaches the wire through
    /// the KnownType entry on JobObjectBaseInfo.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RestoreObjectInfo : PRINORA.Channel.Contract.DataContract.JobLog.JobObjectBaseInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Tortevik.SqlServerMeta.Restore.RestoreType RunType {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.Enum.RestoreObjectState ObjectState {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// Options for a job import command read from command-line switches through the Cli attributes;
    /// SecretKey and FilePath are marked CliRequired, while CodePage and Timeout carry declared
    /// defaults.
    /// </summary>
    public class JobImportInfo {
        
        /// <summary>
        /// Declared const so it can serve as an attribute argument, which must be a compile-time
        /// constant; the value 120 becomes the CliDefault of Timeout, and other assemblies that use
        /// this constant embed its value when they compile.
        /// </summary>
        public const uint DefaultTimeout = 120;
        
        [PRINORA.Channel.Contract.Cli.CliArgument("--secret-key", true), PRINORA.Channel.Contract.Cli.CliArgument("-sk", false), PRINORA.Channel.Contract.Cli.CliRequired()]
        public string SecretKey {
            get;
            set;
        }
        
        [PRINORA.Channel.Contract.Cli.CliArgument("--file", true), PRINORA.Channel.Contract.Cli.CliArgument("-f", false), PRINORA.Channel.Contract.Cli.CliRequired()]
        public string FilePath {
            get;
            set;
        }
        
        /// <summary>
        /// CodePage is a text name defaulting to "utf-8", not a numeric code page.
        /// </summary>
        [PRINORA.Channel.Contract.Cli.CliArgument("--code-page", true), PRINORA.Channel.Contract.Cli.CliArgument("-cp", false), PRINORA.Channel.Contract.Cli.CliDefault("utf-8")]
        public string CodePage {
            get;
            set;
        }
        
        /// <summary>
        /// Timeout is a uint, so negative values cannot be represented; its declared default is
        /// DefaultTimeout, 120.
        /// </summary>
        [PRINORA.Channel.Contract.Cli.CliArgument("--timeout", true), PRINORA.Channel.Contract.Cli.CliArgument("-to", false), PRINORA.Channel.Contract.Cli.CliDefault(JobImportInfo.DefaultTimeout)]
        public uint Timeout {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// Bundles log records, object infos and backup results with two sizes into one message; each
    /// array may be null or empty, and the two long sizes stay 0 when not set.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class JobLogDetailDelta {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JobLogRecord[] JobLogRecords {
            get;
            set;
        }
        
        /// <summary>
        /// Typed as the base JobObjectBaseInfo, so elements may be BackupObjectInfo or
        /// RestoreObjectInfo and a reader must check each element's runtime type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JobObjectBaseInfo[] JobObjectInfos {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JobBackupResultInfo[] JobBackupResultInfos {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Size {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ArchiveSize {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetail {
    
    
    /// <summary>
    /// Backup variant of a job log detail, adding Size, ArchiveSize and per-backup results to the
    /// common fields inherited from JobLogDetailBase; its KnownType entry there is what lets it
    /// travel in a JobLogDetailBase-typed slot.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BackupLogDetailsInfo : PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetailBase {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Size {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ArchiveSize {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JobBackupResultInfo[] JobBackupResultInfos {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// Common fields for a job run's log detail: id, name, status, start and optional end time, and
    /// the objects processed. It is abstract, so a sender must supply BackupLogDetailsInfo,
    /// RestoreLogDetailsInfo or another subclass the serializer knows.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetail.BackupLogDetailsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetail.RestoreLogDetailsInfo))]
    public abstract class JobLogDetailBase {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int JobId {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string JobName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.Enum.JobStatus JobStatus {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime StartTime {
            get;
            set;
        }
        
        /// <summary>
        /// EndTime is nullable, unlike StartTime, so a detail can describe a run with no end time
        /// recorded.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndTime {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public JobObjectBaseInfo[] JobObjectInfos {
            get;
            set;
        }
        
        /// <summary>
        /// Protected so only subclasses can construct instances; DataContractSerializer creates
        /// objects without running constructors, so code placed here would not run during
        /// deserialization.
        /// </summary>
        protected JobLogDetailBase() {
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog {
    
    
    /// <summary>
    /// One message in a job log: identifier, timestamp, text, a key, named parameters and a message
    /// type.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class JobLogRecord {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime TimeStamp {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageText {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string MessageKey {
            get;
            set;
        }
        
        /// <summary>
        /// Parameter maps string names to string values and serializes as a list of key/value
        /// entries; it may be null, and a deserialized dictionary uses the default case-sensitive
        /// string comparer, so keys differing only in case stay distinct.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Parameter {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.Enum.MessageType MessageType {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetail {
    
    
    /// <summary>
    /// Restore variant of a job log detail, adding the destination to the inherited job fields;
    /// registered as a KnownType on JobLogDetailBase.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RestoreLogDetailsInfo : PRINORA.Channel.Contract.DataContract.JobLog.JobLogDetailBase {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public DestinationPlacePointInfo DestinationPlacePoint {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.Ext {
    
    
    /// <summary>
    /// Lists the database backup types in a fixed order.
    /// </summary>
    public static class BackupTypeExt {
        
        /// <summary>
        /// An iterator: nothing runs until the result is enumerated, and every enumeration restarts
        /// and yields the same five values, Full, FullCopyOnly, Differential, TransactionLog and
        /// TransactionLogCopyOnly, in that order. BackupType members not named here are never
        /// returned, so a new database backup kind needs a matching line here.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<BackupType> EnumerateDatabaseBackupTypes() {
            yield return BackupType.Full;
            yield return BackupType.FullCopyOnly;
            yield return BackupType.Differential;
            yield return BackupType.TransactionLog;
            yield return BackupType.TransactionLogCopyOnly;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.Ext {
    using System.Runtime.Serialization;
    using System.Linq;
    using System.Reflection;
    using System;
    
    
    /// <summary>
    /// Converts between enum values and the strings given by their EnumMember attributes by
    /// reflecting over the enum's members; both methods check at run time that T is an enum,
    /// because the struct, IConvertible constraint also admits types such as int.
    /// </summary>
    public static class EnumMemberExt {
        
        /// <summary>
        /// Looks up the member named by enumVal.ToString() and returns its EnumMember Value, or the
        /// member name when there is no such attribute or its Value is null. Example: if
        /// BackupType.Full carried EnumMember(Value = "full") the result would be "full", and
        /// without the attribute it is "Full". enumVal is an object not checked against T, and a
        /// null enumVal throws at ToString.
        /// </summary>
        public static string GetEnumMemberAttrValue<T>(object enumVal) where T : struct, IConvertible {
            System.Type type = typeof(T);
            if ((type.IsEnum == false)) {
                throw new ArgumentException("T must be an enumerated type.");
            }
            // A value with no single named member, such as an undefined number or a combination of
            // flags, formats as digits or a comma-separated list, GetMember finds nothing, and the
            // method returns null instead of throwing.
            MemberInfo memInfo = type.GetMember(enumVal.ToString()).FirstOrDefault();
            string output;
            if ((memInfo == null)) {
                output = null;
            }
            else {
                // The ?. yields null when no EnumMember attribute is present, and ?? then falls
                // back to the member name.
                output = memInfo.GetCustomAttributes(false).OfType<EnumMemberAttribute>().FirstOrDefault()?.Value ?? enumVal.ToString();
            }
            return output;
        }
        
        /// <summary>
        /// Reverse lookup: scans every value of T and returns the first whose member carries an
        /// EnumMember attribute with a Value equal to enumVal by ordinal, case-sensitive
        /// comparison. Members without the attribute never match, even when their name equals
        /// enumVal. When nothing matches the result is default(T), value 0, which cannot be told
        /// apart from a real member whose value is 0.
        /// </summary>
        public static T GetEnumMemberValue<T>(string enumVal) where T : struct, IConvertible {
            System.Type enumType = typeof(T);
            if ((enumType.IsEnum == false)) {
                throw new ArgumentException("T must be an enumerated type.");
            }
            // Enum.GetValues returns values sorted by unsigned magnitude, so that order decides
            // which member wins when two EnumMember values are the same string.
            T[] enumVals = ((T[])(System.Enum.GetValues(enumType)));
            T output = enumVals.Cast<T>().FirstOrDefault(x => {
                // For a defined value the invariant-culture ToString gives the member name, which
                // is then used to fetch that member's attributes.
                MemberInfo memInfo = enumType.GetMember(x.ToString(System.Globalization.CultureInfo.InvariantCulture)).FirstOrDefault();
                return ((memInfo != null) 
                            && memInfo.GetCustomAttributes(false)
                            .OfType<EnumMemberAttribute>().Any(x1 => (x1.Value == enumVal)));
            });
            return output;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.DownAlert {
    
    
    /// <summary>
    /// Down-alert settings: an on/off flag and recipients held in a single string rather than a
    /// list, so splitting it is left to the code that reads it.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DownAlertInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsActiveDownAlert {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DownAlertEmailList {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo {
    
    
    /// <summary>
    /// Abstract base for job definitions, carrying the credentials and email settings every job
    /// kind shares; the protected constructor limits creation to subclasses.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public abstract class BaseJobInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials.JobCredentialsInfo JobCredentialsInfo {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.Email.EmailInfo EmailInfo {
            get;
            set;
        }
        
        protected BaseJobInfo() {
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo {
    
    
    /// <summary>
    /// Backup job definition composed of sections for databases, folders, archive compression,
    /// scripts, server-specific options and common options; any section may be null when the sender
    /// leaves it out.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class BackupJobInfo : PRINORA.Channel.Contract.DataContract.JobInfo.BaseJobInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup.DataBackupInfo DataBackupInfo {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.FolderBackup.FolderBackupInfo FolderBackupInfo {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.Compression.CompressionInfo CompressionInfo {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.Scripts.ScriptsInfo ScriptsInfo {
            get;
            set;
        }
        
        /// <summary>
        /// Typed as BaseBackupOptionsInfo, so the concrete options class, local, remote, Azure or
        /// Amazon RDS SQL, phpMyAdmin, MySQL or PostgreSQL, is carried by the serialized type and
        /// must be found by checking the runtime type.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.BaseBackupOptionsInfo BackupOptionsInfo {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Common.CommonBackupOptionsInfo CommonBackupOptionsInfo {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.Scripts {
    
    
    /// <summary>
    /// One script entry: its text, whether a failure stops the run, the backup types it applies to,
    /// its kind and a time limit.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ScriptInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Text {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool StopOnFailed {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BackupType[] BackupTypes {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ScriptType ScriptType {
            get;
            set;
        }
        
        /// <summary>
        /// Timeout is a TimeSpan, which DataContractSerializer writes as an ISO 8601 duration such
        /// as PT30S.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.TimeSpan Timeout {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.Scripts {
    
    
    /// <summary>
    /// Groups scripts into Before and After arrays under one IsEnabled flag; either array may be
    /// null or empty.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class ScriptsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEnabled {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.Scripts.ScriptInfo[] After {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.Scripts.ScriptInfo[] Before {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.FolderBackup {
    
    
    /// <summary>
    /// Folder backup section: include and exclude mask lists, the folders, the backup types it
    /// applies to, and an Enabled flag.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class FolderBackupInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] IncludeMask {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string[] ExcludeMask {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.FolderBackup.FolderInfo[] FolderInfos {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BackupType[] BackupTypes {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.FolderBackup {
    
    
    /// <summary>
    /// A folder entry pairing a name with a path.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class FolderInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Path {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup {
    
    
    /// <summary>
    /// Database selection: a flag for all non-system databases, an explicit DbInfo list, and
    /// exclusions held as one string rather than an array.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DataBackupInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool AllNonSystemDatabases {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup.DbInfo[] DataBases {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ExcludeDatabases {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.DatabaseBackup {
    
    
    /// <summary>
    /// A database entry with its name, a system flag and a free-form string dictionary of
    /// properties that serializes as key/value entries.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DbInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsSystem {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.Dictionary<string, string> Properties {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials {
    
    
    /// <summary>
    /// Authentication choice for a job: an integrated-security flag and a user name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class JobAuthInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIntegratedSecuroty {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string SysUserName {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials {
    
    
    /// <summary>
    /// Operating-system credentials: log-on type, domain, user, password and a service user name.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class SystemCredentialsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public LogOnType LogOnType {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DomainName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ServiceUserName {
            get;
            set;
        }
        
        /// <summary>
        /// Joins domain and user with a backslash when DomainName is neither null nor empty, so
        /// DomainName "CORP" and UserName "svc" give "CORP\svc", and a null UserName gives "CORP\"
        /// because concatenation treats null as empty. Otherwise UserName is returned unchanged and
        /// may itself be null.
        /// </summary>
        public string GetFullUserName() {
            string domain = this.DomainName;
            if ((string.IsNullOrEmpty(domain) == false)) {
                return (domain + ("\\" + this.UserName));
            }
            return this.UserName;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.JobCredentials {
    
    
    /// <summary>
    /// Reference to a stored credential: its id, the server type from Tortevik.SqlServerMeta, a
    /// name, an integrated-security flag and a user name; no password is part of this contract.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class JobCredentialsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long CredentialsId {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Tortevik.SqlServerMeta.ServerType ServerType {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsIntegratedSecurity {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression {
    
    
    /// <summary>
    /// Decryption settings: an enabled flag and a password.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class DecryptionInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDecryptionEnabled {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression {
    
    
    /// <summary>
    /// Encryption settings: an enabled flag, password, method and strength; CompressionInfo
    /// inherits all four, so they also travel inside every CompressionInfo.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class EncryptionInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsEncryptionEnabled {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Password {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EncryptionMethod EncryptionMethod {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int EncryptionStrength {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.Compression {
    
    
    /// <summary>
    /// Archive compression settings derived from EncryptionInfo, so one object carries both;
    /// DataContractSerializer writes the inherited EncryptionInfo members before this class's own.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CompressionInfo : PRINORA.Channel.Contract.DataContract.JobInfo.Compression.EncryptionInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompressionLevel CompressionLevel {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompressionMethod CompressionMethod {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CompressionPriority CompressionPriority {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string CommandLine {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Enabled {
            get;
            set;
        }
        
        /// <summary>
        /// MaxFileSize is nullable, so null stays distinct from any numeric limit, including 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> MaxFileSize {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption {
    
    
    /// <summary>
    /// Carries only the server type for backup settings.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class JobBackupSettings {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Tortevik.SqlServerMeta.ServerType ServerType {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption {
    
    
    /// <summary>
    /// Root of the backup-options hierarchy, with no members of its own; besides any types made
    /// known by other means, these seven KnownType entries are the subclasses the serializer
    /// accepts in a slot typed as this class, so a new options class needs an entry here.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.LocalSqlBackupOptionsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.RemoteSqlBackupOptionsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.AzureSqlBackupOptionsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.AmazonRdsSqlBackupOptionsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin.PhpMyAdminBackupOptionsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.MySql.MySqlBackupOptionsInfo))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PostgreSql.PostgreSqlBackupOptionsInfo))]
    public class BaseBackupOptionsInfo {
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql {
    
    
    /// <summary>
    /// Shared base for cloud SQL options, adding a MakeReadOnly flag that the Azure and Amazon RDS
    /// classes inherit.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class CloudSqlBackupOptionsInfo : PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.BaseBackupOptionsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool MakeReadOnly {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql {
    
    
    /// <summary>
    /// Options for a local SQL Server backup: checksum, verification, copy-only, offline-database
    /// handling, native compression and broken-chain behavior.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class LocalSqlBackupOptionsInfo : PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.BaseBackupOptionsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool EnableCheckSum {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool VerifyAfterBackup {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CopyOnly {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IgnoreOfflineDatabases {
            get;
            set;
        }
        
        /// <summary>
        /// This CompressionInfo is an MsSqlNativeCompressionInfo, a different type from
        /// JobInfo.Compression.CompressionInfo on BackupJobInfo, so a local SQL job can carry two
        /// separate compression settings.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public MsSqlNativeCompressionInfo CompressionInfo {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrokenChainBehavior BrokenChainBehavior {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql {
    
    
    /// <summary>
    /// Options for scripting a remote database: independent boolean switches naming which object
    /// kinds to script, plus target server version and engine type; every switch is false until
    /// set, and members missing from an incoming message keep that default.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class RemoteSqlBackupOptionsInfo : PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.BaseBackupOptionsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptDatabaseHeader {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptRolesAndUsers {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptSchemas {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptUserDefinedTypes {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptAssemblies {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptUserDefinedAggregates {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptUserDefinedFunctionsAndProcedures {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptViews {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptTables {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptData {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptIndexes {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptTriggers {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptFullTextCatalogs {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptCheckConstraints {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptCertificates {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptPermissions {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ScriptXmlSchemaCollections {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool IncludeIfNotExists {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool ContinueScriptingOnError {
            get;
            set;
        }
        
        /// <summary>
        /// TargetVersion and TargetEngineType are enums, so when unset they hold whichever member
        /// has value 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public SqlServerVersion TargetVersion {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TSqlEngineType TargetEngineType {
            get;
            set;
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CreateSnapshot {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql {
    
    
    /// <summary>
    /// Azure variant: inherits MakeReadOnly from CloudSqlBackupOptionsInfo and adds its own
    /// CreateSnapshot, separate from the same-named property on RemoteSqlBackupOptionsInfo.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute()]
    public class AzureSqlBackupOptionsInfo : PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.CloudSqlBackupOptionsInfo {
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool CreateSnapshot {
            get;
            set;
        }
    }
}


namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql {
    
    
    /// <summary>
    /// Amazon RDS variant adds no members, so it carries only the inherited MakeReadOnly flag, and
    /// its type alone tells the receiver which variant of options it holds.
    /// </summary>
    public class AmazonRdsSqlBackupOptionsInfo : PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.Sql.CloudSqlBackupOptionsInfo {
    }
}
