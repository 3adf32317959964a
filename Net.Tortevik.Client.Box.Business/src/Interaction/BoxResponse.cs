using RestSharp;
using RestSharp.Serialization.Json;
using Net.Tortevik.Client.Common.Model;

namespace Net.Tortevik.Client.Box.Business.Interaction {

    /// <summary>
    /// Holds the typed data parsed from a service reply.
    /// </summary>
    public class BoxResponse<T> where T : IServiceData {

        public BoxResponse(T data) {
            Data = data;
        }

        internal BoxResponse(IRestResponse<T> restResponse) : this(restResponse.Data) {
        }

        /// <summary>
        /// Deserializes the JSON body; an empty body leaves Data at the type's default.
        /// </summary>
        internal BoxResponse(IRestResponse restResponse) {
            if (!string.IsNullOrEmpty(restResponse.Content)) {
                Data = new JsonDeserializer().Deserialize<T>(restResponse);
            }
        }

        public T Data { get; private set; }
    }
}
