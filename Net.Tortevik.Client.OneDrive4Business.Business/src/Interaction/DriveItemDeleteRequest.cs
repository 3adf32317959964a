/*
 * Deletes a drive item by id with a DELETE, using DriveEmptyDataInfo as its response data type and
 * taking the itemId URL segment from ItemId.
 */
using System.Net;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.OneDrive4Business.Business.Model;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public class DriveItemDeleteRequest : OneDrive4BusinessRequestBase<DriveEmptyDataInfo> 
    {
        public DriveItemDeleteRequest(string itemId)
        {
            ItemId = itemId;
        }

        [RestParameter("itemId", ParameterType = ParameterType.UrlSegment)]
        public string ItemId { get; set; }

        protected override IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient, IRestClient restClient)
        {
            return RestRequestFactory.CreateRestRequest<DriveEmptyDataInfo>(
                "{version}/drive/items/{itemId}",
                Method.DELETE,
                this);
        }

        /// <summary>
        /// NoContent and NotFound are both expected, so deleting an item that no longer exists is
        /// among the accepted outcomes.
        /// </summary>
        protected override HttpStatusCode[] ExpectedStatusCodes =>
            _expectedStatusCodes
            ?? (_expectedStatusCodes =
                new[]
                {
                    HttpStatusCode.NoContent,
                    HttpStatusCode.NotFound
                });

        private HttpStatusCode[] _expectedStatusCodes;
    }
}
