using System;
using RestSharp;

namespace Net.Tortevik.Client.Common.Meta
{
    /// <summary>
    /// Marks a request property that is sent as a REST parameter under Name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class RestParameterAttribute : Attribute
    {
        public RestParameterAttribute(string name)
        {
            Name = name;
            ParameterType = ParameterType.GetOrPost;
        }

        public string Name { get; }

        public ParameterType ParameterType { get; set; }
    }
}
