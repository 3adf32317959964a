using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using RestSharp;

namespace Net.Tortevik.Client.Common.Meta
{
    /// <summary>
    /// Reads the RestParameter and RestBody attributes of a request object. Properties whose value
    /// is null are left out.
    /// </summary>
    public static class RestParametersHelper
    {
        public static IEnumerable<Parameter> GetParameters(object request)
        {
            foreach (var property in request.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public))
            {
                var attribute = property.GetCustomAttributes(typeof(RestParameterAttribute), true)
                    .Cast<RestParameterAttribute>()
                    .FirstOrDefault();
                if (attribute == null)
                    continue;

                var value = property.GetValue(request, null);
                if (value == null)
                    continue;

                yield return new Parameter(attribute.Name, value, attribute.ParameterType);
            }
        }

        public static IEnumerable<object> GetBodyObjects(object request)
        {
            return request.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(p => p.IsDefined(typeof(RestBodyAttribute), true))
                .Select(p => p.GetValue(request, null))
                .Where(v => v != null);
        }
    }
}
