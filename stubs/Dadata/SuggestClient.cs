// Stand-in for the Dadata client library (namespace Dadata): the clients of the Dadata suggestion
// web service. Each call sends the JSON request over HTTP to the address given to the client
// (by default the service address the program names) and reads the JSON answer into the Dadata.Model types.
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Dadata.Model;
using Newtonsoft.Json;

namespace Dadata
{
    /// <summary>
    /// Sends one request to the service: POST of the JSON body to baseUrl/method with the token
    /// in the Authorization header, and reads the JSON answer.
    /// </summary>
    public abstract class ClientBase
    {
        private const string SuggestionsUrl = "https://suggestions.dadata.ru/suggestions/api/4_1/rs";

        private static readonly HttpClient http = new HttpClient();
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        protected readonly string token;
        protected readonly string baseUrl;

        protected ClientBase(string token, string baseUrl = null)
        {
            this.token = token;
            this.baseUrl = (string.IsNullOrEmpty(baseUrl) ? SuggestionsUrl : baseUrl).TrimEnd('/');
        }

        protected async Task<TResponse> Execute<TResponse>(string method, object request)
        {
            using (var message = new HttpRequestMessage(HttpMethod.Post, baseUrl + "/" + method))
            {
                message.Headers.Authorization = new AuthenticationHeaderValue("Token", token);
                message.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                message.Content = new StringContent(JsonConvert.SerializeObject(request, settings), Encoding.UTF8, "application/json");
                using (HttpResponseMessage response = await http.SendAsync(message).ConfigureAwait(false))
                {
                    string body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("Dadata: {0} {1}: {2}", (int)response.StatusCode, response.ReasonPhrase, body));
                    return JsonConvert.DeserializeObject<TResponse>(body);
                }
            }
        }
    }

    /// <summary>
    /// Synchronous calls of the service.
    /// </summary>
    public class SuggestClientSync : ClientBase
    {
        public SuggestClientSync(string token, string baseUrl = null) : base(token, baseUrl)
        {
        }

        /// <summary>
        /// Finds a company or individual entrepreneur by tax number (INN) or registration number (OGRN).
        /// </summary>
        public SuggestResponse<Party> FindParty(string query)
        {
            return Execute<SuggestResponse<Party>>("findById/party", new FindPartyRequest(query)).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Suggests banks by bank code (BIC), SWIFT, tax number or name.
        /// </summary>
        public SuggestResponse<Bank> SuggestBank(string query, int count = 5)
        {
            return Execute<SuggestResponse<Bank>>("suggest/bank", new SuggestBankRequest(query) { count = count }).GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// The client the forms keep: the synchronous calls of the service.
    /// </summary>
    public class SuggestClient : SuggestClientSync
    {
        public SuggestClient(string token, string baseUrl = null) : base(token, baseUrl)
        {
        }
    }

    /// <summary>
    /// Asynchronous calls of the service.
    /// </summary>
    public class SuggestClientAsync : ClientBase
    {
        public SuggestClientAsync(string token, string baseUrl = null) : base(token, baseUrl)
        {
        }

        /// <summary>
        /// Suggests addresses for the typed text, limited to the request's locations.
        /// </summary>
        public Task<SuggestResponse<Address>> SuggestAddress(SuggestAddressRequest request)
        {
            return Execute<SuggestResponse<Address>>("suggest/address", request);
        }
    }
}
