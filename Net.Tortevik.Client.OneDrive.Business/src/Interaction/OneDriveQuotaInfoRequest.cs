/*
 * Requests the account's storage quota with a GET to "{version}/me/skydrive/quota", using the
 * parameterless factory overload, and accepts only HTTP 200.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;

    /// <summary>
    /// Подсчет квоты.
    /// </summary>
    /// <remarks>См. <see href="https://dev.onedrive.com/drives/quota_get.htm"/>.</remarks>
    public class OneDriveQuotaInfoRequest : OneDriveRequestBase<Model.OneDriveQuotaInfo>
    {
        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest("{version}/me/skydrive/quota", Method.GET);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            // Built on the first read and cached in the field below for the lifetime of this
            // request object.
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
