using System.Net;
using Net.Tortevik.Client.Box.Business.Model;
using Net.Tortevik.Client.Common.Meta;
using RestSharp;

namespace Net.Tortevik.Client.Box.Business.Interaction
{
    /// <summary>
    /// Provides details of an information for making a request to get information about file on Box.
    /// </summary>
    public class BoxFileGetRequest : BoxRequestBase<BoxFileInfo>
    {
        public BoxFileGetRequest(string id)
        {
            Id = id;
        }

        /// <summary>
        /// Gets the file ID.
        /// </summary>
        [RestParameter("fileId", ParameterType = ParameterType.UrlSegment)]
        public string Id { get; set; }

        protected override IRestRequest DoGetRestRequest(BoxClient boxClient, IRestClient restClient) => RestRequestFactory.CreateRestRequest<BoxFileInfo>("{version}/files/{fileId}", Method.GET, this, false);

        /// <summary>
        /// 404 is an expected code, so a missing file returns a response instead of throwing.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes => new[] { HttpStatusCode.OK, HttpStatusCode.NotFound };
    }
}
