using System;
using System.IO;
using System.Net;
using System.Text;
using CloudStorage;
using Net.Tortevik.Client.Box.Business;
using Net.Tortevik.Client.Box.Business.Auth;
using Net.Tortevik.Client.Box.Business.Interaction;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.SqlBak.Destination.Core;
using Xunit;

namespace CloudClients.Tests
{
    // The Box client has requests for reading, downloading and deleting a file; the files are put
    // into the stand-in's store directly.
    public class BoxClientTests : IDisposable
    {
        private readonly CloudStorageServer _server = new CloudStorageServer();
        private readonly BoxClient _client;
        private string _token;

        public BoxClientTests()
        {
            _token = _server.IssueToken();
            _client = new BoxClient(new BoxAuthenticator(renew =>
            {
                if (renew) _token = _server.IssueToken();
                return new TokenShortInfo { AccessToken = _token, TokenType = "Bearer" };
            }), _server.Box.ApiLocation);
        }

        public void Dispose() => _server.Dispose();

        private string AddFile(string text) => _server.Box.Store.Add("0", "db.bak", false, Encoding.UTF8.GetBytes(text)).Id;

        [Fact]
        public void GetFile_ReadsTheFileInfo_AndAnswersAMissingFileWithoutThrowing()
        {
            var id = AddFile("backup content");

            var file = _client.Execute(new BoxFileGetRequest(id)).Data;

            Assert.Equal("db.bak", file.Name);
            Assert.Equal(14, file.Size);
            Assert.Null(_client.Execute(new BoxFileGetRequest("404")).Data.Name);
        }

        [Fact]
        public void DownloadFile_WritesTheChunksAndEndsWithAnEmptyOne()
        {
            var id = AddFile("backup content");
            var received = new MemoryStream();
            var last = -1L;
            var request = new BoxFileDownloadRequest(id, new FileDownloadHandler((position, chunk) =>
            {
                received.Write(chunk, 0, chunk.Length);
                if (chunk.Length == 0) last = position;
            }));
            var length = 0L;
            request.DownloadProgress += (s, e) => length = e.Length;

            _client.Execute(request);

            Assert.Equal("backup content", Encoding.UTF8.GetString(received.ToArray()));
            Assert.Equal(14, last);
            Assert.Equal(14, length);
        }

        [Fact]
        public void DeleteItem_RemovesTheFile()
        {
            var id = AddFile("x");

            _client.Execute(new BoxDeleteItemRequest(id));

            Assert.Null(_server.Box.Store.Get(id));
        }

        [Fact]
        public void ExpiredToken_IsRenewedAndTheRequestRepeated()
        {
            var id = AddFile("x");
            var before = _token;
            _server.ExpireTokens();

            Assert.Equal("db.bak", _client.Execute(new BoxFileGetRequest(id)).Data.Name);
            Assert.NotEqual(before, _token);
        }

        [Fact]
        public void FailedRequest_IsRetriedOnlyWhenRequestErrorSaysRetry()
        {
            var id = AddFile("x");
            _server.FailNext(409);
            var e = Assert.Throws<InteractionException>(() => _client.Execute(new BoxDeleteItemRequest(id)));
            Assert.Equal(HttpStatusCode.Conflict, e.StatusCode);

            RequestErrorAction? asked = null;
            _client.RequestError += (s, args) => { asked = args.Action; args.Action = RequestErrorAction.Retry; };
            _server.FailNext(409);

            _client.Execute(new BoxDeleteItemRequest(id));
            Assert.Null(_server.Box.Store.Get(id));
            Assert.Equal(RequestErrorAction.Default, asked);
        }
    }
}
