/*
 * Reads the resource at Path with GET on disk/resources, sorted by name, 20 entries at a time
 * unless changed. It replaces the base retry count with a caller-chosen one and also retries a
 * 404. When the attempts still end in a YDException whose ErrorCode is the not-found code,
 * DoExecute returns null, so a missing path comes back as a YDResponse with null Data rather than
 * as an exception.
 */
using System;
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.YandexDisk.Business.Defs;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public class YDListResourcesRequest : YDRequestBase<YDResourceResponseData>
    {
        /// <summary>
        /// This counts retries after the first attempt; the parameterless constructor keeps 1,
        /// which gives two requests in all.
        /// </summary>
        private readonly int _retriesCount = 1;

        public YDListResourcesRequest() : base("disk/resources", Method.GET)
        {
            Limit = 20;
            Sort = ServiceDefs.Sort.ByName;
        }
        public YDListResourcesRequest(string path, int retriesCount = 1) : this()
        {
            Path = path;
            // Values below 1 are raised to 1, so even 0 or a negative count allows one retry.
            _retriesCount = Math.Max(1, retriesCount);
        }

        [RestParameter("fields", ParameterType = ParameterType.QueryString)]
        public string Fields { get; set; }

        [RestParameter("path")]
        public string Path { get; set; }

        [RestParameter("limit")]
        public int Limit { get; set; }

        [RestParameter("offset")]
        public int Offset { get; set; }

        [RestParameter("sort")]
        public string Sort { get; set; }

        [RestParameter("preview_size")]
        public string PreviewSize { get; set; }

        [RestParameter("preview_crop")]
        public bool PreviewCroup { get; set; }

        protected override int GetRetryCount()
        {
            return _retriesCount;
        }

        /// <summary>
        /// As in the download request, a completed 404 is also retried, before DoExecute below
        /// turns a final not-found error into null.
        /// </summary>
        protected override bool IsRetryAllowed(IRestResponse<YDResourceResponseData> response)
        {
            var result = base.IsRetryAllowed(response) ||
                         response.ResponseStatus == ResponseStatus.Completed && response.StatusCode == HttpStatusCode.NotFound;

            return result;
        }

        protected override YDResourceResponseData DoExecute(YandexDiskClient client, System.Threading.CancellationToken token)
        {
            try
            {
                return base.DoExecute(client, token);
            }
            catch (YDException e)
            {
                // The comparison ignores case; any other error code, and any exception that is not
                // a YDException, propagates.
                if (string.Equals(e.ErrorCode, ServiceDefs.Errors.NotFoundError, StringComparison.InvariantCultureIgnoreCase))
                    return null;

                throw;
            }
        }
    }
}
