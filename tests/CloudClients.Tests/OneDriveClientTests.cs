using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CloudStorage;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.OneDrive.Business;
using Net.Tortevik.Client.OneDrive.Business.Auth;
using Net.Tortevik.Client.OneDrive.Business.Defs;
using Net.Tortevik.Client.OneDrive.Business.Interaction;
using Net.Tortevik.Client.OneDrive.Business.Model;
using Net.Tortevik.SqlBak.Destination.Core;
using Xunit;

namespace CloudClients.Tests
{
    public class OneDriveClientTests : IDisposable
    {
        private readonly CloudStorageServer _server = new CloudStorageServer();
        private readonly OneDriveClient _client;
        private string _token;

        public OneDriveClientTests()
        {
            ServiceDefs.Auth.OAuthLocation = _server.OneDrive.OAuthLocation;
            ServiceDefs.Drive.LiveApiLocation = _server.OneDrive.ApiLocation;
            ServiceDefs.Drive.OneDriveApiLocation = _server.OneDrive.ApiLocation;
            _token = _server.IssueToken();
            // Asked with true, the token source signs in again, as the program does after a 401.
            _client = new OneDriveClient(new OneDriveAuthenticator(renew =>
            {
                if (renew) _token = _server.IssueToken();
                return new TokenShortInfo { AccessToken = _token, TokenType = "bearer" };
            }));
        }

        public void Dispose() => _server.Dispose();

        private OneDriveFileInfo Upload(string name, byte[] content, string folderId = "folder.d1")
        {
            return _client.Execute(new OneDriveFileUploadRequest(folderId, name, new MemoryStream(content))).Data;
        }

        [Fact]
        public void Authorization_ConfirmsCodeAndRefreshesToken()
        {
            var auth = new OneDriveAuthorization(new TestAuthData());

            var token = auth.ConfirmAuthorization(_server.AuthorizationCode).Data;
            var refreshed = auth.RefreshToken(token).Data;

            Assert.NotEqual(token.AccessToken, refreshed.AccessToken);
            Assert.Equal(refreshed.CreatedAt.AddSeconds(3600), refreshed.ExpiresAt);
            Assert.StartsWith(_server.OneDrive.OAuthLocation + "/oauth20_authorize.srf?client_id=client", auth.GetAuthorizationUri("s1", displayType: OneDriveDisplayType.Popup).ToString());
        }

        [Fact]
        public void Authorization_RefusesUnknownRefreshToken()
        {
            var e = Assert.Throws<InteractionException>(() => new OneDriveAuthorization(new TestAuthData()).RefreshToken("rt-unknown"));
            Assert.Equal(HttpStatusCode.BadRequest, e.StatusCode);
        }

        [Fact]
        public void UserAndQuota_AreRead()
        {
            Upload("a.bak", new byte[10]);

            var user = _client.Execute(new OneDriveUserInfoRequest()).Data;
            var quota = _client.Execute(new OneDriveQuotaInfoRequest()).Data;
            var drive = _client.Execute(new OneDriveDriveInfoRequest()).Data;

            Assert.Equal("Test User", user.Name);
            Assert.Equal("Test User", drive.Owner.User.DisplayName);
            Assert.Equal(quota.Quota - 10, quota.Available);
        }

        [Fact]
        public void Folders_AreCreatedAndRead()
        {
            var root = _client.Execute(new OneDriveRootFolderGetRequest()).Data;
            var created = _client.Execute(new OneDriveFolderCreateRequest(new OneDriveFolderShortInfo { Name = "backups" }) { ParentFolderId = root.Id }).Data;
            var read = _client.Execute(new OneDriveFolderGetRequest(created.Id)).Data;

            Assert.Equal("folder.d1", root.Id);
            Assert.Equal("backups", read.Name);
            Assert.Equal(root.Id, read.ParentId);
        }

        [Fact]
        public void UploadFile_ThenListFiles_ShowsTheFile()
        {
            var uploaded = Upload("db.bak", Encoding.UTF8.GetBytes("backup content"));
            var list = _client.Execute(new OneDriveFileListRequest("folder.d1")).Data.Data;

            Assert.Equal(14, uploaded.Size);
            Assert.Equal("db.bak", Assert.Single(list).Name);
        }

