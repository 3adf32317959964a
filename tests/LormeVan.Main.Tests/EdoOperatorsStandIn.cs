using System;
using System.Net;
using System.Text;
using EdoOperators;
using LormeVan.Tests;

namespace LormeVan.Main.Tests
{
    /// <summary>
    /// What the EDO tests share: the SQL Server stand-in fixture and, for each test, the EDO operators' stand-in
    /// (stubs/EdoOperators), stopped when the test ends; Post sends to it as another participant's own client does.
    /// </summary>
    public abstract class EdoOperatorsStandIn : IDisposable
    {
        protected readonly SqlServerFixture sql;
        protected readonly EdoOperatorsServer edo = new EdoOperatorsServer();

        protected EdoOperatorsStandIn(SqlServerFixture sql)
        {
            this.sql = sql;
        }

        public void Dispose() => edo.Dispose();

        /// <summary>A JSON request to the stand-in with the token (if any) as its authorization; no body: a GET.</summary>
        protected static string Post(string url, string token, object body)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                if (token != null) client.Headers[HttpRequestHeader.Authorization] = token;
                return body == null ? client.DownloadString(url) : client.UploadString(url, Newtonsoft.Json.JsonConvert.SerializeObject(body));
            }
        }
    }
}
