// Part of the cloud storage stand-in: the OneDrive Live API v5.0 (me, skydrive, folders, files,
// search) and the v1.0 upload sessions, under /onedrive/.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CloudStorage
{
    public class OneDriveService
    {
        private readonly CloudStorageServer _server;
        private readonly Dictionary<string, UploadSession> _sessions = new Dictionary<string, UploadSession>();
        private int _sessionCounter;

        public OneDriveService(CloudStorageServer server)
        {
            _server = server;
        }

        public Store Store { get; } = new Store("folder.d1");

        /// <summary>
        /// ServiceDefs.Drive.LiveApiLocation and OneDriveApiLocation of the client.
        /// </summary>
        public string ApiLocation => _server.Url + "onedrive/";

        /// <summary>
        /// ServiceDefs.Auth.OAuthLocation of the client (token resource oauth20_token.srf).
        /// </summary>
        public string OAuthLocation => _server.Url + "onedrive/oauth";

        internal Response Handle(Request request, string path)
        {
            if (path.StartsWith("session/") && request.Method == "PUT")
                return UploadFragment(request, path.Substring("session/".Length));

            if (!_server.IsAuthorized(request)) return CloudStorageServer.Unauthorized();

            if (path.StartsWith("v1.0/drive/") && path.EndsWith(":/upload.createSession") && request.Method == "POST")
                return CreateSession(path.Substring("v1.0/drive/".Length));

            if (!path.StartsWith("v5.0/")) return NotFound();
            var route = path.Substring("v5.0/".Length);

            switch (request.Method + " " + route)
            {
                case "GET me":
                    return Response.Json(200, new Dictionary<string, object> { ["id"] = "u1", ["name"] = "Test User", ["first_name"] = "Test", ["last_name"] = "User", ["locale"] = "en_US" });
                case "GET me/skydrive/quota":
                    return Response.Json(200, new Dictionary<string, object> { ["quota"] = 5L * 1024 * 1024 * 1024, ["available"] = 5L * 1024 * 1024 * 1024 - Store.All().Sum(i => i.Data.LongLength) });
                case "GET drive":
                    return Response.Json(200, new Dictionary<string, object> { ["id"] = "d1", ["owner"] = new Dictionary<string, object> { ["user"] = new Dictionary<string, object> { ["displayName"] = "Test User", ["id"] = "u1" } } });
                case "GET me/skydrive":
                    return Response.Json(200, Item(Store.Get(Store.RootId)));
                case "POST me/skydrive":
                    return CreateFolder(request, Store.RootId);
                case "GET me/skydrive/search":
                {
                    var q = request.Q("q") ?? string.Empty;
                    var found = Store.All().Where(i => i.Id != Store.RootId && i.Name.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(i => i.Name);
                    return Response.Json(200, new Dictionary<string, object> { ["data"] = found.Select(Item).ToList() });
                }
            }

            var parts = route.Split('/');
            var item = Store.Get(parts[0]);
            if (item == null) return NotFound();

            if (parts.Length == 1)
            {
                switch (request.Method)
                {
                    case "GET": return Response.Json(200, Item(item));
                    case "POST": return item.IsFolder ? CreateFolder(request, item.Id) : NotFound();
                    case "DELETE": Store.Delete(item.Id); return Response.Empty(204);
                }
            }
            else if (parts[1] == "files" && item.IsFolder)
            {
                if (request.Method == "GET")
                    return Response.Json(200, new Dictionary<string, object> { ["data"] = Store.Children(item.Id).Select(Item).ToList() });
                if (request.Method == "POST")
                {
                    var upload = Multipart(request);
                    var file = Store.Add(item.Id, upload.Item1, false, upload.Item2, FileIdPrefix);
                    return Response.Json(201, new Dictionary<string, object> { ["id"] = file.Id, ["name"] = file.Name, ["source"] = ApiLocation + "v5.0/" + file.Id + "/content" });
                }
            }
            else if (parts[1] == "content" && request.Method == "GET" && !item.IsFolder)
            {
                return Response.Content(request, item.Data);
            }

            return NotFound();
        }

        private const string FileIdPrefix = "file.d1.";
        private const string FolderIdPrefix = "folder.d1.";

        private Response CreateFolder(Request request, string parentId)
        {
            var name = request.Json().TryGetValue("name", out var n) ? n as string : null;
            if (string.IsNullOrEmpty(name)) return Response.Json(400, new Dictionary<string, object> { ["error"] = new Dictionary<string, object> { ["code"] = "request_body_invalid", ["message"] = "No name" } });
            if (Store.Child(parentId, name) != null) return Response.Json(400, new Dictionary<string, object> { ["error"] = new Dictionary<string, object> { ["code"] = "resource_already_exists", ["message"] = "Exists" } });
            return Response.Json(201, Item(Store.Add(parentId, name, true, null, FolderIdPrefix)));
        }

        /// <summary>
        /// "root:/name:/upload.createSession" or "items/N:/name:/upload.createSession".
        /// </summary>
        private Response CreateSession(string route)
        {
            var folderPart = route.Substring(0, route.IndexOf(":/", StringComparison.Ordinal));
            var name = route.Substring(folderPart.Length + 2);
            name = name.Substring(0, name.Length - ":/upload.createSession".Length);
            var folderId = folderPart == "root" ? Store.RootId : FolderIdPrefix + folderPart.Substring("items/".Length);
            if (Store.Get(folderId) == null) return NotFound();

            string id;
            lock (_sessions)
            {
                id = "s" + (++_sessionCounter);
                _sessions[id] = new UploadSession { FolderId = folderId, Name = name };
            }
            return Response.Json(200, new Dictionary<string, object> { ["uploadUrl"] = ApiLocation + "session/" + id, ["nextExpectedRanges"] = "0-" });
        }

        private Response UploadFragment(Request request, string sessionId)
        {
            UploadSession session;
            lock (_sessions) _sessions.TryGetValue(sessionId, out session);
            if (session == null) return NotFound();

            // Content-Range: bytes from-to/total
            var range = (request.Header("Content-Range") ?? string.Empty).Replace("bytes ", string.Empty).Split('-', '/');
            var from = long.Parse(range[0]);
            var total = long.Parse(range[2]);
            if (from != session.Data.Count)
                return Response.Json(416, new Dictionary<string, object> { ["error"] = new Dictionary<string, object> { ["code"] = "invalidRange", ["message"] = "Unexpected range" } });

            session.Data.AddRange(request.Body);
            if (session.Data.Count < total)
                return Response.Json(202, new Dictionary<string, object> { ["nextExpectedRanges"] = session.Data.Count + "-" });

            lock (_sessions) _sessions.Remove(sessionId);
            var file = Store.Add(session.FolderId, session.Name, false, session.Data.ToArray(), FileIdPrefix);
            return Response.Json(201, Item(file));
        }

        private Dictionary<string, object> Item(StoreItem item)
        {
            var data = new Dictionary<string, object>
            {
                ["id"] = item.Id,
                ["name"] = item.Name,
                ["type"] = item.IsFolder ? "folder" : "file",
                ["parent_id"] = item.ParentId,
                ["created_time"] = item.Created.ToString("o"),
                ["updated_time"] = item.Created.ToString("o"),
                ["upload_location"] = item.IsFolder ? ApiLocation + "v5.0/" + item.Id + "/files/" : null,
                ["size"] = item.IsFolder ? Store.Children(item.Id).Sum(i => i.Data.LongLength) : item.Data.LongLength,
            };
            return data;
        }

        /// <summary>
        /// The name and content of the first part of a multipart/form-data body.
        /// </summary>
        private static Tuple<string, byte[]> Multipart(Request request)
        {
            var contentType = request.Header("Content-Type") ?? string.Empty;
            var boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=", StringComparison.Ordinal) + 9).Trim('"');
            var body = request.Body;
            var text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
            var start = text.IndexOf(boundary, StringComparison.Ordinal) + boundary.Length;
            var headerEnd = text.IndexOf("\r\n\r\n", start, StringComparison.Ordinal);
            var headers = text.Substring(start, headerEnd - start);
            var end = text.IndexOf("\r\n" + boundary, headerEnd, StringComparison.Ordinal);
            var fileNameAt = headers.IndexOf("filename=\"", StringComparison.Ordinal) + 10;
            var fileName = headers.Substring(fileNameAt, headers.IndexOf('"', fileNameAt) - fileNameAt);
            var content = body.Skip(headerEnd + 4).Take(end - headerEnd - 4).ToArray();
            return Tuple.Create(fileName, content);
        }

        private static Response NotFound() => Response.Json(404, new Dictionary<string, object>
        {
            ["error"] = new Dictionary<string, object> { ["code"] = "resource_not_found", ["message"] = "The resource could not be found." },
        });

        private class UploadSession
        {
            public string FolderId;
            public string Name;
            public readonly List<byte> Data = new List<byte>();
        }
    }
}
