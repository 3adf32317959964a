using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using RestSharp.Serializers;

namespace Net.Tortevik.Client.Box.Business.Serialization
{
    /// <summary>
    ///     Wrapper for DataContractJsonSerializer class.
    /// </summary>
    public class RestSharpDataContractJsonSerializer : ISerializer
    {
        private const string DefaultContentType = "application/json";

        /// <summary>
        ///     Initializes a new instance of the <see cref="RestSharpDataContractJsonSerializer" /> class.
        /// </summary>
        public RestSharpDataContractJsonSerializer()
        {
            ContentType = DefaultContentType;
        }

        /// <summary>
        ///     Serializes an object into JSON.
        /// </summary>
        /// <param name="obj">An object to serialize.</param>
        /// <returns>A <see cref="string" />.</returns>
        public string Serialize(object obj)
        {
            // A null object becomes an empty body rather than the JSON literal null.
            return obj == null
                ? string.Empty
                : Encoding.UTF8.GetString(SerializeToBytes(obj));
        }

        /// <summary>
        /// Gets the root element.
        /// </summary>
        public string RootElement { get; set; }

        /// <summary>
        /// Gets the namespace.
        /// </summary>
        public string Namespace { get; set; }

        /// <summary>
        /// Gets the date format.
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>
        /// Gets the content type.
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Serializes the object to a byte array.
        /// </summary>
        /// <param name="obj">An object to serialize.</param>
        /// <returns>An array of bytes.</returns>
        private static byte[] SerializeToBytes(object obj)
        {
            // Uses the runtime type, so a derived instance passed as a base type is written with
            // all of its data members.
            var serializer = new DataContractJsonSerializer(obj.GetType());

            using (var ms = new MemoryStream())
            {
                serializer.WriteObject(ms, obj);
                return ms.ToArray();
            }
        }
    }
}
