/*
 * Requests the next page of a drive item listing by following the @odata.nextLink of an earlier
 * page and expects a 200 reply.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    using System.Net;
    using RestSharp;
    using Net.Tortevik.Client.OneDrive4Business.Business.Model;

    public class DriveNextSearchRequest : OneDrive4BusinessRequestBase<DriveFileItemsInfo>
    {
        private readonly string _nextLink;

        public DriveNextSearchRequest(string nextLink)
        {
            _nextLink = nextLink;
        }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            // Strips "{EndPoint}/_api/" so the absolute link becomes a path under the
            // "{EndPoint}/_api/" base URL that OneDrive4BusinessClient gives its REST client. For
            // example, "{EndPoint}/_api/v2.0/drive/items?$skiptoken=x" becomes
            // "v2.0/drive/items?$skiptoken=x". A link under another prefix stays unchanged.
            return RestRequestFactory.CreateRestRequest<DriveFileItemsInfo>(_nextLink.Replace($"{driveClient.EndPoint}/_api/", string.Empty), Method.GET, this);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            get
            {
                return new[] { HttpStatusCode.OK };
            }
        }
    }
}
