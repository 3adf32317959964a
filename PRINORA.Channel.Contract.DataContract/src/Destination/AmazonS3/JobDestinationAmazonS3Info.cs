/*
 * Amazon S3 job destination that combines access keys with bucket settings and names itself after
 * the bucket.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Destination.AmazonS3
{
    [DataContract]
    public class JobDestinationAmazonS3Info : BaseJobDestintionInfo
    {
        #region Public propertyes                                                    

        /// <summary>
        /// Reads through AmazonSettingsInfo. If that is null, reading this throws
        /// NullReferenceException.
        /// </summary>
        public override string ConfigurationName => AmazonSettingsInfo.Bucket;

        [DataMember]
        public AmazonS3AccessInfo AmazonAccessInfo { get; set; }

        [DataMember]
        public AmazonS3SettingsInfo AmazonSettingsInfo { get; set; }

        #endregion
    }
}
