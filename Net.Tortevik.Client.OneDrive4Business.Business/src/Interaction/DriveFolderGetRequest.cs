/*
 * Fetches a folder's metadata by id with a GET, taking the folderId URL segment from FolderId; OK
 * and NotFound are both listed as expected statuses.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveFolderGetRequest : OneDrive4BusinessRequestBase<DriveFolderInfo>
    {
        public DriveFolderGetRequest(string folderId)
        {
            FolderId = folderId;
        }

        /// <summary>
        /// Has a public setter, so it can be changed after construction, before Execute builds the
        /// request.
        /// </summary>
        [RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string FolderId { get; set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<DriveFolderInfo>(
                "{version}/drive/items/{folderId}",
                Method.GET,
                this);
        }

        /// <summary>
        /// The status array is built on first read and reused afterwards.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.OK,
                    HttpStatusCode.NotFound
                });

        private HttpStatusCode[] _expectedStatusCodes;
    }
}
