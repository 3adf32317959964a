/*
 * Shapes partner records for XML export and import. Partner is a facade: while Partner_V3 is set,
 * every getter returns the value from that business object, and setters only fill local backing
 * fields, which the getters then ignore. While Partner_V3 is null, the backing fields serve both
 * reads and writes, as when XmlSerializer builds a Partner from XML. Group is the one derived
 * value: for a wrapped partner it is looked up in the partner groups dictionary by group ID on
 * each read. PartnerGroup supplies the default code and name used when no group matches.
 */
using LormeVan.BusinesLogic;
using System;
using System.Linq;
using System.Xml.Serialization;

namespace IxbeLix
{
    /// <summary>
    /// Serialized as &lt;Group&gt; with a nested Code and Name. Both have defaults, so a new
    /// instance is never empty, and Partner.Group returns such an instance when its lookup finds no
    /// match.
    /// </summary>
    [XmlRoot(ElementName = "Group")]
    public class PartnerGroup{
        [XmlElement(ElementName = "Code")]
        public string Code { get; set; } = "1";
        [XmlElement(ElementName = "Name")]
        public string Name { get; set; } = "Партнеры";
    }

    [XmlRoot(ElementName = "Partner")]
    public class Partner
    {
        /// <summary>
        /// Wrapped business object. XmlIgnore keeps it out of the XML, and its presence switches
        /// every property below to read from it instead of from the private fields.
        /// </summary>
        [XmlIgnore]
        public Partner_v3 Partner_V3 { get; set; }

        /// <summary>
        /// Backing fields are only returned while Partner_V3 is null; values set while it is not
        /// null are stored here but hidden by the getters.
        /// </summary>
        private int id;
        private string code;
        private string displayName;
        private string printName;
        private string address;
        private string addressBusiness;
        private string identityNumber;
        public string taxNumber;
        private string registrationNumber;
        private string uniqueCode;
        private string responsiblePerson;
        private string director;
        private string accountant;
        private string phone;
        private string email;
        private string cardNumber;
        private string bankName;
        private string bankCode;
        private string bankSWIFT;
        private string bankAccount;
        private string bankAccount2;
        private string classifierCode;
        private string publicCode;
        private string recipientCode;
        private decimal discount;
        private int typeID;
        private int priceGroupID;
        private DateTime birthday;
        private string note;
        private bool blacklisted;
        private int groupID;
        private int status;
        private PartnerGroup group;

