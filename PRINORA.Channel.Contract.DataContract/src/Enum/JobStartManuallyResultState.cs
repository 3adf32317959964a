using System;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.Enum
{
    /// <summary>
    /// A flags enum, so states combine: for example 6 means both the database list and the
    /// destination list are empty.
    /// </summary>
    [DataContract]
    [Flags]
    public enum JobStartManuallyResultState
    {
        [EnumMember]
        None = 0,

        [EnumMember]
        RunningJob = 1,

        [EnumMember]
        DbListEmpty = 2,

        [EnumMember]
        DestinationListEmpty = 4,

        /// <summary>Neither anything to back up nor a destination.</summary>
        [EnumMember]
        EmptyListBothContaining = DbListEmpty | DestinationListEmpty,

        /// <summary>The name the backup program's main window reads DbListEmpty under.</summary>
        EmptyListJobContainings = DbListEmpty,

        /// <summary>The name the backup program's main window reads DestinationListEmpty under.</summary>
        EmptyListDestinationContaining = DestinationListEmpty,
    }
}
