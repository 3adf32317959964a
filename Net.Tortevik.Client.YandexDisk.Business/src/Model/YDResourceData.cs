/*
 * Describes one file or folder as it appears in the service's JSON. Creation and modification
 * times are kept as the raw strings, and CreatedAt and ModifiedAt convert them on demand in both
 * directions. A folder's children arrive in Embedded as a YDResourceListData. IsFolder and IsFile
 * classify the item from Type.
 */
using System;
using System.Runtime.Serialization;
using Net.Tortevik.Client.YandexDisk.Business.Defs;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDResourceData
    {
        [DataMember(Name = "public_key")]
        public string PublicKey { get; set; }

        [DataMember(Name = "resource_id")]
        public string ResourceId { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "created")]
        public string Created { get; set; }

        [IgnoreDataMember]
        public DateTime? CreatedAt
        {
            get
            {
                // TryParse uses the current culture; null, empty or unparseable text yields null
                // rather than an exception.
                if (!DateTime.TryParse(Created, out var dateTime))
                    return null;

                return dateTime;
            }
            set
            {
                // Local or unspecified times are treated as local, converted to UTC and written in
                // the round-trip "o" format; null clears the string.
                Created = !value.HasValue ? null : value.Value.ToUniversalTime().ToString("o");
            }
        }

        [DataMember(Name = "modified")]
        public string Modified { get; set; }

        [IgnoreDataMember]
        public DateTime? ModifiedAt
        {
            get
            {
                // Parses the same way as CreatedAt.
                if (!DateTime.TryParse(Modified, out var dateTime))
                    return null;

                return dateTime;
            }
            set
            {
                Modified = !value.HasValue ? null : value.Value.ToUniversalTime().ToString("o");
            }
        }

        [DataMember(Name = "public_url")]
        public string PublicUrl { get; set; }

        [DataMember(Name = "preview")]
        public string PreviewUrl { get; set; }

        [DataMember(Name = "origin_path")]
        public string OriginPath { get; set; }

        [DataMember(Name = "path")]
        public string Path { get; set; }

        [DataMember(Name = "md5")]
        public string MD5 { get; set; }

        [DataMember(Name = "sha256")]
        public string SHA256 { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }

        [DataMember(Name = "mime_type")]
        public string MimeType { get; set; }

        [DataMember(Name = "size")]
        public long Size { get; set; }

        /// <summary>
        /// This stays null unless the JSON contains an _embedded object.
        /// </summary>
        [DataMember(Name = "_embedded")]
        public YDResourceListData Embedded { get; set; }

        /// <summary>
        /// Compares against "dir" ignoring case; a null or unknown Type makes both IsFolder and
        /// IsFile false.
        /// </summary>
        [IgnoreDataMember]
        public bool IsFolder => string.Equals(Type, ServiceDefs.ItemType.Folder, StringComparison.InvariantCultureIgnoreCase);

        [IgnoreDataMember]
        public bool IsFile => string.Equals(Type, ServiceDefs.ItemType.File, StringComparison.InvariantCultureIgnoreCase);
    }
}
