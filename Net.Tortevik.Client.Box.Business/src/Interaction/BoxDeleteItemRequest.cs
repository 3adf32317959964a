using System.Net;
using Net.Tortevik.Client.Box.Business.Model;
using Net.Tortevik.Client.Common.Meta;
using RestSharp;

namespace Net.Tortevik.Client.Box.Business.Interaction
{
    /// <summary>
    /// Provides details of an information for making a deleting operation request.
    /// </summary>
    public class BoxDeleteItemRequest : BoxRequestBase<BoxFileInfo>
    {
        /// <summary>
        /// The id goes into the {fileId} URL segment through the RestParameter attribute.
        /// </summary>
        public BoxDeleteItemRequest(string fileId)
        {
            Id = fileId;
        }

        /// <summary>
        /// Gets the file id.
        /// </summary>
        [RestParameter("fileId", ParameterType = ParameterType.UrlSegment)]
        public string Id { get; set; }

        protected override IRestRequest DoGetRestRequest(BoxClient boxClient, IRestClient restClient) => RestRequestFactory.CreateRestRequest<BoxFileInfo>("{version}/files/{fileId}", Method.DELETE, this, false);

        /// <summary>
        /// Both 200 and 204 count as a successful delete; any other status throws.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes => new[] { HttpStatusCode.OK, HttpStatusCode.NoContent };
    }
}
