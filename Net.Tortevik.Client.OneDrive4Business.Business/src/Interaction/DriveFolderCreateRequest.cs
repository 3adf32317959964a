/*
 * Creates a folder with a POST whose JSON body is FolderInfo, placed either under the drive root
 * or under ParentFolderId.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveFolderCreateRequest : OneDrive4BusinessRequestBase<DriveFolderInfo>
    {
        public DriveFolderCreateRequest(DriveFolderShortInfo folderInfo)
        {
            FolderInfo = folderInfo;
        }

        /// <summary>
        /// The factory takes the first RestBody object of the request as the body and throws if it
        /// finds none.
        /// </summary>
        [RestBody]
        public DriveFolderShortInfo FolderInfo { get; set; }

        [RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string ParentFolderId { get; set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            // A null or empty ParentFolderId selects the root's children resource; otherwise the
            // folderId segment is filled from ParentFolderId. hasBody true makes the factory
            // attach FolderInfo.
            return RestRequestFactory.CreateRestRequest<DriveFolderInfo>(
                string.IsNullOrEmpty(ParentFolderId)
                    ? "{version}/drive/root/children"
                    : "{version}/drive/items/{folderId}/children",
                Method.POST,
                this,
                true);
        }

        /// <summary>
        /// Both Created and OK are listed as expected statuses; the array is built on first read.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.Created,
                    HttpStatusCode.OK,
                });

        private HttpStatusCode[] _expectedStatusCodes;
    }
}
