using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using CloudStorage;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.Common.Business;
using Net.Tortevik.Client.OneDrive4Business.Business;
using Net.Tortevik.Client.OneDrive4Business.Business.Auth;
using Net.Tortevik.Client.OneDrive4Business.Business.Auth.Graph;
using Net.Tortevik.Client.OneDrive4Business.Business.Interaction;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Destination.Core;
using Xunit;
using GraphDefs = Net.Tortevik.Client.OneDrive.Business.Defs.ServiceDefs;
using ServiceDefs = Net.Tortevik.Client.OneDrive4Business.Business.Defs.ServiceDefs;

namespace CloudClients.Tests
{
    public class OneDrive4BusinessClientTests : IDisposable
    {
        private readonly CloudStorageServer _server = new CloudStorageServer();
        private readonly OneDrive4BusinessClient _client;
        private string _token;

        public OneDrive4BusinessClientTests()
        {
            ServiceDefs.Auth.OAuthLocation = _server.SharePoint.OAuthLocation;
            GraphDefs.Auth.GraphOAuthLocation = _server.SharePoint.OAuthLocation;
            _token = _server.IssueToken();
            _client = new OneDrive4BusinessClient(
                new DriveAuthenticator(renew => new TokenShortInfo { AccessToken = _token, TokenType = "bearer" }),
                _server.SharePoint.EndPoint);
        }

        public void Dispose() => _server.Dispose();

        private DriveFileInfo Upload(string name, byte[] content, string folderId = "01ROOT")
        {
            return _client.Execute(new DriveFileUploadRequest(folderId, name, new MemoryStream(content))).Data;
        }

        [Fact]
        public void Authorization_ConfirmsCodeAndRefreshesToken()
        {
            var auth = new DriveAuthorization(new TestAuthData());

            var token = auth.ConfirmAuthorization(_server.AuthorizationCode).Data;
            var refreshed = auth.RefreshToken(token).Data;

            Assert.NotEqual(token.AccessToken, refreshed.AccessToken);
            Assert.False(string.IsNullOrEmpty(refreshed.RefreshToken));
        }

        [Fact]
        public void GraphAuthorization_ConfirmsCodeAndRefreshesToken_AndRefusesAnUnknownRefreshToken()
        {
            var auth = new DriveGraphAuthorization(new TestAuthData(), OneDriveForBusinessServiceType.Graph);

            var token = auth.ConfirmAuthorization(_server.AuthorizationCode).Data;
            var refreshed = auth.RefreshToken(token).Data;

            Assert.NotEqual(token.AccessToken, refreshed.AccessToken);
            var e = Assert.Throws<InteractionException>(() => auth.RefreshToken("rt-unknown"));
            Assert.Equal(HttpStatusCode.BadRequest, e.StatusCode);
        }

        [Fact]
        public void DriveInfo_ReadsOwnerAndQuota()
        {
            Upload("a.bak", new byte[10]);

            var drive = _client.Execute(new DriveInfoRequest()).Data;

            Assert.Equal("business", drive.DriveType);
            Assert.Equal("10", drive.Quota.Used);
        }

        [Fact]
        public void Folders_AreCreatedAndRead()
        {
            var root = _client.Execute(new DriveRootFolderGetRequest()).Data;
            var created = _client.Execute(new DriveFolderCreateRequest(new DriveFolderShortInfo { Name = "backups", Folder = new object() }) { ParentFolderId = root.Id }).Data;
            var read = _client.Execute(new DriveFolderGetRequest(created.Id)).Data;

            Assert.Equal("01ROOT", root.Id);
            Assert.Equal("backups", read.Name);
            Assert.Equal(root.Id, read.ParentReference.Id);
        }

        [Fact]
        public void UploadFile_ThenListFiles_ShowsTheFile()
        {
            var uploaded = Upload("db.bak", Encoding.UTF8.GetBytes("backup content"));
            var list = _client.Execute(new DriveFileListRequest("01ROOT")).Data.Value;

            Assert.Equal(14, uploaded.Size);
            Assert.Equal("db.bak", Assert.Single(list).Name);
        }

        [Fact]
        public void LargeFile_IsUploadedInAnUploadSession()
        {
            var content = Enumerable.Range(0, DriveFileUploadRequest.SizeOfLargeFile + 100).Select(i => (byte)i).ToArray();
            var progress = 0L;
            var request = new DriveFileUploadRequest("01ROOT", "large.bak", new MemoryStream(content));
            request.UploadProgress += (s, e) => progress = e.Position;

            var uploaded = _client.Execute(request).Data;

            Assert.Equal(content.Length, uploaded.Size);
            Assert.Equal(content.Length, progress);
            Assert.True(content.SequenceEqual(_server.SharePoint.Store.Get(uploaded.Id).Data));
        }

        [Fact]
        public void DownloadFile_WritesTheChunks()
        {
            var file = Upload("db.bak", Encoding.UTF8.GetBytes("backup content"));
            var received = new MemoryStream();

            _client.Execute(new DriveFileDownloadRequest(file.Id, new FileDownloadHandler((position, chunk) => received.Write(chunk, 0, chunk.Length))));

            Assert.Equal("backup content", Encoding.UTF8.GetString(received.ToArray()));
        }

        [Fact]
        public void DeleteItem_RemovesTheFile()
        {
            var file = Upload("db.bak", new byte[1]);

            _client.Execute(new DriveItemDeleteRequest(file.Id));

            Assert.Empty(_client.Execute(new DriveFileListRequest("01ROOT")).Data.Value);
        }

        [Fact]
        public void Search_FindsByName_AndFollowsTheNextLink()
        {
            Upload("db-monday.bak", new byte[1]);
            Upload("db-tuesday.bak", new byte[1]);
            Upload("log.txt", new byte[1]);
            _server.SharePoint.SearchPageSize = 1;

            var first = _client.Execute(new DriveSearchRequest("db-")).Data;
            var second = _client.Execute(new DriveNextSearchRequest(first.NextLink)).Data;

            Assert.Equal("db-monday.bak", Assert.Single(first.Value).Name);
            Assert.Equal("db-tuesday.bak", Assert.Single(second.Value).Name);
            Assert.Null(second.NextLink);
        }

        [Fact]
        public void ExpiredToken_IsRefused_AndRetriedAfterRenewalWhenRequestErrorSaysBackoff()
        {
            _server.ExpireTokens();
            var e = Assert.Throws<InteractionException>(() => _client.Execute(new DriveInfoRequest()));
            Assert.Equal(HttpStatusCode.Unauthorized, e.StatusCode);

            _client.RequestError += (s, args) =>
            {
                _token = _server.IssueToken();
                args.Action = RequestErrorAction.Backoff;
            };

            Assert.Equal("business", _client.Execute(new DriveInfoRequest()).Data.DriveType);
        }

        [Fact]
        public void ServerError_IsRetried()
        {
            _server.FailNext(503);

            Assert.Equal("business", _client.Execute(new DriveInfoRequest()).Data.DriveType);
        }
    }
}
