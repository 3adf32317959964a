/*
 * Adds the item "id" to the error-carrying base and is the common parent of the item, drive, quota
 * and large-file models.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveEntityInfo : DriveEmptyDataInfo
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }
    }
}
