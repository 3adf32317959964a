using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    /// <summary>
    /// RestSharp's Parameter with the parameterless constructor that the token requests here are written
    /// against (RestSharp 106 has none); their initializers set Type, Name and Value.
    /// </summary>
    internal class Parameter : RestSharp.Parameter
    {
        public Parameter() : base(null, null, ParameterType.RequestBody)
        {
        }
    }
}
