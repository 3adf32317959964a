/*
 * RestSharp serializer that writes request bodies with DataContractJsonSerializer, so DataMember
 * names decide the JSON keys. A null object yields an empty string. RootElement, Namespace and
 * DateFormat are only stored; Serialize does not read them.
 */
namespace Net.Tortevik.Client.OneDrive4Business.Business.Serialization
{
    using System.IO;
    using System.Runtime.Serialization.Json;
    using System.Text;
    using RestSharp.Serializers;

    public class RestSharpDataContractJsonSerializer : ISerializer
    {
        private const string DefaultContentType = "application/json";

        public RestSharpDataContractJsonSerializer()
        {
            ContentType = DefaultContentType;
        }

        public string Serialize(object obj)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            // Built for the runtime type, so members declared on a derived class are written too.
            var writer = new DataContractJsonSerializer(obj.GetType());
            byte[] bytes;
            using (var stream = new MemoryStream())
            {
                writer.WriteObject(stream, obj);
                bytes = stream.ToArray();
            }

            // DataContractJsonSerializer writes UTF-8 by default, so decoding with UTF8 gives back
            // the JSON text.
            return Encoding.UTF8.GetString(bytes);
        }

        public string RootElement { get; set; }
        public string Namespace { get; set; }
        public string DateFormat { get; set; }
        public string ContentType { get; set; }
    }
}
