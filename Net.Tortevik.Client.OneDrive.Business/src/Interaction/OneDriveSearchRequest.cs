/*
 * Searches the whole drive with a GET to "{version}/me/skydrive/search". Query is declared as the
 * q parameter, and Limit and Offset as query-string paging values. Unlike the file list request,
 * this request does not copy Limit and Offset onto the returned data.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;
    using Meta = Net.Tortevik.Client.Common.Meta;

    /// <summary>
    /// Поиск по OneDrive.
    /// Документация: https://dev.onedrive.com/misc/search.htm.
    /// </summary>
    public class OneDriveSearchRequest : OneDriveRequestBase<Model.OneDriveFileItemsInfo>
    {
        #region Instance initialization

        /// <summary>
        /// The query can be replaced later through the public setter, up to execution.
        /// </summary>
        public OneDriveSearchRequest(string query)
        {
            this.Query = query;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Ограничение на количество возвращаемых файлов
        /// </summary>
        [Meta.RestParameter("limit", ParameterType = ParameterType.QueryString)]
        public int? Limit { get; set; }

        /// <summary>
        /// Смещение относительно начала списка возвращаемых файлов
        /// </summary>
        [Meta.RestParameter("offset", ParameterType = ParameterType.QueryString)]
        public int? Offset { get; set; }

        /// <summary>
        /// Поисковый запрос.
        /// </summary>
        [Meta.RestParameter("q", ParameterType = ParameterType.QueryString)]
        public string Query { get; set; }

        #endregion

        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            // The request object is handed to the factory so that its declared values can become
            // parameters. For example, Limit 20 with Offset 40 asks for results 41 to 60.
            return RestRequestFactory.CreateRestRequest<Model.OneDriveFileItemsInfo>(
                "{version}/me/skydrive/search",
                Method.GET,
                this);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK }); }
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
