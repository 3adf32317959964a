/*
 * Deletes an item by id with an HTTP DELETE on {version}/{itemId}; the only response data expected
 * are the error fields of OneDriveEmptyDataInfo. Success is 204 No Content, and 404 Not Found is
 * accepted too, so deleting an item that is already gone completes without an exception.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    public class OneDriveItemDeleteRequest : OneDriveRequestBase<OneDriveEmptyDataInfo>
    {
        #region Properties
        //--------------------------------------------------------------------------------------------
        // Properties
        //--------------------------------------------------------------------------------------------

        [RestParameter(@"itemId", ParameterType = ParameterType.UrlSegment)]
        public string ItemId { get; set; }

        #endregion

        #region Constructors
        //--------------------------------------------------------------------------------------------
        // Constructors
        //--------------------------------------------------------------------------------------------

        public OneDriveItemDeleteRequest(string itemId)
            : base()
        {
            // ItemId has a public setter, so it can still change after construction; the request
            // object itself is passed when the REST request is built.
            ItemId = itemId;
        }

        #endregion

        #region Methods
        //--------------------------------------------------------------------------------------------
        // Methods
        //--------------------------------------------------------------------------------------------

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient) =>
            RestRequestFactory.CreateRestRequest<OneDriveEmptyDataInfo>(
                @"{version}/{itemId}", Method.DELETE, this, false);

        private HttpStatusCode[] _expectedStatusCodes;

        /// <summary>
        /// Cached per instance; any status other than 204 or 404, even 200, ends in an
        /// InteractionException from RequestHandler's validation.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes ?? (HttpStatusCode[])(_expectedStatusCodes = new[] { HttpStatusCode.NoContent, HttpStatusCode.NotFound });

        #endregion
    }
}
