/*
 * Reads a single folder with a GET to "{version}/{folderId}", with the id taken from FolderId.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;
    using Meta = Net.Tortevik.Client.Common.Meta;

    /// <summary>
    /// Получение папки.
    /// Документация: https://dev.onedrive.com/items/view_get.htm.
    /// </summary>
    public class OneDriveFolderGetRequest : OneDriveRequestBase<Model.OneDriveFolderInfo>
    {
        #region Instance initialization

        /// <summary>
        /// FolderId has a public setter, so it can still be changed after construction and before
        /// Execute.
        /// </summary>
        public OneDriveFolderGetRequest(string folderId)
        {
            this.FolderId = folderId;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Идентификатор вызываемой папки.
        /// </summary>
        [Meta.RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string FolderId { get; set; }

        #endregion

        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<Model.OneDriveFolderInfo>(
                "{version}/{folderId}",
                Method.GET,
                this);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            // NotFound is listed beside OK, so a missing folder reaches the request handler as an
            // expected status. Callers should not assume a folder came back; what Data holds then
            // depends on that handler and on deserialization.
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK, HttpStatusCode.NotFound }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
