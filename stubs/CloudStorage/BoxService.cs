// Part of the cloud storage stand-in: the Box content API 2.0 (files: get, content, delete),
// under /box/.
using System.Collections.Generic;

namespace CloudStorage
{
    public class BoxService
    {
        private readonly CloudStorageServer _server;

        public BoxService(CloudStorageServer server)
        {
            _server = server;
        }

        public Store Store { get; } = new Store("0");

        /// <summary>
        /// The endPoint of BoxClient.
        /// </summary>
        public string ApiLocation => _server.Url + "box";

        internal Response Handle(Request request, string path)
        {
            if (!_server.IsAuthorized(request)) return CloudStorageServer.Unauthorized();

            var parts = path.Split('/');
            if (parts.Length < 3 || parts[0] != "2.0" || parts[1] != "files") return NotFound();
            var file = Store.Get(parts[2]);
            if (file == null || file.IsFolder) return NotFound();

            if (parts.Length == 3 && request.Method == "GET") return Response.Json(200, File(file));
            if (parts.Length == 3 && request.Method == "DELETE") { Store.Delete(file.Id); return Response.Empty(204); }
            if (parts.Length == 4 && parts[3] == "content" && request.Method == "GET") return Response.Content(request, file.Data);
            return NotFound();
        }

        private static Dictionary<string, object> File(StoreItem item) => new Dictionary<string, object>
        {
            ["type"] = "file",
            ["id"] = item.Id,
            ["name"] = item.Name,
            ["size"] = item.Data.LongLength,
            ["sha1"] = item.Sha1,
            ["etag"] = "0",
            ["created_at"] = item.Created.ToString("o"),
            ["parent"] = new Dictionary<string, object> { ["type"] = "folder", ["id"] = item.ParentId },
        };

        private static Response NotFound() => Response.Json(404, new Dictionary<string, object>
        {
            ["type"] = "error",
            ["status"] = 404,
            ["code"] = "not_found",
            ["message"] = "Not Found",
        });
    }
}
