/*
 * Fetches one item's metadata by id with a GET on {version}/{fileId} and deserializes it into
 * OneDriveFileInfo. Both 200 OK and 404 Not Found are accepted, so a missing item passes
 * RequestHandler's status check instead of producing an InteractionException, and the caller gets
 * a response for the 404 rather than an error.
 */
using System.Net;
using NLog;
using RestSharp;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive.Business.Model;

namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    public class OneDriveFileGetRequest : OneDriveRequestBase<OneDriveFileInfo>
    {
        #region Properties
        //--------------------------------------------------------------------------------------------
        // Properties
        //--------------------------------------------------------------------------------------------

        [RestParameter(@"fileId", ParameterType = ParameterType.UrlSegment)]
        public string FileId { get; }

        #endregion

        #region Constructors
        //--------------------------------------------------------------------------------------------
        // Constructors
        //--------------------------------------------------------------------------------------------

        public OneDriveFileGetRequest(string fileId)
            : base()
        {
            FileId = fileId;
        }

        #endregion

        #region Methods
        //--------------------------------------------------------------------------------------------
        // Methods
        //--------------------------------------------------------------------------------------------

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient) =>
            RestRequestFactory.CreateRestRequest<OneDriveFileInfo>(
                @"{version}/{fileId}", Method.GET, this, false);

        private HttpStatusCode[] _expectedStatusCodes;

        /// <summary>
        /// Cached on first read; because 404 is accepted, OneDriveFileDownloadRequest receives a
        /// response even when the file id does not exist.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes ?? (HttpStatusCode[])(_expectedStatusCodes = new[] { HttpStatusCode.OK, HttpStatusCode.NotFound });

        #endregion
    }
}
