using System;
using System.Net;
using Net.Tortevik.Client.Common.Model;
using RestSharp;

namespace Net.Tortevik.Client.Box.Business.Interaction {

    /// <summary>
    /// Base class of the requests to Box.
    /// </summary>
    /// <typeparam name="T">The type of the data in the reply.</typeparam>
    public abstract class BoxRequestBase<T> : IBoxRequest<T> where T : IServiceData, new() {

        /// <summary>
        /// Used when Timeout is not set: 30 s.
        /// </summary>
        public const int DefaultTimeout = 30 * 1000;

        public BoxResponse<T> Execute(BoxClient boxClient) {
            if (boxClient == null) {
                throw new ArgumentNullException(nameof(boxClient));
            }

            return DoExecute(boxClient);
        }

        protected abstract IRestRequest DoGetRestRequest(BoxClient boxClient, IRestClient restClient);

        protected abstract HttpStatusCode[] ExpectedStatusCodes { get; }

        public virtual BoxResponse<T> DoExecute(BoxClient boxClient) {
            var restClient = DoGetRestClient(boxClient);
            var restRequest = DoGetRestRequest(boxClient, restClient);
            restRequest.Timeout = Timeout ?? DefaultTimeout;

            return new BoxResponse<T>(Service.RequestHandler.Request<T>(restClient, restRequest, ExpectedStatusCodes));
        }

        /// <summary>
        /// By default every request shares the client's main REST client.
        /// </summary>
        protected virtual IRestClient DoGetRestClient(BoxClient boxClient) {
            return boxClient.BoxRestClient;
        }

        public int? Timeout { get; set; }
    }
}
