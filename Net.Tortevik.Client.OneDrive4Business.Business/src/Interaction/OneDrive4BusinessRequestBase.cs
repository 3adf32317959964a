/*
 * Runs one drive API call in a fixed order: get a RestSharp client, have the subclass build the
 * request, set its timeout, and send it through RequestHandler with the subclass's expected status
 * codes and the cancellation callback. The reply is then wrapped, and its data is passed to
 * DoInitializeAfterData. Subclasses must supply the request and status codes and may override any
 * other step, as the upload request does with DoExecute.
 */
using System;
using System.Net;
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.Client.OneDrive4Business.Business.Service;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using NLog;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    public abstract class OneDrive4BusinessRequestBase<T> : IOneDrive4BusinessRequest<T>
        where T : IServiceData, new()
    {
        public OneDrive4BusinessResponse<T> Execute(OneDrive4BusinessClient client)
        {
            Log.Debug($@"{nameof(Execute)}");

            // Checked here so every DoExecute override receives a non-null client.
            if (client == null) throw new ArgumentNullException(nameof(client));

            return DoExecute(client);
        }

        /// <summary>
        /// Passed to RequestHandler with the request; left null unless the caller sets it.
        /// </summary>
        public Func<bool> CancellationPending { get; set; }

        protected virtual OneDrive4BusinessResponse<T> DoExecute(OneDrive4BusinessClient client)
        {
            var restClient = DoGetRestClient(client);
            var request = DoGetRestRequest(client, restClient);
            // Timeout is in milliseconds; when unset it falls back to DefaultTimeout, 3 minutes
            // (180000 ms).
            request.Timeout = DoGetTimeout();
            HttpStatusCode[] expectedHttpStatusCodes = ExpectedStatusCodes;
            var response =
                new OneDrive4BusinessResponse<T>(
                    RequestHandler.Request<T>(restClient, request, CancellationPending, expectedHttpStatusCodes));
            DoInitializeAfterData(response.Data);
            return response;
        }

        protected abstract IRestRequest DoGetRestRequest(OneDrive4BusinessClient driveClient,
                                                         IRestClient restClient);

        protected virtual IRestClient DoGetRestClient(OneDrive4BusinessClient driveClient)
            => driveClient.OneDrive4BusinessRestClient;

        protected virtual void DoInitializeAfterData(T data) { }

        protected virtual int DoGetTimeout()
        {
            return Timeout ?? DefaultTimeout;
        }

        public int? Timeout { get; set; }

        protected abstract HttpStatusCode[] ExpectedStatusCodes { get; }

        private static Logger Log => LogManager.GetCurrentClassLogger();

        public const int DefaultTimeout = 3 * 60 * 1000;
    }
}
