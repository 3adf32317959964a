/*
 * Builds the RestSharp requests for OneDrive calls. Every request gets JSON formatting, a
 * DataContract-based JSON serializer and a {version} URL segment set to v5.0. The typed overload
 * adds parameters and an optional body, both taken from the request object through
 * RestParametersHelper.
 */
namespace Net.Tortevik.Client.OneDrive.Business.Interaction
{
    using System.Collections.Generic;
    using System.Linq;
    using RestSharp;
    using Common.Model;
    using Meta = Common.Meta;
    using Serialization;
    using Strings = SqlBak.Client.Resources.Data.Strings;

    internal static class RestRequestFactory
    {
        internal static IRestRequest CreateRestRequest(string resource, Method method)
        {
            // The object initializer runs after the constructor, so the Xml format passed in is
            // replaced and requests are sent as JSON.
            var request = new RestRequest(resource, method, DataFormat.Xml)
            {
                RequestFormat = DataFormat.Json,
                JsonSerializer = new RestSharpDataContractJsonSerializer()
            }
            .AddParameter("version", "v5.0", ParameterType.UrlSegment);

            return request;
        }

        internal static IRestRequest CreateRestRequest(string resource, Method method, IEnumerable<Parameter> parameters)
        {
            var result = RestRequestFactory.CreateRestRequest(resource, method);
            result.Parameters.AddRange(parameters);

            return result;
        }

        internal static IRestRequest CreateRestRequest<T>(
            string resource,
            Method method,
            IOneDriveRequest<T> driveRequest,
            bool hasBody = false)
            where T : IServiceData, new()
        {
            object body;

            // The body is resolved before any parameters are built, so a missing body throws
            // before a request exists.
            if (hasBody)
            {
                body = Meta.RestParametersHelper.GetBodyObjects(driveRequest).FirstOrDefault();
                if (body == null)
                {
                    throw new System.InvalidOperationException(Strings.Wc_RequestBodyNullReferenceError);
                }
            }
            else
            {
                body = null;
            }

            var result = CreateRestRequest(resource, method, Meta.RestParametersHelper.GetParameters(driveRequest));

            if (hasBody)
            {
                // AddBody serializes the object using the request format and serializer set in the
                // base overload.
                result.AddBody(body);
            }

            return result;
        }
    }
}
