/*
 * Reads the drive's own information with a GET on the version-prefixed drive resource; only OK is
 * expected.
 */
using System.Net;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveInfoRequest : OneDrive4BusinessRequestBase<DriveInfo>
    {
        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            // Uses the factory overload that takes no request object, so no attribute-marked
            // parameters are gathered and only the version segment is set.
            return RestRequestFactory.CreateRestRequest(
                "{version}/drive",
                Method.GET);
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
