/*
 * Starts a large-file upload with a POST carrying the bucket id, file name, content type and a
 * fileInfo map. The constructor sets the content type to the auto constant and creates the map,
 * which is get-only and never replaced. ModifiedTime, CreatedTime and ContentSha1 are not
 * serialized themselves. Each reads and writes its own key in that map, so setting one of them is
 * how its value reaches the request.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.BackBlaze.Business.Interaction
{
    [DataContract]
    public class B2StartLargeFileRequest : B2RequestBase<B2GetFileInfoResponseData>
    {
        public B2StartLargeFileRequest() : base("/b2api/v1/b2_start_large_file", Method.POST)
        {
            ContentType = ServiceDefs.Const.AutoContentType;
            FileInfo = new Dictionary<string, string>();
        }

        public B2StartLargeFileRequest(string bucketId, string fileName) : this()
        {
            BucketId = bucketId;
            FileName = fileName;
        }

        [DataMember(Name = "bucketId")]
        public string BucketId { get; set; }

        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "contentType")]
        public string ContentType { get; set; }

        [DataMember(Name = "fileInfo")]
        public Dictionary<string, string> FileInfo { get; }

        [IgnoreDataMember]
        public DateTime? ModifiedTime
        {
            get
            {
                // The entry holds a decimal count of milliseconds since 1970-01-01 UTC, and "1000"
                // reads back as 1970-01-01 00:00:01 UTC. A missing or unparsable entry gives null.
                if (FileInfo.TryGetValue(ServiceDefs.Header.ModifiedTimeInfo, out var result)
                    && ulong.TryParse(result, out var unixMilisec))
                {
                    return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(unixMilisec);
                }

                return null;
            }
            set
            {
                // Null removes the key, so no fileInfo entry is sent for it.
                if (!value.HasValue)
                {
                    FileInfo.Remove(ServiceDefs.Header.ModifiedTimeInfo);
                    return;
                }

                // ToUniversalTime treats a time of unspecified kind as local. Convert.ToInt64
                // rounds the milliseconds to a whole number, so 1000.4 ms is stored as "1000".
                var result = Convert.ToInt64((value.Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
                FileInfo[ServiceDefs.Header.ModifiedTimeInfo] = result.ToString();
            }
        }

        [IgnoreDataMember]
        public DateTime? CreatedTime
        {
            get
            {
                // Uses the same storage and parsing as ModifiedTime, under the created-time key.
                if (FileInfo.TryGetValue(ServiceDefs.Header.CreatedTimeInfo, out var result)
                    && ulong.TryParse(result, out var unixMilisec))
                {
                    return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds(unixMilisec);
                }

                return null;
            }
            set
            {
                if (!value.HasValue)
                {
                    FileInfo.Remove(ServiceDefs.Header.CreatedTimeInfo);
                    return;
                }

                var result = Convert.ToInt64((value.Value.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds);
                FileInfo[ServiceDefs.Header.CreatedTimeInfo] = result.ToString();
            }
        }

        [IgnoreDataMember]
        public string ContentSha1
        {
            // A missing key reads as null.
            get => FileInfo.TryGetValue(ServiceDefs.Header.LargeFileSha1Info, out var sha1) ? sha1 : null;
            set
            {
                // Null, empty or whitespace removes the entry rather than storing a blank value.
                if (string.IsNullOrWhiteSpace(value))
                {
                    FileInfo.Remove(ServiceDefs.Header.LargeFileSha1Info);
                    return;
                }
                FileInfo[ServiceDefs.Header.LargeFileSha1Info] = value;
            }
        }
    }
}
