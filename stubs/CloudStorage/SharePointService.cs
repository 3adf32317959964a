// Part of the cloud storage stand-in: the OneDrive for Business drive API v2.0 of a SharePoint
// site (drive, items, children, content, search with next links, upload sessions), under
// /sharepoint/_api/.
using System;
using System.Collections.Generic;
using System.Linq;

namespace CloudStorage
{
    public class SharePointService
    {
        private readonly CloudStorageServer _server;
        private readonly Dictionary<string, UploadSession> _sessions = new Dictionary<string, UploadSession>();
        private int _sessionCounter;

        public SharePointService(CloudStorageServer server)
        {
            _server = server;
        }

        public Store Store { get; } = new Store("01ROOT", "01ITEM");

        /// <summary>
        /// The endPoint of OneDrive4BusinessClient (the site address).
        /// </summary>
        public string EndPoint => _server.Url + "sharepoint";

        /// <summary>
        /// The OAuth host (token resources common/oauth2/token and common/oauth2/v2.0/token).
        /// </summary>
        public string OAuthLocation => _server.Url + "microsoftonline";

        /// <summary>
        /// How many items a search page holds before it hands out a next link.
        /// </summary>
        public int SearchPageSize { get; set; } = 100;

        internal Response Handle(Request request, string path)
        {
            if (path.StartsWith("session/") && request.Method == "PUT")
                return UploadFragment(request, path.Substring("session/".Length));

            if (!_server.IsAuthorized(request)) return CloudStorageServer.Unauthorized();
            if (!path.StartsWith("_api/v2.0/drive")) return NotFound();
            var route = path.Substring("_api/v2.0/drive".Length).TrimStart('/');

            switch (request.Method + " " + route)
            {
                case "GET ":
                {
                    var used = Store.All().Sum(i => i.Data.LongLength);
                    const long total = 1024L * 1024 * 1024 * 1024;
                    return Response.Json(200, new Dictionary<string, object>
                    {
                        ["id"] = "b!drive1",
                        ["driveType"] = "business",
                        ["owner"] = new Dictionary<string, object> { ["user"] = new Dictionary<string, object> { ["displayName"] = "Test User", ["id"] = "u1" } },
                        ["quota"] = new Dictionary<string, object> { ["total"] = total, ["used"] = used, ["remaining"] = total - used, ["deleted"] = 0, ["state"] = "normal" },
                    });
                }
                case "GET root:":
                    return Response.Json(200, Item(Store.Get(Store.RootId)));
                case "POST root/children":
                    return CreateFolder(request, Store.RootId);
                case "GET root/view.search":
                    return Search(request);
            }

            if (!route.StartsWith("items/")) return NotFound();
            route = route.Substring("items/".Length);

            if (route.EndsWith(":/upload.createSession") && request.Method == "POST")
                return CreateSession(route);

            var parts = route.Split('/');
            var item = Store.Get(parts[0]);
            if (item == null) return NotFound();

            if (parts.Length == 1)
            {
                if (request.Method == "GET") return Response.Json(200, Item(item));
                if (request.Method == "DELETE") { Store.Delete(item.Id); return Response.Empty(204); }
            }
            else if (parts.Length == 2 && parts[1] == "children" && item.IsFolder)
            {
                if (request.Method == "GET") return Response.Json(200, new Dictionary<string, object> { ["value"] = Store.Children(item.Id).Select(Item).ToList() });
                if (request.Method == "POST") return CreateFolder(request, item.Id);
            }
            else if (parts.Length == 4 && parts[1] == "children" && parts[3] == "content" && request.Method == "PUT" && item.IsFolder)
            {
                return Response.Json(201, Item(Store.Add(item.Id, parts[2], false, request.Body)));
            }
            else if (parts.Length == 2 && parts[1] == "content" && request.Method == "GET" && !item.IsFolder)
            {
                return Response.Content(request, item.Data);
            }

            return NotFound();
        }

