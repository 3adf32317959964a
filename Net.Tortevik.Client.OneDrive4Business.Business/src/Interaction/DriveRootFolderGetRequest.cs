/*
 * Fetches the drive root folder's metadata with a GET; only OK is expected.
 */
using System.Net;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveRootFolderGetRequest : OneDrive4BusinessRequestBase<DriveFolderInfo>
    {
        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            // Passes itself so the factory collects attribute-marked parameters; this class
            // declares none, which leaves only the version segment.
            return RestRequestFactory.CreateRestRequest<DriveFolderInfo>(
                "{version}/drive/root:",
                Method.GET, this);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.OK
                });

        private HttpStatusCode[] _expectedStatusCodes;
    }
}
