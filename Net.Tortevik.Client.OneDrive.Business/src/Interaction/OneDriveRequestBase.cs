/*
 * Provides the shared execution path for OneDrive requests. Execute checks the client, then
 * DoExecute picks the RestClient, asks the subclass for the RestRequest and applies timeouts. It
 * then sends the request through Service.RequestHandler with the subclass's expected status codes
 * and wraps the parsed data. Subclasses supply the request and the accepted statuses, and may
 * override the client choice, post-processing of data, timeouts or the whole execution.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using NLog;
    using System;
    using System.Net;
    using Common.Model;
    using RestSharp;
    using Strings = SqlBak.Client.Resources.Data.Strings;

    /// <summary>
    /// Базовый класс для объектов запроса к облачному хранилищу OneDrive.
    /// </summary>
    /// <typeparam name="T">Тип данных, содержащихся в ответе от сервера.</typeparam>
    public abstract class OneDriveRequestBase<T> : IOneDriveRequest<T>
        where T : IServiceData, new()
    {
        /// <summary>
        /// Values are in milliseconds: 30000 for Timeout and 600000 for ReadWriteTimeout, unless
        /// the matching nullable property is set.
        /// </summary>
        public const int DefaultTimeout = 30 * 1000; // 30 Seconds
        public const int DefaultReadWriteTimeout = 10 * 60 * 1000; // 10 Minutes

        public OneDriveResponse<T> Execute(OneDriveClient client)
        {
            _log.Debug(nameof(Execute));

            if (client == null)
            {
                throw new ArgumentNullException(nameof(client));
            }

            return DoExecute(client);
        }

        protected abstract IRestRequest DoGetRestRequest(OneDriveClient driveClient, IRestClient restClient);

        protected abstract HttpStatusCode[] ExpectedStatusCodes { get; }

        public Func<bool> CancellationPending { get; set; }

        protected virtual OneDriveResponse<T> DoExecute(OneDriveClient client)
        {
            var restClient = DoGetRestClient(client);
            var restRequest = DoGetRestRequest(client, restClient);

            // These assignments overwrite any timeouts the subclass put on the request, so
            // per-request values belong in the Timeout and ReadWriteTimeout properties.
            restRequest.Timeout = DoGetTimeout();
            restRequest.ReadWriteTimeout = DoGetReadWriteTimeout();

            var expectedStatusCodes = ExpectedStatusCodes;

            var result = new OneDriveResponse<T>(Service.RequestHandler.Request<T>(restClient, restRequest, CancellationPending, expectedStatusCodes));

            // Runs after the response is wrapped, so subclasses can copy request state onto the
            // result data.
            DoInitializeAfterData(result.Data);

            return result;
        }

        protected virtual IRestClient DoGetRestClient(OneDriveClient driveClient)
        {
            return driveClient.OneDriveRestClient;
        }

        protected virtual void DoInitializeAfterData(T data)
        {
        }

        protected virtual int DoGetTimeout()
        {
            return Timeout ?? DefaultTimeout;
        }

        public int? Timeout { get; set; }

        protected virtual int DoGetReadWriteTimeout()
        {
            return ReadWriteTimeout ?? DefaultReadWriteTimeout;
        }

        public int? ReadWriteTimeout { get; set; }

        #region .logging

        static Logger _log
        {
            get { return LogManager.GetCurrentClassLogger(); }
        }

        #endregion
    }
}
