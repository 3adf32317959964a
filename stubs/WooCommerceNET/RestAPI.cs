// Stand-in for the WooCommerceNET library (namespace WooCommerceNET): the connection to a
// WooCommerce shop's REST API. Each call is a real HTTP request to the shop address given, with
// the API key and secret, and JSON in both directions.
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace WooCommerceNET
{
    public class RestAPI
    {
        private static readonly HttpClient http = new HttpClient();
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };

        private readonly string url;
        private readonly string key;
        private readonly string secret;
        private readonly bool authorizedHeader;

        /// <summary>
        /// url is the API root, for example https://shop.example/wp-json/wc/v3/. With
        /// authorizedHeader the key and secret go in a Basic Authorization header, otherwise in the
        /// query string.
        /// </summary>
        public RestAPI(string url, string key, string secret, bool authorizedHeader = true)
        {
            this.url = url.EndsWith("/") ? url : url + "/";
            this.key = key;
            this.secret = secret;
            this.authorizedHeader = authorizedHeader;
        }

        /// <summary>
        /// Sends the request and reads the JSON answer as T. A 404 answer gives default(T); any
        /// other failure throws with the shop's answer in the message.
        /// </summary>
        internal async Task<T> SendAsync<T>(HttpMethod method, string endpoint, object body = null)
        {
            string address = url + endpoint;
            if (!authorizedHeader)
                address += (address.Contains("?") ? "&" : "?") + "consumer_key=" + Uri.EscapeDataString(key) + "&consumer_secret=" + Uri.EscapeDataString(secret);

            using (var request = new HttpRequestMessage(method, address))
            {
                if (authorizedHeader)
                    request.Headers.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(key + ":" + secret)));
                request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body, settings), Encoding.UTF8, "application/json");

                using (HttpResponseMessage response = await http.SendAsync(request).ConfigureAwait(false))
                {
                    string text = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (response.StatusCode == HttpStatusCode.NotFound)
                        return default(T);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(string.Format("WooCommerce: {0} {1}: {2}", (int)response.StatusCode, response.ReasonPhrase, text));
                    return JsonConvert.DeserializeObject<T>(text);
                }
            }
        }
    }
}
