/*
 * Describes one backed-up object as a serializable contract that extends JobObjectBaseInfo with an
 * id, sizes, a success flag, a size string and the destination it was placed in. Only members
 * marked DataMember are serialized. BackupObjectType has no DataMember, so it is not sent; it is
 * recomputed from ObjectType each time it is read.
 */
using System.Runtime.Serialization;
using PRINORA.Channel.Contract.DataContract.Enum;
using PRINORA.Channel.Contract.DataContract.JobLog;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class BackupObjectInfo : JobObjectBaseInfo
    {
        [DataMember]
        public long ObjectId { get; set; }

        [DataMember]
        public long ArchiveSize { get; set; }

        [DataMember]
        public long Size { get; set; }

        [DataMember]
        public ObjectType ObjectType { get; set; }

        public BackupObjectType BackupObjectType
        {
            get
            {
                // The three database backup kinds map to Database and FolderFullBackup maps to
                // Folder. Unknown and any ObjectType value not listed here map to Unknown.
                switch (ObjectType)
                {
                    case ObjectType.Unknown:
                        return BackupObjectType.Unknown;
                    case ObjectType.DatabaseDifferentialBackup:
                    case ObjectType.DatabaseFullBackup:
                    case ObjectType.DatabaseTransactionLogBackup:
                        return BackupObjectType.Database;

                    case ObjectType.FolderFullBackup:
                        return BackupObjectType.Folder;
                    default:
                        return BackupObjectType.Unknown;
                }


            }
        }

        [DataMember]
        public string FullObjectName { get; set; }

        [DataMember]
        public bool IsSuccess { get; set; }

        [DataMember]
        public string StringSize { get; set; }

        [DataMember]
        public DestinationPlacePointInfo DestinationPlacePoint { get; set; }
    }
}
