using System;
using System.Collections.Generic;
using System.Linq;
using Net.Tortevik.Client.Common.Meta;
using Net.Tortevik.Client.Common.Model;
using Net.Tortevik.Client.OneDrive4Business.Business.Serialization;
using Net.Tortevik.SqlBak.Client.Resources.Data;
using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Interaction
{
    internal static class RestRequestFactory
    {
        internal static IRestRequest CreateRestRequest(string resource, Method method)
        {
            // The Xml format passed to the constructor is replaced at once by RequestFormat Json,
            // so bodies are serialized as JSON by the data-contract serializer.
            var result =
                new RestRequest(resource, method, DataFormat.Xml)
                {
                    RequestFormat = DataFormat.Json,
                    JsonSerializer = new RestSharpDataContractJsonSerializer()
                };

            // Every occurrence in the raw text is replaced before the reply is parsed, letting the
            // @odata.nextLink key bind to a member named NextLink.
            result.OnBeforeDeserialization = response =>
            {
                response.Content = response.Content.Replace("@odata.nextLink", "NextLink");
            };

            result.AddParameter("version", "v2.0", ParameterType.UrlSegment);

            return result;
        }

        internal static IRestRequest CreateRestRequest(string resource, Method method,
                                                       IEnumerable<Parameter> parameters)
        {
            var result = CreateRestRequest(resource, method);
            result.Parameters.AddRange(parameters);
            return result;
        }

        internal static IRestRequest CreateRestRequest<T>(string resource, Method method,
                                                          IOneDrive4BusinessRequest<T> driveRequest,
                                                          bool hasBody = false)
            where T : IServiceData, new()
        {
            // The body is looked up before the request is built, so a missing body throws before
            // any request object exists.
            var body =
                hasBody
                    ? GetBodyAsNotNull(driveRequest)
                    : null;

            var request = CreateRestRequest(resource, method, RestParametersHelper.GetParameters(driveRequest));
            if (hasBody) request.AddBody(body);
            return request;
        }

        private static object GetBodyAsNotNull<T>(IOneDrive4BusinessRequest<T> driveRequest)
            where T : IServiceData, new()
        {
            // Only the first RestBody object is used; any further ones are ignored.
            var result = RestParametersHelper.GetBodyObjects(driveRequest).FirstOrDefault();
            if (result == null)
                throw new InvalidOperationException(Strings.Wc_RequestBodyNullReferenceError);
            return result;
        }
    }
}
