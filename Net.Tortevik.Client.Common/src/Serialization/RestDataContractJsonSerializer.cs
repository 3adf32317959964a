using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using RestSharp;
using RestSharp.Deserializers;
using RestSharp.Serializers;

namespace Net.Tortevik.Client.Common.Serialization
{
    /// <summary>
    /// RestSharp JSON serializer and deserializer based on DataContractJsonSerializer, so the
    /// DataMember names govern the JSON both ways.
    /// </summary>
    public class RestDataContractJsonSerializer : ISerializer, IDeserializer
    {
        private const string DefaultContentType = "application/json";

        private readonly DataContractJsonSerializerSettings _settings;

        public RestDataContractJsonSerializer()
            : this(new DataContractJsonSerializerSettings())
        {
        }

        public RestDataContractJsonSerializer(DataContractJsonSerializerSettings settings)
        {
            _settings = settings;
            ContentType = DefaultContentType;
        }

        public string RootElement { get; set; }
        public string Namespace { get; set; }
        public string DateFormat { get; set; }
        public string ContentType { get; set; }

        public string Serialize(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }

            using (var stream = new MemoryStream())
            {
                new DataContractJsonSerializer(obj.GetType(), _settings).WriteObject(stream, obj);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        public T Deserialize<T>(IRestResponse response)
        {
            return Deserialize<T>(response.Content, _settings);
        }

        public static T Deserialize<T>(string content)
        {
            return Deserialize<T>(content, new DataContractJsonSerializerSettings());
        }

        private static T Deserialize<T>(string content, DataContractJsonSerializerSettings settings)
        {
            if (string.IsNullOrEmpty(content))
            {
                return default(T);
            }

            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(content)))
            {
                return (T)new DataContractJsonSerializer(typeof(T), settings).ReadObject(stream);
            }
        }
    }
}
