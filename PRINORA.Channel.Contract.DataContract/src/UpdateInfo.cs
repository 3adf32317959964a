/*
 * Update check result: the last allowed and maximum versions, a message, and whether a job is
 * running.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class UpdateInfo
    {
        [DataMember]
        public VersionInfo LastAllowedVersion { get; set; }

        [DataMember]
        public VersionInfo MaxVersion { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool ExistRunningJob { get; set; }

        /// <summary>
        /// Versions print through VersionInfo.ToString, and a null version prints as empty quotes.
        /// </summary>
        public override string ToString()
        {
            return $"{nameof(LastAllowedVersion)}: \"{LastAllowedVersion}\"; " +
                   $"{nameof(MaxVersion)}: \"{MaxVersion}\"; " +
                   $"{nameof(Message)}: \"{Message}\"; " +
                   $"{nameof(ExistRunningJob)}: \"{ExistRunningJob}\"";
        }
    }
}
