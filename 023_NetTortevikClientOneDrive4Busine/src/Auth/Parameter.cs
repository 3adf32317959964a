using RestSharp;

namespace Net.Tortevik.Client.OneDrive4Business.Business.Auth
{
    /// <summary>
    /// RestSharp's request parameter as the token requests here make it, with an object initializer: RestSharp
    /// 106.15 (the version the other requests need) takes the values in its constructor instead.
    /// </summary>
    internal class Parameter : RestSharp.Parameter
    {
        public Parameter() : base(null, null, ParameterType.RequestBody)
        {
        }
    }
}
