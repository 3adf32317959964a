/*
 * Lists the files of one folder with a GET to "{version}/{folderId}/files". FolderId fills the
 * path segment, and Limit, Offset and Filter are declared as query-string values. After the shared
 * execution path in OneDriveRequestBase returns the parsed list, the paging values used for the
 * request are copied onto that result.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Net;
    using Model = Net.Tortevik.Client.OneDrive.Business.Model;
    using RestSharp;
    using Meta = Net.Tortevik.Client.Common.Meta;

    /// <summary>
    /// Получение списка файлов в папке.
    /// Документация: https://dev.onedrive.com/items/view_Traversal.htm.
    /// </summary>
    public class OneDriveFileListRequest : OneDriveRequestBase<Model.OneDriveFileItemsInfo>
    {
        #region Instance initialization

        public OneDriveFileListRequest(string folderId)
        {
            this.FolderId = folderId;
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Идентификатор родительской папки.
        /// </summary>
        [Meta.RestParameter("folderId", ParameterType = ParameterType.UrlSegment)]
        public string FolderId { get; private set; }

        /// <summary>
        /// Ограничение на количество возвращаемых файлов.
        /// </summary>
        [Meta.RestParameter("limit", ParameterType = ParameterType.QueryString)]
        public int? Limit { get; set; }

        /// <summary>
        /// Смещение относительно начала списка возвращаемых файлов.
        /// </summary>
        [Meta.RestParameter("offset", ParameterType = ParameterType.QueryString)]
        public int? Offset { get; set; }

        /// <summary>
        /// Параметр фильтрации файлов.
        /// </summary>
        [Meta.RestParameter("filter", ParameterType = ParameterType.QueryString)]
        public string Filter { get; set; }

        #endregion

        #region Overrides

        protected override IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient)
        {
            // Passing this request lets the factory build its parameters from this object. The
            // non-generic overload would send none.
            return RestRequestFactory.CreateRestRequest<Model.OneDriveFileItemsInfo>(
                "{version}/{folderId}/files",
                Method.GET,
                this);
        }

        protected override HttpStatusCode[] ExpectedStatusCodes
        {
            get { return _expectedStatusCodes ?? (_expectedStatusCodes = new[] { HttpStatusCode.OK }); }
        }

        /// <summary>
        /// Runs after the response data is parsed. The copied values are null when the caller set
        /// none; for example, Limit 50 with Offset 100 marks the third page of 50.
        /// </summary>
        protected override void DoInitializeAfterData(Model.OneDriveFileItemsInfo data)
        {
            data.Limit = this.Limit;
            data.Offset = this.Offset;
        }

        #endregion

        #region Instance data

        private HttpStatusCode[] _expectedStatusCodes;

        #endregion
    }
}
