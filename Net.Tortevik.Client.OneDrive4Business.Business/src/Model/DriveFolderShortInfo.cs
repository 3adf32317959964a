/*
 * Small JSON shape with a name and an untyped "folder" value, not derived from the error-carrying
 * base.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Model
{
    using System.Runtime.Serialization;

    [DataContract]
    public class DriveFolderShortInfo
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "folder")]
        public object Folder { get; set; }
    }
}