        private Response Search(Request request)
        {
            var q = request.Q("q") ?? string.Empty;
            int.TryParse(request.Q("skip") ?? "0", out var skip);
            var found = Store.All().Where(i => i.Id != Store.RootId && i.Name.IndexOf(q, StringComparison.OrdinalIgnoreCase) >= 0).OrderBy(i => i.Name).ToList();
            var data = new Dictionary<string, object> { ["value"] = found.Skip(skip).Take(SearchPageSize).Select(Item).ToList() };
            if (skip + SearchPageSize < found.Count)
                data["@odata.nextLink"] = EndPoint + "/_api/v2.0/drive/root/view.search?q=" + Uri.EscapeDataString(q) + "&skip=" + (skip + SearchPageSize);
            return Response.Json(200, data);
        }

        private Response CreateFolder(Request request, string parentId)
        {
            var name = request.Json().TryGetValue("name", out var n) ? n as string : null;
            if (string.IsNullOrEmpty(name)) return Error(400, "invalidRequest");
            if (Store.Child(parentId, name) != null) return Error(409, "nameAlreadyExists");
            return Response.Json(201, Item(Store.Add(parentId, name, true)));
        }

        /// <summary>
        /// "{folderId}:/{name}:/upload.createSession".
        /// </summary>
        private Response CreateSession(string route)
        {
            var folderId = route.Substring(0, route.IndexOf(":/", StringComparison.Ordinal));
            var name = route.Substring(folderId.Length + 2);
            name = name.Substring(0, name.Length - ":/upload.createSession".Length);
            if (Store.Get(folderId) == null) return NotFound();

            string id;
            lock (_sessions)
            {
                id = "s" + (++_sessionCounter);
                _sessions[id] = new UploadSession { FolderId = folderId, Name = name };
            }
            return Response.Json(200, new Dictionary<string, object> { ["uploadUrl"] = EndPoint + "/session/" + id, ["nextExpectedRanges"] = "0-" });
        }

        private Response UploadFragment(Request request, string sessionId)
        {
            UploadSession session;
            lock (_sessions) _sessions.TryGetValue(sessionId, out session);
            if (session == null) return NotFound();

            var range = (request.Header("Content-Range") ?? string.Empty).Replace("bytes ", string.Empty).Split('-', '/');
            var from = long.Parse(range[0]);
            var total = long.Parse(range[2]);
            if (from != session.Data.Count) return Error(416, "invalidRange");

            session.Data.AddRange(request.Body);
            if (session.Data.Count < total)
                return Response.Json(202, new Dictionary<string, object> { ["nextExpectedRanges"] = new[] { session.Data.Count + "-" } });

            lock (_sessions) _sessions.Remove(sessionId);
            return Response.Json(201, Item(Store.Add(session.FolderId, session.Name, false, session.Data.ToArray())));
        }

        private Dictionary<string, object> Item(StoreItem item)
        {
            var data = new Dictionary<string, object>
            {
                ["id"] = item.Id,
                ["name"] = item.Name,
                ["createdDateTime"] = item.Created.ToString("o"),
                ["lastModifiedDateTime"] = item.Created.ToString("o"),
                ["size"] = item.IsFolder ? Store.Children(item.Id).Sum(i => i.Data.LongLength) : item.Data.LongLength,
            };
            if (item.ParentId != null) data["parentReference"] = new Dictionary<string, object> { ["id"] = item.ParentId, ["driveId"] = "b!drive1" };
            if (item.IsFolder) data["folder"] = new Dictionary<string, object> { ["childCount"] = Store.Children(item.Id).Count };
            else data["file"] = new Dictionary<string, object> { ["mimeType"] = "application/octet-stream" };
            return data;
        }

        private static Response Error(int status, string code) => Response.Json(status, new Dictionary<string, object>
        {
            ["error"] = new Dictionary<string, object> { ["code"] = code, ["message"] = code },
        });

        private static Response NotFound() => Error(404, "itemNotFound");

        private class UploadSession
        {
            public string FolderId;
            public string Name;
            public readonly List<byte> Data = new List<byte>();
        }
    }
}
