using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CloudStorage;
using Net.Tortevik.Client.BackBlaze;
using Net.Tortevik.Client.BackBlaze.Business.Defs;
using Net.Tortevik.Client.BackBlaze.Business.Interaction;
using Net.Tortevik.Client.BackBlaze.Business.Model;
using Xunit;

namespace CloudClients.Tests
{
    public class BackBlazeClientTests : IDisposable
    {
        private readonly CloudStorageServer _server = new CloudStorageServer();
        private readonly BackBlazeClient _client;
        private readonly string _bucketId;

        public BackBlazeClientTests()
        {
            ServiceDefs.AutorizeUrl = _server.BackBlaze.AuthorizeUrl;
            _bucketId = _server.BackBlaze.AddBucket("backups");
            _client = new BackBlazeClient(_server.BackBlaze.AccountId, _server.BackBlaze.ApplicationKey);
        }

        public void Dispose()
        {
            _server.Dispose();
            _tempFiles.ForEach(File.Delete);
        }

        private readonly List<string> _tempFiles = new List<string>();

        private FileInfo TempFile(byte[] content)
        {
            var path = Path.GetTempFileName();
            _tempFiles.Add(path);
            File.WriteAllBytes(path, content);
            return new FileInfo(path);
        }

        private static byte[] Bytes(int length) => Enumerable.Range(0, length).Select(i => (byte)(i * 7)).ToArray();

        [Fact]
        public void Authorization_IsMadeOnFirstUse_AndGetBucketInfoFindsTheBucketByName()
        {
            Assert.False(_client.IsAuthorized);

            var bucket = _client.GetBucketInfo(B2BucketId.ByName("backups"));

            Assert.True(_client.IsAuthorized);
            Assert.Equal(_bucketId, bucket.BucketId);
            Assert.Equal(_server.BackBlaze.AccountId, _client.AccountId);
        }

        [Fact]
        public void UploadFile_ThenListFileNames_ShowsTheFile()
        {
            var uploaded = _client.UploadFile(TempFile(Encoding.UTF8.GetBytes("backup content")), B2BucketId.ByName("backups"), "daily/db.bak");
            var list = _client.Execute(new B2ListFileNamesRequest(_bucketId)).Data.Files;

            Assert.Equal(14, uploaded.ContentLength);
            Assert.Equal("daily/db.bak", Assert.Single(list).FileName);
            Assert.Equal(uploaded.FileId, _client.GetFileInfo(B2BucketId.ById(_bucketId), "daily/db.bak").FileId);
        }

        [Fact]
        public void LargeFile_IsUploadedInParts_AndAFailedPartIsRetried()
        {
            _server.BackBlaze.MinimumPartSize = 100;
            var content = Bytes(1000);
            _server.FailNext(503, "upload-part/");

            var uploaded = _client.UploadFile(TempFile(content), B2BucketId.ById(_bucketId), "large.bak");

            Assert.Equal(0, _server.PendingFailures);
            Assert.Equal(content, _server.BackBlaze.GetContent("large.bak"));
            Assert.Equal(uploaded.FileId, _client.GetFileInfo(uploaded.FileId).FileId);
        }

        [Fact]
        public void DownloadFile_ReadsTheFileInRangesAndChecksIt()
        {
            _server.BackBlaze.MinimumPartSize = 100;
            var content = Bytes(1000);
            var uploaded = _client.UploadFile(TempFile(content), B2BucketId.ById(_bucketId), "db.bak");

            using (var stream = new MemoryStream())
            {
                var file = _client.DownloadFile(stream, uploaded.FileId);
                Assert.Equal(content, stream.ToArray());
                Assert.Equal("db.bak", file.FileName);
            }

            using (var stream = new MemoryStream())
            {
                var data = _client.Execute(new B2DownloadFileByNameRequest(stream) { BucketName = "backups", FileName = "db.bak" }).Data;
                Assert.Equal(content, stream.ToArray());
                Assert.Equal(uploaded.FileId, data.FileId);
            }
        }

        [Fact]
        public void DeleteFile_RemovesEveryVersion()
        {
            var bucket = B2BucketId.ById(_bucketId);
            _client.UploadFile(TempFile(Bytes(10)), bucket, "db.bak");
            _client.UploadFile(TempFile(Bytes(20)), bucket, "db.bak");

            var deleted = _client.DeleteFile(bucket, "db.bak");

            Assert.Equal(2, deleted.Count());
            Assert.Null(_client.GetFileInfo(bucket, "db.bak"));
        }

        [Fact]
        public void ExpiredToken_IsDropped_AndTheNextRequestAuthorizesAgain()
        {
            _client.UploadFile(TempFile(Bytes(10)), B2BucketId.ById(_bucketId), "db.bak");
            var before = _client.AuthorizationToken;
            _server.ExpireTokens();

            var e = Assert.Throws<AggregateException>(() => _client.Execute(new B2DownloadFileByNameRequest(new MemoryStream()) { BucketName = "backups", FileName = "db.bak" }));
            Assert.Equal(System.Net.HttpStatusCode.Unauthorized, Assert.IsType<B2Exception>(e.GetBaseException()).HttpStatusCode);

            Assert.NotNull(_client.GetBucketInfo(B2BucketId.ById(_bucketId)));
            Assert.NotEqual(before, _client.AuthorizationToken);
        }
    }
}
