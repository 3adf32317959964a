/*
 * Creates a folder by POSTing the FolderInfo body either to the account root or to a parent folder
 * id, and accepts only 201 Created.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;
    using Meta = Net.Tortevik.Client.Common.Meta;

    /// <summary>
    /// Создание новой папки.
    /// Документация: https://dev.onedrive.com/items/create.htm.
    /// </summary>
    public class OneDriveFolderCreateRequest : OneDriveRequestBase<Model.OneDriveFolderInfo>
    {
        #region Instance initialization

        public OneDriveFolderCreateRequest(Model.OneDriveFolderShortInfo folderInfo)
        {
            this.FolderInfo = folderInfo;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Идентификатор родительской папки.
        /// </summary>
        [Meta.RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string ParentFolderId { get; set; }

        /// <summary>
        /// Serves as the request body. The factory throws when the first body object it finds is
        /// null, so the request fails before it is sent.
        /// </summary>
        [Meta.RestBody]
        public Model.OneDriveFolderShortInfo FolderInfo { get; set; }

        #endregion

        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            // A null or empty ParentFolderId selects the root path "{version}/me/skydrive". Any
            // other value fills {folderId}, giving for example "v5.0/abc".
            return RestRequestFactory.CreateRestRequest<Model.OneDriveFolderInfo>(
                string.IsNullOrEmpty(this.ParentFolderId)
                    ? "{version}/me/skydrive"
                    : "{version}/{folderId}",
                Method.POST,
                driveRequest: this,
                hasBody: true);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.Created }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
