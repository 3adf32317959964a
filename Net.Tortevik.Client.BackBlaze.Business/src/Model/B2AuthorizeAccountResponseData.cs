/*
 * Data contract for the account authorization reply. Fields map to the JSON names given, and the
 * status, code and message fields come from B2ErrorData, so an error reply fits the same type.
 */
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2AuthorizeAccountResponseData : B2ErrorData
    {
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }
        [DataMember(Name = "authorizationToken")]
        public string AuthorizationToken { get; set; }
        [DataMember(Name = "apiUrl")]
        public string ApiUrl { get; set; }
        [DataMember(Name = "downloadUrl")]
        public string DownloadUrl { get; set; }
        [DataMember(Name = "recommendedPartSize")]
        public int RecommendedPartSize { get; set; }
        [DataMember(Name = "absoluteMinimumPartSize")]
        public int AbsoluteMinimumPartSize { get; set; }
    }
}
