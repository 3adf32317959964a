/*
 * Data holders: a partner with names, identifiers and a nested Address, which keeps country,
 * region code and description as plain strings.
 */
namespace LormeVan.TeltaRex.Modules.EGAIS
{
    public class Partner
    {
        public string ID;
        public string FullName { get; set; }
        public string ShortName;
        public string INN;
        public string KPP;
        public string ClientRegID;
        public Address Address;
        public string TSNUM;
    }

    public class Address
    {
        public string Country;
        public string RegionCode;
        public string Description;
    }
}
