/*
 * Fetches user information with a GET to "{version}/me", which becomes "v5.0/me", and accepts only
 * HTTP 200.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;

    /// <summary>
    /// Получение информации о пользователе.
    /// </summary>
    public class OneDriveUserInfoRequest : OneDriveRequestBase<Model.OneDriveUserInfo>
    {
        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest("{version}/me", Method.GET);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            // Created once on the first read and kept in the field below.
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
