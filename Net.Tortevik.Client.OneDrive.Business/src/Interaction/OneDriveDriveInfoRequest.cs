/*
 * Requests the drive description with a GET to "{version}/drive", using the factory overload that
 * adds no parameters from the request object, and accepts only HTTP 200.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;

    /// <summary>
    /// Получить информацию о диске
    /// Документация: https://dev.onedrive.com/drives/quota_get.htm
    /// </summary>
    public class OneDriveDriveInfoRequest : OneDriveRequestBase<Model.OneDriveDriveInfo>
    {
        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest("{version}/drive", Method.GET);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            // The array is created on the first read and reused for later reads on the same
            // instance.
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
