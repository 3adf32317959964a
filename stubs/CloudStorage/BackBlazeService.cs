// Part of the cloud storage stand-in: the BackBlaze B2 API v1 (account authorization, buckets,
// file versions, uploads with the SHA1 at the end of the body, large files in parts, downloads by
// id and by name), under /b2/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CloudStorage
{
    public class BackBlazeService
    {
        private readonly CloudStorageServer _server;
        private readonly object _sync = new object();
        private readonly List<B2File> _files = new List<B2File>();
        private readonly Dictionary<string, B2File> _largeFiles = new Dictionary<string, B2File>();
        private readonly Dictionary<string, string> _buckets = new Dictionary<string, string>();
        private int _counter;

        public BackBlazeService(CloudStorageServer server)
        {
            _server = server;
        }

        public string AccountId { get; set; } = "account1";

        public string ApplicationKey { get; set; } = "key1";

        /// <summary>
        /// ServiceDefs.AutorizeUrl of the client.
        /// </summary>
        public string AuthorizeUrl => _server.Url + "b2/b2api/v1/b2_authorize_account";

        /// <summary>
        /// Handed out as absoluteMinimumPartSize; recommendedPartSize is four times it.
        /// </summary>
        public int MinimumPartSize { get; set; } = 5 * 1000 * 1000;

        /// <summary>
        /// Adds a bucket; returns its id.
        /// </summary>
        public string AddBucket(string name)
        {
            lock (_sync)
            {
                var id = "bucket" + (++_counter);
                _buckets[id] = name;
                return id;
            }
        }

        /// <summary>
        /// The stored content of the newest version of a file.
        /// </summary>
        public byte[] GetContent(string fileName)
        {
            lock (_sync) return _files.Where(f => f.Name == fileName).OrderByDescending(f => f.Timestamp).FirstOrDefault()?.Data;
        }

        internal Response Handle(Request request, string path)
        {
            if (path == "b2api/v1/b2_authorize_account") return Authorize(request);
            if (!_server.IsAuthorized(request)) return Error(401, "expired_auth_token", "Authorization token has expired");

            var json = path.StartsWith("api/") ? request.Json() : null;
            lock (_sync)
            {
                switch (path)
                {
                    case "api/b2api/v1/b2_list_buckets":
                        return Response.Json(200, new Dictionary<string, object>
                        {
                            ["buckets"] = _buckets.Select(b => new Dictionary<string, object> { ["accountId"] = AccountId, ["bucketId"] = b.Key, ["bucketName"] = b.Value, ["bucketType"] = "allPrivate" }).ToList(),
                        });
                    case "api/b2api/v1/b2_get_upload_url":
                    {
                        var bucketId = (string)json["bucketId"];
                        if (!_buckets.ContainsKey(bucketId)) return Error(400, "bad_request", "Invalid bucketId");
                        return Response.Json(200, new Dictionary<string, object> { ["bucketId"] = bucketId, ["uploadUrl"] = _server.Url + "b2/upload/" + bucketId, ["authorizationToken"] = _server.IssueToken() });
                    }
                    case "api/b2api/v1/b2_start_large_file":
                    {
                        var file = new B2File
                        {
                            Id = "file" + (++_counter),
                            BucketId = (string)json["bucketId"],
                            Name = (string)json["fileName"],
                            Info = json.TryGetValue("fileInfo", out var info) && info is Dictionary<string, object> d ? d.ToDictionary(p => p.Key, p => (string)p.Value) : new Dictionary<string, string>(),
                        };
                        _largeFiles[file.Id] = file;
                        return Response.Json(200, FileData(file));
                    }
                    case "api/b2api/v1/b2_get_upload_part_url":
                    {
                        var fileId = (string)json["fileId"];
                        if (!_largeFiles.ContainsKey(fileId)) return Error(400, "bad_request", "No such large file");
                        return Response.Json(200, new Dictionary<string, object> { ["fileId"] = fileId, ["uploadUrl"] = _server.Url + "b2/upload-part/" + fileId, ["authorizationToken"] = _server.IssueToken() });
                    }
                    case "api/b2api/v1/b2_finish_large_file":
                    {
                        var fileId = (string)json["fileId"];
                        if (!_largeFiles.TryGetValue(fileId, out var file)) return Error(400, "bad_request", "No such large file");
                        var sha1s = ((object[])json["partSha1Array"]).Cast<string>().ToList();
                        var parts = file.Parts.OrderBy(p => p.Key).ToList();
                        if (parts.Count != sha1s.Count || parts.Where((p, i) => Sha1(p.Value) != sha1s[i]).Any())
                            return Error(400, "bad_request", "Part checksums do not match");
                        _largeFiles.Remove(fileId);
                        file.Data = parts.SelectMany(p => p.Value).ToArray();
                        file.Sha1 = "none";
                        file.Timestamp = ++_counter;
                        _files.Add(file);
                        return Response.Json(200, FileData(file));
                    }
                    case "api/b2api/v1/b2_cancel_large_file":
                        _largeFiles.Remove((string)json["fileId"]);
                        return Response.Json(200, new Dictionary<string, object> { ["fileId"] = json["fileId"] });
                    case "api/b2api/v1/b2_get_file_info":
                    {
                        var file = _files.FirstOrDefault(f => f.Id == (string)json["fileId"]);
                        return file == null ? Error(404, "not_found", "File not present") : Response.Json(200, FileData(file));
                    }
                    case "api/b2api/v1/b2_list_file_names":
                    case "api/b2api/v1/b2_list_file_versions":
                        return List(json, path.EndsWith("versions"));
                    case "api/b2api/v1/b2_delete_file_version":
                    {
                        var file = _files.FirstOrDefault(f => f.Id == (string)json["fileId"] && f.Name == (string)json["fileName"]);
                        if (file == null) return Error(400, "file_not_present", "File not present");
                        _files.Remove(file);
                        return Response.Json(200, new Dictionary<string, object> { ["fileId"] = file.Id, ["fileName"] = file.Name });
                    }
                    case "download/b2api/v1/b2_download_file_by_id":
                    {
                        var file = _files.FirstOrDefault(f => f.Id == (string)request.Json()["fileId"]);
                        return file == null ? Error(404, "not_found", "File not present") : Download(request, file);
                    }
                }

                if (path.StartsWith("upload/")) return Upload(request, path.Substring("upload/".Length));
                if (path.StartsWith("upload-part/")) return UploadPart(request, path.Substring("upload-part/".Length));
                if (path.StartsWith("download/file/"))
                {
                    var rest = path.Substring("download/file/".Length);
                    var bucketName = rest.Substring(0, rest.IndexOf('/'));
                    var name = rest.Substring(bucketName.Length + 1);
                    var bucketId = _buckets.FirstOrDefault(b => b.Value == bucketName).Key;
                    var file = _files.Where(f => f.BucketId == bucketId && f.Name == name).OrderByDescending(f => f.Timestamp).FirstOrDefault();
                    return file == null ? Error(404, "not_found", "File not present") : Download(request, file);
                }
            }
            return Error(404, "not_found", "Unknown request");
        }

        private Response Authorize(Request request)
        {
            var expected = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(AccountId + ":" + ApplicationKey));
            if (request.Header("Authorization") != expected) return Error(401, "unauthorized", "Invalid accountId or applicationKey");
            return Response.Json(200, new Dictionary<string, object>
            {
                ["accountId"] = AccountId,
                ["authorizationToken"] = _server.IssueToken(),
                ["apiUrl"] = _server.Url + "b2/api",
                ["downloadUrl"] = _server.Url + "b2/download",
                ["recommendedPartSize"] = MinimumPartSize * 4,
                ["absoluteMinimumPartSize"] = MinimumPartSize,
            });
        }

        /// <summary>
        /// The body, checked against X-Bz-Content-Sha1 or against the 40 hex digits at its end.
        /// </summary>
        private static byte[] CheckedBody(Request request, out Response error)
        {
            var body = request.Body;
            var sha1 = request.Header("X-Bz-Content-Sha1");
            if (sha1 == "hex_digits_at_end")
            {
                sha1 = Encoding.ASCII.GetString(body, body.Length - 40, 40);
                body = body.Take(body.Length - 40).ToArray();
            }
            error = Sha1(body) == sha1 ? null : Error(400, "bad_request", "Sha1 did not match data received");
            return body;
        }

        private Response Upload(Request request, string bucketId)
        {
            if (!_buckets.ContainsKey(bucketId)) return Error(400, "bad_request", "Invalid bucketId");
            var body = CheckedBody(request, out var error);
            if (error != null) return error;

            var file = new B2File
            {
                Id = "file" + (++_counter),
                BucketId = bucketId,
                Name = Uri.UnescapeDataString(request.Header("X-Bz-File-Name")),
                Data = body,
                Sha1 = Sha1(body),
                Timestamp = ++_counter,
                Info = request.Headers.Where(h => h.Key.StartsWith("X-Bz-Info-", StringComparison.OrdinalIgnoreCase))
                    .ToDictionary(h => h.Key.Substring("X-Bz-Info-".Length), h => Uri.UnescapeDataString(h.Value)),
            };
            _files.Add(file);
            return Response.Json(200, FileData(file));
        }

        private Response UploadPart(Request request, string fileId)
        {
            if (!_largeFiles.TryGetValue(fileId, out var file)) return Error(400, "bad_request", "No such large file");
            var body = CheckedBody(request, out var error);
            if (error != null) return error;

            var partNumber = int.Parse(request.Header("X-Bz-Part-Number"));
            file.Parts[partNumber] = body;
            return Response.Json(200, new Dictionary<string, object> { ["fileId"] = fileId, ["partNumber"] = partNumber, ["contentLength"] = body.Length, ["contentSha1"] = Sha1(body) });
        }

        private Response List(Dictionary<string, object> json, bool versions)
        {
            var bucketId = (string)json["bucketId"];
            var prefix = json.TryGetValue("prefix", out var p) ? p as string ?? string.Empty : string.Empty;
            var startName = json.TryGetValue("startFileName", out var s) ? s as string : null;
            var max = json.TryGetValue("maxFileCount", out var m) && Convert.ToInt32(m) > 0 ? Convert.ToInt32(m) : 100;

            var files = _files.Where(f => f.BucketId == bucketId && f.Name.StartsWith(prefix))
                .Where(f => startName == null || string.CompareOrdinal(f.Name, startName) >= 0)
                .OrderBy(f => f.Name, StringComparer.Ordinal).ThenByDescending(f => f.Timestamp)
                .ToList();
            if (!versions) files = files.GroupBy(f => f.Name).Select(g => g.First()).ToList();

            var page = files.Take(max).ToList();
            var next = files.Skip(max).FirstOrDefault();
            return Response.Json(200, new Dictionary<string, object>
            {
                ["files"] = page.Select(FileData).ToList(),
                ["nextFileName"] = next?.Name,
                ["nextFileId"] = versions ? next?.Id : null,
            });
        }

        private static Response Download(Request request, B2File file)
        {
            var response = Response.Content(request, file.Data);
            response.Headers["X-Bz-File-Id"] = file.Id;
            response.Headers["X-Bz-File-Name"] = Uri.EscapeDataString(file.Name);
            response.Headers["X-Bz-Content-Sha1"] = file.Sha1;
            response.Headers["X-Bz-Upload-Timestamp"] = file.Timestamp.ToString();
            foreach (var info in file.Info) response.Headers["X-Bz-Info-" + info.Key] = Uri.EscapeDataString(info.Value);
            return response;
        }

        private Dictionary<string, object> FileData(B2File file) => new Dictionary<string, object>
        {
            ["accountId"] = AccountId,
            ["bucketId"] = file.BucketId,
            ["fileId"] = file.Id,
            ["fileName"] = file.Name,
            ["contentLength"] = file.Data?.LongLength ?? 0,
            ["contentSha1"] = file.Sha1 ?? "none",
            ["contentType"] = "application/octet-stream",
            ["fileInfo"] = file.Info,
            ["action"] = file.Data == null ? "start" : "upload",
            ["uploadTimestamp"] = file.Timestamp,
        };

        private static string Sha1(byte[] data) => string.Concat(SHA1.Create().ComputeHash(data).Select(b => b.ToString("x2")));

        private static Response Error(int status, string code, string message) => Response.Json(status, new Dictionary<string, object>
        {
            ["status"] = status,
            ["code"] = code,
            ["message"] = message,
        });

        private class B2File
        {
            public string Id;
            public string BucketId;
            public string Name;
            public byte[] Data;
            public string Sha1;
            public long Timestamp;
            public Dictionary<string, string> Info = new Dictionary<string, string>();
            public readonly Dictionary<int, byte[]> Parts = new Dictionary<int, byte[]>();
        }
    }
}