        [Fact]
        public void LargeFile_IsUploadedInAnUploadSession()
        {
            var folder = _client.Execute(new OneDriveFolderCreateRequest(new OneDriveFolderShortInfo { Name = "big" })).Data;
            var content = Enumerable.Range(0, OneDriveFileUploadRequest.SizeOfLargeFile + 100).Select(i => (byte)i).ToArray();
            var progress = 0L;
            var request = new OneDriveFileUploadRequest(folder.Id, "large.bak", new MemoryStream(content));
            request.UploadProgress += (s, e) => progress = e.Position;

            var uploaded = _client.Execute(request).Data;

            Assert.Equal(content.Length, uploaded.Size);
            Assert.Equal(content.Length, progress);
            Assert.True(content.SequenceEqual(_server.OneDrive.Store.Get(uploaded.Id).Data));
        }

        [Fact]
        public void DownloadFile_WritesTheChunksAndEndsWithAnEmptyOne()
        {
            var file = Upload("db.bak", Encoding.UTF8.GetBytes("backup content"));
            var received = new MemoryStream();
            var last = -1L;

            var result = _client.Execute(new OneDriveFileDownloadRequest(file.Id, new FileDownloadHandler((position, chunk) =>
            {
                received.Write(chunk, 0, chunk.Length);
                if (chunk.Length == 0) last = position;
            }))).Data;

            Assert.Equal("backup content", Encoding.UTF8.GetString(received.ToArray()));
            Assert.Equal(14, last);
            Assert.Equal("db.bak", result.Name);
        }

        [Fact]
        public void DownloadFile_RetriedAfterAServerError_WritesTheFileFromTheStart()
        {
            var file = Upload("db.bak", Encoding.UTF8.GetBytes("backup content"));
            var received = new MemoryStream();
            _server.FailNext(503, "/content");

            // Each chunk is written at its position and the empty last one ends the file, as a file on disk is written.
            _client.Execute(new OneDriveFileDownloadRequest(file.Id, new FileDownloadHandler((position, chunk) =>
            {
                received.Position = position;
                received.Write(chunk, 0, chunk.Length);
                if (chunk.Length == 0) received.SetLength(position);
            })));

            Assert.Equal(0, _server.PendingFailures);
            Assert.Equal("backup content", Encoding.UTF8.GetString(received.ToArray()));
        }

        [Fact]
        public void DeleteItem_RemovesTheFile()
        {
            var file = Upload("db.bak", new byte[1]);

            _client.Execute(new OneDriveItemDeleteRequest(file.Id));

            Assert.Null(_client.Execute(new OneDriveFileGetRequest(file.Id)).Data.Name);
            Assert.Empty(_client.Execute(new OneDriveFileListRequest("folder.d1")).Data.Data);
        }

        [Fact]
        public void Search_FindsByName()
        {
            Upload("db-monday.bak", new byte[1]);
            Upload("log.txt", new byte[1]);

            var found = _client.Execute(new OneDriveSearchRequest("monday")).Data.Data;

            Assert.Equal("db-monday.bak", Assert.Single(found).Name);
        }

        [Fact]
        public void ExpiredToken_IsRenewedAndTheRequestRepeated()
        {
            var before = _token;
            _server.ExpireTokens();

            var user = _client.Execute(new OneDriveUserInfoRequest()).Data;

            Assert.Equal("Test User", user.Name);
            Assert.NotEqual(before, _token);
        }

        [Fact]
        public void FailedRequest_IsRetriedOnlyWhenRequestErrorSaysRetry()
        {
            _server.FailNext(409);
            Assert.Throws<InteractionException>(() => _client.Execute(new OneDriveUserInfoRequest()));

            RequestErrorAction? asked = null;
            _client.RequestError += (s, e) => { asked = e.Action; e.Action = RequestErrorAction.Retry; };
            _server.FailNext(409);

            Assert.Equal("Test User", _client.Execute(new OneDriveUserInfoRequest()).Data.Name);
            Assert.Equal(RequestErrorAction.Abort, asked);
        }
    }
}
