/*
 * Minimal folder contract: id, name and an untyped folder member taken from the JSON.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.OneDrive.Business.Model
{
    [DataContract]
    public class OneDriveFolderShortInfo : OneDriveEntityInfo
    {
        [DataMember(Name = @"name")]
        public string Name { get; set; }

        [DataMember(Name = @"folder")]
        public object Folder { get; set; }
    }
}
