/*
 * Data contract for one CORS rule of a bucket. The four string lists are created on first get, so
 * callers can add to them without checking for null, even on a rule built by hand.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Net.Tortevik.Client.BackBlaze.Business.Model
{
    [DataContract]
    public class B2CorsRuleData
    {
        private List<string> _allowedOrigins;
        private List<string> _allowedOperations;
        private List<string> _allowedHeaders;
        private List<string> _exposeHeaders;

        [DataMember(Name = "corsRuleName")]
        public string CorsRuleName { get; set; }

        [DataMember(Name = "allowedOrigins")]
        public List<string> AllowedOrigins
        {
            // Null may be assigned through the setter. The next get then replaces it with a new
            // empty list, so a get never returns null.
            get => _allowedOrigins ?? (_allowedOrigins = new List<string>());
            set => _allowedOrigins = value;
        }

        [DataMember(Name = "allowedOperations")]
        public List<string> AllowedOperations
        {
            get => _allowedOperations ?? (_allowedOperations = new List<string>());
            set => _allowedOperations = value;
        }

        [DataMember(Name = "allowedHeaders")]
        public List<string> AllowedHeaders
        {
            get => _allowedHeaders ?? (_allowedHeaders = new List<string>());
            set => _allowedHeaders = value;
        }

        [DataMember(Name = "exposeHeaders")]
        public List<string> ExposeHeaders
        {
            get => _exposeHeaders ?? (_exposeHeaders = new List<string>());
            set => _exposeHeaders = value;
        }

        [DataMember(Name = "maxAgeSeconds")]
        public uint MaxAgeSeconds { get; set; }

    }
}
