/*
 * Fetches one drive item's metadata by id with a GET, filling the itemId URL segment from FileId
 * through its RestParameter attribute.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveFileGetRequest : OneDrive4BusinessRequestBase<DriveFileInfo>
    {
        public DriveFileGetRequest(string fileId)
        {
            FileId = fileId;
        }

        [RestParameter("itemId", ParameterType = ParameterType.UrlSegment)]
        public string FileId { get; private set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<DriveFileInfo>(
                "{version}/drive/items/{itemId}",
                Method.GET,
                this);
        }

        /// <summary>
        /// NotFound is listed as an expected status besides OK; the array is created on first read
        /// and reused afterwards.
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
