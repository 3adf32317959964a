/*
 * Lists the children of one folder with a GET on its children resource, taking the folderId URL
 * segment from FolderId. The request factory renames @odata.nextLink to NextLink in the reply text
 * before it is parsed into DriveFileItemsInfo.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveFileListRequest : OneDrive4BusinessRequestBase<DriveFileItemsInfo>
    {
        public DriveFileListRequest(string folderId)
        {
            FolderId = folderId;
        }

        [RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string FolderId { get; private set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<DriveFileItemsInfo>(
                "{version}/drive/items/{folderId}/children",
                Method.GET,
                this);
        }

        /// <summary>
        /// Runs the base sequence unchanged: build the client and request, send it, then pass the
        /// data to DoInitializeAfterData.
        /// </summary>
        protected override OneDrive4BusinessResponse<DriveFileItemsInfo> DoExecute(OneDrive4BusinessClient client)
        {
            return base.DoExecute(client);
        }

        /// <summary>
        /// Only OK is expected for a listing; the array is built once on first read.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.OK
                });

        /// <summary>
        /// Does no post-processing of the listed items.
        /// </summary>
        protected override void DoInitializeAfterData(DriveFileItemsInfo data)
        {
            return;
        }

        private HttpStatusCode[] _expectedStatusCodes;
    }
}
