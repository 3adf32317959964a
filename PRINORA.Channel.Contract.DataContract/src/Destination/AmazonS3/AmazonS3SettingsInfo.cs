/*
 * Serializable Amazon S3 upload settings: bucket, region string, storage class, transfer
 * acceleration flag, parallel thread count and server-side encryption choice.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Destination.AmazonS3
{
    [DataContract]
    public class AmazonS3SettingsInfo
    {
        #region Public properties                                                          

        [DataMember]
        public string Bucket { get; set; }

        [DataMember]
        public string Region { get; set; }

        [DataMember]
        public AmazonS3StorageClass StorageClass { get; set; }

        [DataMember]
        public bool TransferAcceleration { get; set; }

        /// <summary>
        /// Being a byte, the count is limited to 0–255.
        /// </summary>
        [DataMember]
        public byte MultipleParallelThread { get; set; }

        [DataMember]
        public AmazonS3ServerEncryption AmazonS3ServerEncryption { get; set; }

        #endregion
    }
}