        /// <summary>
        /// Each property follows one pattern: read through Partner_V3 when present, otherwise the
        /// field; writes always go to the field. Without XmlElement attributes, XmlSerializer names
        /// these elements after the properties. Example: with Partner_V3.Code "P1", setting Code to
        /// "X" still reads back "P1".
        /// </summary>
        public int ID { get { if (Partner_V3 != null) return Partner_V3.ID; return id; } set { id = value; } }
        public string Code { get { if (Partner_V3 != null) return Partner_V3.Code; return code; } set { code = value; } }
        public string DisplayName { get { if (Partner_V3 != null) return Partner_V3.DisplayName; return displayName; } set { displayName = value; } }
        public string PrintName { get { if (Partner_V3 != null) return Partner_V3.PrintName; return printName; } set { printName = value; } }
        public string Address { get { if (Partner_V3 != null) return Partner_V3.Address; return address; } set { address = value; } }
        public string AddressBusiness { get { if (Partner_V3 != null) return Partner_V3.AddressBusiness; return addressBusiness; } set { addressBusiness = value; } }
        public string IdentityNumber { get { if (Partner_V3 != null) return Partner_V3.IdentityNumber; return identityNumber; } set { identityNumber = value; } }
        public string TaxNumber { get { if (Partner_V3 != null) return Partner_V3.TaxNumber; return taxNumber; } set { taxNumber = value; } }
        public string RegistrationNumber { get { if (Partner_V3 != null) return Partner_V3.RegistrationNumber; return registrationNumber; } set { registrationNumber = value; } }
        public string UniqueCode { get { if (Partner_V3 != null) return Partner_V3.UniqueCode; return uniqueCode; } set { uniqueCode = value; } }
        public string ResponsiblePerson { get { if (Partner_V3 != null) return Partner_V3.ResponsiblePerson; return responsiblePerson; } set { responsiblePerson = value; } }
        public string Director { get { if (Partner_V3 != null) return Partner_V3.Director; return director; } set { director = value; } }
        public string Accountant { get { if (Partner_V3 != null) return Partner_V3.Accountant; return accountant; } set { accountant = value; } }
        public string Phone { get { if (Partner_V3 != null) return Partner_V3.Phone; return phone; } set { phone = value; } }
        public string Email { get { if (Partner_V3 != null) return Partner_V3.Email; return email; } set { email = value; } }
        public string CardNumber { get { if (Partner_V3 != null) return Partner_V3.CardNumber; return cardNumber; } set { cardNumber = value; } }
        public string BankName { get { if (Partner_V3 != null) return Partner_V3.BankName; return bankName; } set { bankName = value; } }
        public string BankCode { get { if (Partner_V3 != null) return Partner_V3.BankCode; return bankCode; } set { bankCode = value; } }
        public string BankSWIFT { get { if (Partner_V3 != null) return Partner_V3.BankSWIFT; return bankSWIFT; } set { bankSWIFT = value; } }
        public string BankAccount { get { if (Partner_V3 != null) return Partner_V3.BankAccount; return bankAccount; } set { bankAccount = value; } }
        public string BankAccount2 { get { if (Partner_V3 != null) return Partner_V3.BankAccount2; return bankAccount2; } set { bankAccount2 = value; } }
        public string ClassifierCode { get { if (Partner_V3 != null) return Partner_V3.ClassifierCode; return classifierCode; } set { classifierCode = value; } }
        public string PublicCode { get { if (Partner_V3 != null) return Partner_V3.PublicCode; return publicCode; } set { publicCode = value; } }
        public string RecipientCode { get { if (Partner_V3 != null) return Partner_V3.RecipientCode; return recipientCode; } set { recipientCode = value; } }
        public decimal Discount { get { if (Partner_V3 != null) return Partner_V3.Discount; return discount; } set { discount = value; } }
        public int TypeID { get { if (Partner_V3 != null) return Partner_V3.TypeID; return typeID; } set { typeID = value; } }
        public int PriceGroupID { get { if (Partner_V3 != null) return Partner_V3.PriceGroupID; return priceGroupID; } set { priceGroupID = value; } }
        /// <summary>
        /// DateTime is a value type, so a partner with no birthday set still serializes an element
        /// holding the default date instead of omitting it.
        /// </summary>
        public DateTime Birthday { get { if (Partner_V3 != null) return Partner_V3.Birthday; return birthday; } set { birthday = value; } }
        public string Note { get { if (Partner_V3 != null) return Partner_V3.Note; return note; } set { note = value; } }
        public bool Blacklisted { get { if (Partner_V3 != null) return Partner_V3.Blacklisted; return blacklisted; } set { blacklisted = value; } }
        public int GroupID { get { if (Partner_V3 != null) return Partner_V3.GroupID; return groupID; } set { groupID = value; } }
        public int Status { get { if (Partner_V3 != null) return Partner_V3.Status; return status; } set { status = value; } }
        [XmlElement(ElementName = "Group")]
        public PartnerGroup Group
        {
            get
            {
                if (Partner_V3 == null)
                {
                    // An unwrapped partner returns whatever was assigned, which may be null,
                    // unlike the default object given for a wrapped one.
                    return group;
                }
                else
                {
                    // Loads the full partner group list on every read, using the arguments shown,
                    // and matches on ID. Serializing many wrapped partners repeats this lookup
                    // once per partner.
                    var g = DictionaryGroups.GetGroupsList(ECodeDataType.Partners, 0, "").FirstOrDefault(x => x.ID == Partner_V3.GroupID);
                    // A match becomes a new PartnerGroup whose Code is the group ID as text, so ID
                    // 7 gives Code "7". No match yields the defaults, so a wrapped partner gets a
                    // non-null group here.
                    return g == null ? new PartnerGroup() : new PartnerGroup() { Code = g.ID.ToString(), Name = g.Name };
                }
            }
            set
            {
                // Only the local field changes; for a wrapped partner the getter ignores it, so
                // the assigned group is not seen on read.
                group = value;
            }
        }
    }
}
