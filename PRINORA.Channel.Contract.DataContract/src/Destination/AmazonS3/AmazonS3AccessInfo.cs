/*
 * Serializable Amazon S3 key pair: an access key and a secret key used to reach a bucket.
 */
#region << Using >>

using System.Runtime.Serialization;

#endregion

namespace PRINORA.Channel.Contract.DataContract.Destination.AmazonS3
{
    [DataContract]
    public class AmazonS3AccessInfo
    {
        #region Public properties                                                          

        [DataMember]
        public string AccessKey { get; set; }

        [DataMember]
        public string SecretKey { get; set; }

        #endregion
    }
}
