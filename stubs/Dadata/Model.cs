// Stand-in for the Dadata client library (namespace Dadata.Model): the request and answer types of
// the Dadata suggestion web service, with the JSON field names of the service.
using System.Collections.Generic;

namespace Dadata.Model
{
    public class SuggestRequest
    {
        public string query;
        public int? count;

        public SuggestRequest(string query)
        {
            this.query = query;
        }
    }

    public class FindPartyRequest : SuggestRequest
    {
        public FindPartyRequest(string query) : base(query)
        {
        }
    }

    public class SuggestBankRequest : SuggestRequest
    {
        public SuggestBankRequest(string query) : base(query)
        {
        }
    }

    public class SuggestAddressRequest : SuggestRequest
    {
        /// <summary>Limits the suggestions to these places (for example a country code).</summary>
        public List<Address> locations;

        public SuggestAddressRequest(string query) : base(query)
        {
        }
    }

    public class SuggestResponse<T>
    {
        public List<Suggestion<T>> suggestions;
    }

    public class Suggestion<T>
    {
        public string value;
        public T data;
    }

    public class Address
    {
        public string country_iso_code;
        public string fias_id;
    }

    public class Party
    {
        public string kpp;
        public string ogrn;
        public PartyName name;
        public PartyManagement management;
        public Suggestion<Address> address;
    }

    public class PartyName
    {
        public string full_with_opf;
        public string short_with_opf;
    }

    public class PartyManagement
    {
        public string name;
    }

    public class Bank
    {
        public BankName name;
        public string bic;
        public string swift;
        public string correspondent_account;
        public string okpo;
    }

    public class BankName
    {
        public string payment;
    }
}
