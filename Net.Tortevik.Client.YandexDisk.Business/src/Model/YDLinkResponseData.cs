/*
 * The reply type of the create-folder, delete and link requests: an href, the HTTP method to use
 * with it, and whether it is templated, plus the inherited error fields. YDDeleteResourceRequest
 * creates an empty one for a 204 reply.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.YandexDisk.Business.Model
{
    [DataContract]
    public class YDLinkResponseData : YDErrorData
    {
        [DataMember(Name = "href")]
        public string Href { get; set; }

        [DataMember(Name = "method")]
        public string Method { get; set; }

        [DataMember(Name = "templated")]
        public bool Templated { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}; {nameof(Href)}: \"{Href}\"; {nameof(Method)}: \"{Method}\"; {nameof(Templated)}: \"{Templated}\"";
        }
    }
}
