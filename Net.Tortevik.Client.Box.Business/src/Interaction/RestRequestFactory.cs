using System.Collections.Generic;
using System.Linq;
using Net.Tortevik.Client.Box.Business.Defs;
using Net.Tortevik.Client.Box.Business.Serialization;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.Common.Model;
using RestSharp;
using Strings = Net.Tortevik.SqlBak.Client.Resources.Data.Strings;

namespace Net.Tortevik.Client.Box.Business.Interaction {

    /// <summary>
    /// Builds JSON REST requests and fills the {version} URL segment with 2.0.
    /// </summary>
    internal static class RestRequestFactory {

        internal static IRestRequest CreateRestRequest(string resource, Method method, IEnumerable<Parameter> parameters) {
            var request = new RestRequest(resource, method, DataFormat.Json) {
                JsonSerializer = new RestSharpDataContractJsonSerializer()
            };
            request.AddParameter(ServiceDefs.Box.ApiVersionParameterName, ServiceDefs.Box.ApiVersion, ParameterType.UrlSegment);
            request.Parameters.AddRange(parameters);

            return request;
        }

        /// <summary>
        /// Copies the request object's attributed parameters. When hasBody is set, the first object
        /// marked as the body is also serialized.
        /// </summary>
        internal static IRestRequest CreateRestRequest<T>(string resource, Method method, IBoxRequest<T> boxRequest, bool hasBody)
            where T : IServiceData, new() {
            object body = null;
            if (hasBody) {
                body = RestParametersHelper.GetBodyObjects(boxRequest).FirstOrDefault();
                if (body == null) {
                    throw new System.InvalidOperationException(Strings.Wc_RequestBodyNullReferenceError);
                }
            }

            var result = CreateRestRequest(resource, method, RestParametersHelper.GetParameters(boxRequest));
            if (hasBody) {
                result.AddJsonBody(body);
            }

            return result;
        }
    }
}
