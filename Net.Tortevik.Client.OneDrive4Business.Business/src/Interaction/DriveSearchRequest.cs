/*
 * Describes a drive search as a GET request: RestRequestFactory fills the request from this
 * object's RestParameter attributes, and a reply is accepted only with status OK and is typed as
 * DriveFileItemsInfo.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    /// <summary>
    /// Searches the whole drive from the root. The query is sent as the "q" query parameter.
    /// </summary>
    public class DriveSearchRequest : OneDrive4BusinessRequestBase<DriveFileItemsInfo>
    {
        public DriveSearchRequest(string query)
        {
            Query = query;
        }

        /// <summary>
        /// The setter lets the query change after construction, up to the point the request is
        /// built.
        /// </summary>
        [RestParameter("q", ParameterType = ParameterType.QueryString)]
        public string Query { get; set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<DriveFileItemsInfo>(
                "{version}/drive/root/view.search",
                Method.GET,
                this);
        }

        /// <summary>
        /// The array is created on first read and cached in the field, so later reads return the
        /// same instance.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.OK
                });

        private HttpStatusCode[] _expectedStatusCodes;
    }
}
