// Part of the cloud storage stand-in: the Yandex.Disk REST API (disk, disk/resources and the
// upload and download links it hands out), under /yandex/.
using System.Collections.Generic;
using System.Linq;

namespace CloudStorage
{
    public class YandexDiskService
    {
        private readonly CloudStorageServer _server;

        public YandexDiskService(CloudStorageServer server)
        {
            _server = server;
        }

        public Store Store { get; } = new Store("root", "yd");

        /// <summary>
        /// ServiceDefs.ApiLocation of the client.
        /// </summary>
        public string ApiLocation => _server.Url + "yandex/v1/";

        /// <summary>
        /// ServiceDefs.Auth.AuthorizeLocation of the client (token resource "token").
        /// </summary>
        public string AuthorizeLocation => _server.Url + "yandex/oauth";

        internal Response Handle(Request request, string path)
        {
            if (path == "upload" && request.Method == "PUT")
            {
                var target = Path(request.Q("path"));
                var parent = Store.Find(Parent(target));
                if (parent == null) return Error(409, "DiskPathDoesntExistsError");
                Store.Add(parent.Id, Name(target), false, request.Body);
                return Response.Empty(201);
            }

            if (path == "download" && request.Method == "GET")
            {
                var file = Store.Find(Path(request.Q("path")));
                return file == null ? Error(404, "DiskNotFoundError") : Response.Content(request, file.Data);
            }

            if (!_server.IsAuthorized(request)) return CloudStorageServer.Unauthorized();

            switch (request.Method + " " + path)
            {
                case "GET v1/disk":
                {
                    var used = Store.All().Sum(i => i.Data.LongLength);
                    return Response.Json(200, new Dictionary<string, object>
                    {
                        ["total_space"] = 10L * 1024 * 1024 * 1024,
                        ["used_space"] = used,
                        ["trash_size"] = 0,
                        ["max_file_size"] = 1024L * 1024 * 1024,
                        ["user"] = new Dictionary<string, object> { ["login"] = "user", ["display_name"] = "Test User", ["uid"] = "1", ["country"] = "ru" },
                    });
                }
                case "GET v1/disk/resources":
                {
                    var item = Store.Find(Path(request.Q("path")));
                    if (item == null) return Error(404, "DiskNotFoundError");
                    var data = Resource(item);
                    if (item.IsFolder)
                    {
                        int.TryParse(request.Q("limit") ?? "20", out var limit);
                        int.TryParse(request.Q("offset") ?? "0", out var offset);
                        var children = Store.Children(item.Id);
                        data["_embedded"] = new Dictionary<string, object>
                        {
                            ["path"] = "disk:" + Store.PathOf(item),
                            ["limit"] = limit,
                            ["offset"] = offset,
                            ["total"] = children.Count,
                            ["items"] = children.Skip(offset).Take(limit).Select(Resource).ToList(),
                        };
                    }
                    return Response.Json(200, data);
                }
                case "GET v1/disk/resources/files":
                {
                    int.TryParse(request.Q("limit") ?? "20", out var limit);
                    int.TryParse(request.Q("offset") ?? "0", out var offset);
                    var files = Store.All().Where(i => !i.IsFolder).OrderBy(Store.PathOf).ToList();
                    return Response.Json(200, new Dictionary<string, object>
                    {
                        ["limit"] = limit,
                        ["offset"] = offset,
                        ["items"] = files.Skip(offset).Take(limit).Select(Resource).ToList(),
                    });
                }
                case "PUT v1/disk/resources":
                {
                    var target = Path(request.Q("path"));
                    var parent = Store.Find(Parent(target));
                    if (parent == null) return Error(409, "DiskPathDoesntExistsError");
                    if (Store.Child(parent.Id, Name(target)) != null) return Error(409, "DiskPathPointsToExistentDirectoryError");
                    Store.Add(parent.Id, Name(target), true);
                    return Response.Json(201, Link("v1/disk/resources?path=" + Escape(target), "GET"));
                }
                case "DELETE v1/disk/resources":
                {
                    var item = Store.Find(Path(request.Q("path")));
                    if (item == null || item.Id == Store.RootId) return Error(404, "DiskNotFoundError");
                    Store.Delete(item.Id);
                    return Response.Empty(204);
                }
                case "GET v1/disk/resources/upload":
                {
                    var target = Path(request.Q("path"));
                    if (Store.Find(Parent(target)) == null) return Error(409, "DiskPathDoesntExistsError");
                    return Response.Json(200, Link("upload?path=" + Escape(target), "PUT"));
                }
                case "GET v1/disk/resources/download":
                {
                    var target = Path(request.Q("path"));
                    if (Store.Find(target) == null) return Error(404, "DiskNotFoundError");
                    return Response.Json(200, Link("download?path=" + Escape(target), "GET"));
                }
            }
            return Error(404, "NotFound");
        }

        private Dictionary<string, object> Resource(StoreItem item)
        {
            var data = new Dictionary<string, object>
            {
                ["name"] = item.Name,
                ["path"] = "disk:" + Store.PathOf(item),
                ["type"] = item.IsFolder ? "dir" : "file",
                ["created"] = item.Created.ToString("o"),
                ["resource_id"] = item.Id,
            };
            if (!item.IsFolder)
            {
                data["size"] = item.Data.LongLength;
                data["md5"] = item.Md5;
                data["mime_type"] = "application/octet-stream";
            }
            return data;
        }

        private Dictionary<string, object> Link(string relative, string method) => new Dictionary<string, object>
        {
            ["href"] = _server.Url + "yandex/" + relative,
            ["method"] = method,
            ["templated"] = false,
        };

        private static Response Error(int status, string error) => Response.Json(status, new Dictionary<string, object>
        {
            ["error"] = error,
            ["message"] = error,
            ["description"] = error,
        });

        private static string Path(string path)
        {
            var p = (path ?? "/").Replace('\\', '/');
            if (p.StartsWith("disk:")) p = p.Substring(5);
            return "/" + p.Trim('/');
        }

        private static string Parent(string path) => path.Substring(0, path.LastIndexOf('/') + 1);

        private static string Name(string path) => path.Substring(path.LastIndexOf('/') + 1);

        private static string Escape(string path) => System.Uri.EscapeDataString(path);
    }
}
