/*
 * Runs one API call. A subclass supplies a relative URL, an HTTP method and properties tagged with
 * RestParameter, and this base turns them into a RestSharp request against
 * ServiceDefs.ApiLocation. Execute blocks on ExecuteAsync, which runs DoExecute on the thread pool
 * and wraps its result in a YDResponse. DoExecute builds a fresh client and request for each
 * attempt and passes the response to YandexDiskClient.CheckResponseResult. If that throws, it
 * retries after a pause, as long as IsRetryAllowed accepts the response and retries remain.
 * Subclasses change this behaviour by overriding GetRetryCount, IsRetryAllowed or DoExecute
 * itself.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.Common.Serialization;
using Net.Tortevik.Client.YandexDisk.Business.Model;
using NLog;
using RestSharp;

namespace Net.Tortevik.Client.YandexDisk.Business.Interaction
{
    public abstract class YDRequestBase<TResponseData> : IYDRequest<TResponseData> where TResponseData : IYDErrorData
    {
        #region Private static fileds

        /// <summary>
        /// The logger is looked up from NLog on every access rather than being cached in a field.
        /// </summary>
        private static Logger Log => LogManager.GetCurrentClassLogger();

        #endregion
        #region Construction

        /// <summary>
        /// The default is POST with authorization; passing needAutorization as false leaves the
        /// authenticator off the client.
        /// </summary>
        protected YDRequestBase(string requestUrl, Method requestMethod = Method.POST, bool needAutorization = true)
        {
            RequestUrl = requestUrl;
            RequestMethod = requestMethod;
            NeedAutorization = needAutorization;
            // Each request instance gets its own serializer, which GetRestClient registers for the
            // JSON content types.
            Deserializer = new RestDataContractJsonSerializer();
        }

        #endregion
        #region Methods

        #region Public

        #region IYDRequest<TResponseData>

        public YDResponse<TResponseData> Execute(YandexDiskClient client)
        {
            using (var task = ExecuteAsync(client))
            {
                // GetAwaiter().GetResult() rethrows the original exception from DoExecute rather
                // than an AggregateException.
                return task.GetAwaiter().GetResult();
            }
        }

        public Task<YDResponse<TResponseData>> ExecuteAsync(YandexDiskClient client) => ExecuteAsync(client, CancellationToken.None);

        public Task<YDResponse<TResponseData>> ExecuteAsync(YandexDiskClient client, CancellationToken token)
        {
            // The token is not given to Task.Run, so cancellation is observed only by the checks
            // inside DoExecute and by the HTTP call.
            return Task.Run(() => new YDResponse<TResponseData>(DoExecute(client, token)));
        }

        #endregion

        #endregion

        #region Protected

        protected virtual TResponseData DoExecute(YandexDiskClient client, CancellationToken token)
        {
            const string methodName = nameof(DoExecute);
            const int retryDelayMilliseconds = 773;

            Log.Debug($"{methodName}. Begin.");

            // This value counts retries: with the default of 3, a request is sent up to four
            // times, because the throw happens only once attemptNumber has reached 3.
            int maxAttemptCount = GetRetryCount();
            int attemptNumber = 0;
            while (true)
            {
                IRestClient restClient = GetRestClient(client);
                token.ThrowIfCancellationRequested();

                var restRequest = GetRestRequest(client);
                token.ThrowIfCancellationRequested();

                // An exception raised by GetResult happens outside the try below and is never
                // retried.
                using (var task = restClient.ExecuteTaskAsync<TResponseData>(restRequest, token))
                {
                    var response = task.GetAwaiter().GetResult();

                    try
                    {
                        YandexDiskClient.CheckResponseResult(response);

                        var responseData = response.Data;

                        Log.Debug($"{methodName}. Return: \"{responseData}\".");

                        return responseData;
                    }
                    catch (Exception e)
                    {
                        // When IsRetryAllowed rejects the response or the count is exhausted, the
                        // original exception is rethrown with its stack intact.
                        if (attemptNumber >= maxAttemptCount || !IsRetryAllowed(response))
                            throw;

                        attemptNumber++;
                        Log.Error(e, $"{methodName}. Attempt #\"{attemptNumber}\".");

                        // The pause between attempts is a fixed 773 ms and ignores the token,
                        // though the next pass of the loop checks the token before sending.
                        Thread.Sleep(retryDelayMilliseconds);
                    }
                }
            }
        }

        protected virtual IRestClient GetRestClient(YandexDiskClient client)
        {
            var restClient = new RestClient(client.BaseUrl);
            // The BaseUrl given to the constructor is replaced by ApiLocation with its trailing
            // slash trimmed, so the resource path from GetRestRequest supplies the single
            // separating slash.
            restClient.BaseUrl = new Uri(Defs.ServiceDefs.ApiLocation.TrimEnd('/'));

            // When NeedAutorization is false, no authenticator is set, so no credentials are
            // attached to the request.
            if (NeedAutorization)
                restClient.Authenticator = client.Authenticator;

            // Sending every JSON content type to the data-contract serializer makes response.Data
            // follow the DataMember names on the model classes.
            restClient.AddHandler("application/json", Deserializer);
            restClient.AddHandler("text/json", Deserializer);
            restClient.AddHandler("text/x-json", Deserializer);
            restClient.AddHandler("text/javascript", Deserializer);
            restClient.AddHandler("*+json", Deserializer);

            return restClient;
        }

        protected virtual IRestRequest GetRestRequest(YandexDiskClient client)
        {
            // For example, a RequestUrl of " /disk/resources " is trimmed to "disk/resources" and
            // becomes the resource "/disk/resources"; a null, empty or slash-only value throws an
            // ArgumentException.
            var trimmedRequestUrl = RequestUrl?.Trim().TrimStart('/');
            if (string.IsNullOrWhiteSpace(trimmedRequestUrl))
                throw new ArgumentException(nameof(RequestUrl));

            var restRequest = new RestRequest("/" + trimmedRequestUrl, RequestMethod);
            restRequest.AddHeader("Content-Type", "application/json; charset=utf-8");

            // RestParametersHelper gathers the RestParameter-tagged properties of the concrete
            // request, and each one is added here.
            var restParameters = RestParametersHelper.GetParameters(this);
            foreach (var parameter in restParameters)
                restRequest.AddParameter(parameter);

            return restRequest;
        }

        /// <summary>
        /// This is the number of retries after the first attempt, not the total number of attempts.
        /// </summary>
        protected virtual int GetRetryCount()
        {
            const int defaultValue = 3;
            return defaultValue;
        }

        /// <summary>
        /// Retries transport failures (a timeout or error status) and completed replies with 401,
        /// 503 or 429. Any other HTTP status, such as 400 or 404, fails at once unless a subclass
        /// widens this.
        /// </summary>
        protected virtual bool IsRetryAllowed(IRestResponse<TResponseData> response)
        {
            const HttpStatusCode tooManyRequests = (HttpStatusCode)429;

            var result =
                response.ResponseStatus == ResponseStatus.TimedOut ||
                response.ResponseStatus == ResponseStatus.Error ||
                response.ResponseStatus == ResponseStatus.Completed &&
                new[]{ HttpStatusCode.Unauthorized, HttpStatusCode.ServiceUnavailable, tooManyRequests }.Contains(response.StatusCode);

            return result;
        }

        #endregion

        #endregion

        #region Properties

        public string RequestUrl { get; protected set; }

        public Method RequestMethod { get; protected set; }

        public bool NeedAutorization { get; protected set; }

        public RestDataContractJsonSerializer Deserializer { get; protected set; }

        #endregion
    }
}
