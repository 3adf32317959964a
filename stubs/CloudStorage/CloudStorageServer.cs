// Stands in for the cloud storage services that the Net.Tortevik cloud clients talk to (Box,
// BackBlaze B2, OneDrive, OneDrive for Business, Yandex.Disk) and for their OAuth token services.
// One local HTTP listener on 127.0.0.1 with a free port; files live in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace CloudStorage
{
    public class CloudStorageServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly object _sync = new object();
        private readonly HashSet<string> _accessTokens = new HashSet<string>();
        private readonly HashSet<string> _refreshTokens = new HashSet<string>();
        private readonly List<Tuple<int, string>> _failures = new List<Tuple<int, string>>();
        private int _tokenCounter;

        public CloudStorageServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Url = $"http://127.0.0.1:{port}/";
            Yandex = new YandexDiskService(this);
            OneDrive = new OneDriveService(this);
            Box = new BoxService(this);
            BackBlaze = new BackBlazeService(this);
            SharePoint = new SharePointService(this);

            _listener.Prefixes.Add(Url);
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        /// <summary>
        /// Base address, with a trailing slash.
        /// </summary>
        public string Url { get; }

        public YandexDiskService Yandex { get; }
        public OneDriveService OneDrive { get; }
        public BoxService Box { get; }
        public BackBlazeService BackBlaze { get; }
        public SharePointService SharePoint { get; }

        /// <summary>
        /// The code that the token services exchange for tokens; any other code is refused.
        /// </summary>
        public string AuthorizationCode { get; set; } = "auth-code";

        /// <summary>
        /// Issues an access token as if a user had signed in; returns it.
        /// </summary>
        public string IssueToken()
        {
            lock (_sync)
            {
                var token = "at-" + (++_tokenCounter);
                _accessTokens.Add(token);
                return token;
            }
        }

        /// <summary>
        /// Every access token issued so far stops being accepted (refresh tokens stay valid).
        /// </summary>
        public void ExpireTokens()
        {
            lock (_sync) _accessTokens.Clear();
        }

        /// <summary>
        /// Every refresh token issued so far stops being accepted.
        /// </summary>
        public void RevokeRefreshTokens()
        {
            lock (_sync) _refreshTokens.Clear();
        }

        /// <summary>
        /// The next storage request (not a token request), or the next one whose path contains
        /// pathPart, is answered with this status.
        /// </summary>
        public void FailNext(int statusCode, string pathPart = null)
        {
            lock (_sync) _failures.Add(Tuple.Create(statusCode, pathPart));
        }

        /// <summary>
        /// Failures asked for with FailNext that no request has met yet.
        /// </summary>
        public int PendingFailures
        {
            get { lock (_sync) return _failures.Count; }
        }

        public void Dispose()
        {
            try { _listener.Stop(); } catch { }
            _listener.Close();
        }

        private void OnContext(IAsyncResult ar)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(ar);
                _listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return;
            }

            Task.Run(() => Handle(context));
        }

        private void Handle(HttpListenerContext context)
        {
            var request = new Request(context.Request);
            Response response;
            try
            {
                response = Dispatch(request);
            }
            catch (Exception e)
            {
                response = Response.Json(500, new Dictionary<string, object> { ["error"] = "internal", ["message"] = e.Message });
            }

            try
            {
                var r = context.Response;
                r.StatusCode = response.Status;
                foreach (var h in response.Headers) r.AddHeader(h.Key, h.Value);
                r.ContentType = response.ContentType;
                r.ContentLength64 = response.Body.Length;
                r.OutputStream.Write(response.Body, 0, response.Body.Length);
                r.OutputStream.Close();
            }
            catch (Exception)
            {
            }
        }

        private Response Dispatch(Request request)
        {
            var tokenResponse = TryToken(request);
            if (tokenResponse != null) return tokenResponse;

            lock (_sync)
            {
                var failure = _failures.FirstOrDefault(f => f.Item2 == null ? !request.Path.StartsWith("b2/b2api/v1/b2_authorize_account") : request.Path.Contains(f.Item2));
                if (failure != null)
                {
                    _failures.Remove(failure);
                    var status = failure.Item1;
                    return Response.Json(status, new Dictionary<string, object>
                    {
                        ["error"] = "injected_failure",
                        ["error_description"] = "Injected failure " + status,
                        ["message"] = "Injected failure " + status,
                        ["code"] = "injected_failure",
                        ["status"] = status,
                    });
                }
            }

            var segments = request.Path.Split(new[] { '/' }, 2);
            var rest = segments.Length > 1 ? segments[1] : string.Empty;
            switch (segments[0])
            {
                case "yandex": return Yandex.Handle(request, rest);
                case "onedrive": return OneDrive.Handle(request, rest);
                case "box": return Box.Handle(request, rest);
                case "b2": return BackBlaze.Handle(request, rest);
                case "sharepoint": return SharePoint.Handle(request, rest);
            }
            return Response.Json(404, new Dictionary<string, object> { ["error"] = "not_found" });
        }

        /// <summary>
        /// The OAuth token endpoints: a form post with grant_type authorization_code or
        /// refresh_token.
        /// </summary>
        private Response TryToken(Request request)
        {
            var p = request.Path;
            if (request.Method != "POST" || !(p.EndsWith("/token") || p.EndsWith("oauth20_token.srf")))
                return null;

            var form = request.Form();
            form.TryGetValue("grant_type", out var grantType);
            lock (_sync)
            {
                if (grantType == "authorization_code" && form.TryGetValue("code", out var code) && code == AuthorizationCode
                    || grantType == "refresh_token" && form.TryGetValue("refresh_token", out var rt) && _refreshTokens.Contains(rt))
                {
                    var accessToken = "at-" + (++_tokenCounter);
                    var refreshToken = "rt-" + _tokenCounter;
                    _accessTokens.Add(accessToken);
                    _refreshTokens.Add(refreshToken);
                    return Response.Json(200, new Dictionary<string, object>
                    {
                        ["access_token"] = accessToken,
                        ["refresh_token"] = refreshToken,
                        ["token_type"] = "bearer",
                        ["expires_in"] = 3600,
                    });
                }
            }

            return Response.Json(400, new Dictionary<string, object>
            {
                ["error"] = "invalid_grant",
                ["error_description"] = "Refresh token has expired",
            });
        }

        /// <summary>
        /// True when the Authorization header carries an access token issued here ("Bearer x",
        /// "OAuth x" or the bare token).
        /// </summary>
        internal bool IsAuthorized(Request request)
        {
            var header = request.Header("Authorization") ?? string.Empty;
            var token = header.Contains(' ') ? header.Substring(header.LastIndexOf(' ') + 1) : header;
            lock (_sync) return _accessTokens.Contains(token);
        }

        internal static Response Unauthorized()
        {
            return Response.Json(401, new Dictionary<string, object>
            {
                ["error"] = "invalid_token",
                ["error_description"] = "The access token is not valid",
                ["message"] = "Unauthorized",
                ["code"] = "expired_auth_token",
                ["status"] = 401,
            });
        }
    }

    public class Request
    {
        private static readonly JavaScriptSerializer JsonSerializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        internal Request(HttpListenerRequest request)
        {
            Method = request.HttpMethod;
            var raw = request.RawUrl;
            var q = raw.IndexOf('?');
            Path = Uri.UnescapeDataString((q < 0 ? raw : raw.Substring(0, q)).TrimStart('/'));
            Query = ParseQuery(q < 0 ? string.Empty : raw.Substring(q + 1));
            Headers = request.Headers.AllKeys.ToDictionary(k => k, k => request.Headers[k], StringComparer.OrdinalIgnoreCase);
            using (var ms = new MemoryStream())
            {
                request.InputStream.CopyTo(ms);
                Body = ms.ToArray();
            }
        }

        public string Method { get; }
        public string Path { get; }
        public Dictionary<string, string> Query { get; }
        public Dictionary<string, string> Headers { get; }
        public byte[] Body { get; }

        public string Header(string name) => Headers.TryGetValue(name, out var v) ? v : null;

        public string Q(string name) => Query.TryGetValue(name, out var v) ? v : null;

        public Dictionary<string, string> Form() => ParseQuery(Encoding.UTF8.GetString(Body));

        public Dictionary<string, object> Json()
        {
            var text = Encoding.UTF8.GetString(Body);
            return string.IsNullOrWhiteSpace(text)
                ? new Dictionary<string, object>()
                : (Dictionary<string, object>)JsonSerializer.DeserializeObject(text);
        }

        private static Dictionary<string, string> ParseQuery(string query)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var pair in query.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var i = pair.IndexOf('=');
                var key = Uri.UnescapeDataString((i < 0 ? pair : pair.Substring(0, i)).Replace('+', ' '));
                var value = i < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(i + 1).Replace('+', ' '));
                result[key] = value;
            }
            return result;
        }

        /// <summary>
        /// The Range header "bytes=from-to" applied to a length, or null when there is none.
        /// </summary>
        public Tuple<long, long> Range(long length)
        {
            var header = Header("Range");
            if (string.IsNullOrEmpty(header) || !header.StartsWith("bytes=")) return null;
            var parts = header.Substring(6).Split('-');
            var from = long.Parse(parts[0]);
            var to = parts.Length > 1 && parts[1] != string.Empty ? Math.Min(long.Parse(parts[1]), length - 1) : length - 1;
            return Tuple.Create(from, to);
        }
    }

    public class Response
    {
        private static readonly JavaScriptSerializer JsonSerializer = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public int Status { get; set; }
        public string ContentType { get; set; }
        public byte[] Body { get; set; } = new byte[0];
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>();

        public static Response Json(int status, object data)
        {
            return new Response
            {
                Status = status,
                ContentType = "application/json",
                Body = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(data)),
            };
        }

        public static Response Empty(int status) => new Response { Status = status, ContentType = "text/plain" };

        /// <summary>
        /// The file content, or the part that the request's Range header asks for (206).
        /// </summary>
        public static Response Content(Request request, byte[] data)
        {
            var range = request.Range(data.LongLength);
            if (range == null)
                return new Response { Status = 200, ContentType = "application/octet-stream", Body = data };

            var part = data.Skip((int)range.Item1).Take((int)(range.Item2 - range.Item1 + 1)).ToArray();
            var response = new Response { Status = 206, ContentType = "application/octet-stream", Body = part };
            response.Headers["Content-Range"] = $"bytes {range.Item1}-{range.Item2}/{data.LongLength}";
            return response;
        }
    }
}
