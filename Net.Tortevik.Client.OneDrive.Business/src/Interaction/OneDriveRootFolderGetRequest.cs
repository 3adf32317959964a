/*
 * Reads the account's root folder with a GET to "{version}/me/skydrive", passing itself to the
 * typed factory overload, and accepts only HTTP 200.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;

    /// <summary>
    /// Получение корневой папки.
    /// </summary>
    public class OneDriveRootFolderGetRequest : OneDriveRequestBase<Model.OneDriveFolderInfo>
    {
        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<Model.OneDriveFolderInfo>(
                "{version}/me/skydrive",
                Method.GET,
                this);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            // Built on the first read and then reused from the field below.
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
