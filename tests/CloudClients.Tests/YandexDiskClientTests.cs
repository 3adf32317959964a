using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CloudStorage;
using Net.Tortevik.Client.Common.Auth;
using Net.Tortevik.Client.YandexDisk;
using Net.Tortevik.Client.YandexDisk.Business.Auth;
using Net.Tortevik.Client.YandexDisk.Business.Defs;
using Net.Tortevik.Client.YandexDisk.Business.Interaction;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using Xunit;

namespace CloudClients.Tests
{
    public class YandexDiskClientTests : IDisposable
    {
        private readonly CloudStorageServer _server = new CloudStorageServer();
        private readonly YandexDiskClient _client;

        public YandexDiskClientTests()
        {
            ServiceDefs.ApiLocation = _server.Yandex.ApiLocation;
            ServiceDefs.Auth.AuthorizeLocation = _server.Yandex.AuthorizeLocation;
            _client = new YandexDiskClient(_server.IssueToken(), "OAuth");
        }

        public void Dispose()
        {
            _server.Dispose();
            _tempFiles.ForEach(File.Delete);
        }

        private readonly List<string> _tempFiles = new List<string>();

        private string TempFile(string text)
        {
            var path = Path.GetTempFileName();
            _tempFiles.Add(path);
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void Authorization_ConfirmsCodeAndRefreshesToken()
        {
            var auth = new YDAuthorization(new TestAuthData());

            var token = auth.ConfirmAuthorization(_server.AuthorizationCode);
            var refreshed = auth.RefreshToken(token.RefreshToken);

            Assert.False(string.IsNullOrEmpty(token.AccessToken));
            Assert.NotEqual(token.AccessToken, refreshed.AccessToken);
            Assert.NotNull(new YandexDiskClient(refreshed.AccessToken, "OAuth").Execute(new YDGetDiskInfoRequest()).Data.User);
        }

        [Fact]
        public void Authorization_RefusesUnknownRefreshToken()
        {
            var auth = new YDAuthorization(new TestAuthData());

            var e = Assert.Throws<YDException>(() => auth.RefreshToken("rt-unknown"));
            Assert.Equal("invalid_grant", e.ErrorCode);
        }

        [Fact]
        public void GetDiskInfo_ReadsUserAndQuota()
        {
            var disk = _client.Execute(new YDGetDiskInfoRequest()).Data;

            Assert.Equal("user", disk.User.Login);
            Assert.True(disk.TotalSpace > disk.UsedSpace);
        }

        [Fact]
        public void CreateFolder_CreatesTheChainAndGetResourceInfoReadsIt()
        {
            var folder = _client.CreateFolder("disk:/backups/daily");

            Assert.Equal("/backups/daily", folder.Path);
            Assert.True(_client.GetResourceInfo("/backups").IsFolder);
            Assert.Null(_client.GetResourceInfo("/missing"));
        }

        [Fact]
        public void UploadFile_ThenListFolderResources_ShowsTheFile()
        {
            var local = TempFile("backup content");

            var uploaded = _client.UploadFile(new FileInfo(local), "/backups/db.bak");
            var listed = _client.ListFolderResources("/backups").ToList();
            var allFiles = _client.Execute(new YDListAllFilesRequest()).Data.Items;

            Assert.Equal(14, uploaded.Size);
            Assert.Equal("/backups/db.bak", Assert.Single(listed).Path);
            Assert.Equal("disk:/backups/db.bak", Assert.Single(allFiles).Path);
        }

        [Fact]
        public void DownloadFile_ReadsTheContentInRanges()
        {
            var text = string.Concat(Enumerable.Repeat("0123456789", 100));
            _client.UploadFile(new FileInfo(TempFile(text)), "/db.bak");

            using (var stream = new MemoryStream())
            {
                var file = _client.DownloadFile(stream, "/db.bak", (done, total) => { });
                Assert.Equal(text, Encoding.UTF8.GetString(stream.ToArray()));
                Assert.Equal(1000, file.Size);
            }

            var chunks = new MemoryStream();
            _client.DownloadFile("/db.bak", (position, chunk) => chunks.Write(chunk, 0, chunk.Length));
            Assert.Equal(text, Encoding.UTF8.GetString(chunks.ToArray()));
        }

        [Fact]
        public void DeleteResource_RemovesTheFile()
        {
            _client.UploadFile(new FileInfo(TempFile("x")), "/db.bak");

            _client.DeleteResource("/db.bak");

            Assert.Null(_client.GetResourceInfo("/db.bak"));
        }

        [Fact]
        public void FailedRequest_IsRetriedOnServiceUnavailable_AndNotOnBadRequest()
        {
            _server.FailNext(503);
            Assert.NotNull(_client.Execute(new YDGetDiskInfoRequest()).Data);

            _server.FailNext(400);
            var e = Assert.Throws<YDException>(() => _client.Execute(new YDGetDiskInfoRequest()));
            Assert.Equal(System.Net.HttpStatusCode.BadRequest, e.StatusCode);
        }

        [Fact]
        public void ExpiredToken_IsRefusedWithUnauthorized()
        {
            _server.ExpireTokens();

            var e = Assert.Throws<YDException>(() => _client.Execute(new YDGetDiskInfoRequest()));
            Assert.Equal(System.Net.HttpStatusCode.Unauthorized, e.StatusCode);
        }
    }

    internal class TestAuthData : IAuthData
    {
        public string ClientId => "client";
        public string ClientSecret => "secret";
        public string RedirectUri => "http://127.0.0.1/callback";
        public string Scope => "files";
        public string EndPointResource => null;
    }
}
