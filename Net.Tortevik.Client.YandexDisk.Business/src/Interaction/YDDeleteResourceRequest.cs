/*
 * Deletes the resource at Path with DELETE on disk/resources and sends the permanently and
 * force_async flags as query parameters. The request replaces the base retry loop with its own
 * single attempt. It also deserializes the body itself, so a 204 reply, which carries no content,
 * yields an empty YDLinkResponseData.
 */
using System.Net;
using System.Threading;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.Common.Serialization;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDDeleteResourceRequest : YDRequestBase<YDLinkResponseData>
    {
        public YDDeleteResourceRequest() : base("disk/resources", Method.DELETE)
        {
        }

        public YDDeleteResourceRequest(string path) : this()
        {
            Path = path;
        }

        [RestParameter("path", ParameterType = ParameterType.QueryString)]
        public string Path { get; set; }

        [RestParameter("fields", ParameterType = ParameterType.QueryString)]
        public string Fields { get; set; }

        [RestParameter("permanently", ParameterType = ParameterType.QueryString)]
        public bool Permanently { get; set; }

        [RestParameter("force_async", ParameterType = ParameterType.QueryString)]
        public bool ForceAsync { get; set; }

        /// <summary>
        /// Only one attempt is made: unlike YDRequestBase.DoExecute there is no retry, and
        /// IsRetryAllowed is never consulted. Cancellation is checked after the client and the
        /// request are built, and the token is also passed to the HTTP call.
        /// </summary>
        protected override YDLinkResponseData DoExecute(YandexDiskClient client, CancellationToken token)
        {
            var restClient = GetRestClient(client);
            token.ThrowIfCancellationRequested();

            var restRequest = GetRestRequest(client);
            token.ThrowIfCancellationRequested();

            // The non-generic call leaves the body unparsed, so the JSON is deserialized below
            // with RestDataContractJsonSerializer.
            using (var task = restClient.ExecuteTaskAsync(restRequest, token))
            {
                var response = task.GetAwaiter().GetResult();
                var responseData = response.StatusCode != HttpStatusCode.NoContent ?
                    RestDataContractJsonSerializer.Deserialize<YDLinkResponseData>(response.Content) : new YDLinkResponseData();

                // The parsed data is passed along with the response, unlike the single-argument
                // call in the base class.
                YandexDiskClient.CheckResponseResult(response, responseData);

                return responseData;
            }
        }
    }
}
