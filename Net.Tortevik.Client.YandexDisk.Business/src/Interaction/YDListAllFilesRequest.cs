/*
 * Requests the disk's files as a flat paged list with GET on disk/resources/files and reads each
 * page as a YDFilesResponseData. Offset selects where a page starts and Limit sets its size.
 * MediaType and the preview settings are passed through as query parameters.
 */
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDListAllFilesRequest : YDRequestBase<YDFilesResponseData>
    {
        public YDListAllFilesRequest() : base("disk/resources/files", Method.GET)
        {
            // This is the default page size; Offset starts at 0, so a new request asks for the
            // first 20 items.
            Limit = 20;
        }

        [RestParameter("fields", ParameterType = ParameterType.QueryString)]
        public string Fields { get; set; }

        [RestParameter("limit")]
        public int Limit { get; set; }

        [RestParameter("offset")]
        public int Offset { get; set; }

        [RestParameter("media_type")]
        public string MediaType { get; set; }

        [RestParameter("preview_size")]
        public string PreviewSize { get; set; }

        /// <summary>
        /// Sent as the service's preview_crop parameter: previews are cropped to PreviewSize.
        /// </summary>
        [RestParameter("preview_crop")]
        public bool PreviewCroup { get; set; }
    }
}
