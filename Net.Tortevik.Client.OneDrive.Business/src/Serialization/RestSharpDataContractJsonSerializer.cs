/*
 * RestSharp serializer that writes request bodies as JSON through DataContractJsonSerializer, so
 * DataMember names decide the JSON keys.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using RestSharp.Serializers;

namespace Net.Tortevik.Client.OneDrive.Business.Serialization
{
    public class RestSharpDataContractJsonSerializer : ISerializer
    {
        private const String DefaultContentType = @"application/json";

        public RestSharpDataContractJsonSerializer()
            : base()
        {
            ContentType = DefaultContentType;
        }

        public string Serialize(object obj)
        {
            // A null body becomes an empty string, not JSON null.
            if (obj == null)
            {
                return string.Empty;
            }

            // The runtime type is used, so members of a derived contract are written even when the
            // declared type is a base.
            var serializer = new DataContractJsonSerializer(obj.GetType());

            byte[] json;

            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, obj);
                json = stream.ToArray();
            }

            return Encoding.UTF8.GetString(json, 0, json.Length);
        }

        /// <summary>
        /// Required by ISerializer; Serialize reads none of these.
        /// </summary>
        public string RootElement { get; set; }
        public string Namespace { get; set; }
        public string DateFormat { get; set; }
        public string ContentType { get; set; }
    }
}
