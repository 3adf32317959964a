// Stand-in for the Standard.Licensing library (namespace Standard.Licensing): a licence read from
// and written to its XML text, and the builder that makes and signs a new one. No signing key can
// be read here, so no licence can be signed: CreateAndSignWithPrivateKey always throws.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using Standard.Licensing.Validation;

namespace Standard.Licensing
{
    public enum LicenseType
    {
        Trial = 1,
        Standard = 2
    }

    public class Customer
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }

    /// <summary>The named values of a licence, such as its product features.</summary>
    public class LicenseAttributes
    {
        private readonly Dictionary<string, string> values;

        internal LicenseAttributes(Dictionary<string, string> values)
        {
            this.values = values;
        }

        /// <summary>The value under the name, or null when the licence has none.</summary>
        public string Get(string name)
        {
            return values.TryGetValue(name, out string value) ? value : null;
        }

        internal IEnumerable<KeyValuePair<string, string>> All => values;
    }

    public class License
    {
        internal Guid Id { get; set; }
        public LicenseType Type { get; internal set; }
        public DateTime Expiration { get; internal set; }
        public Customer Customer { get; internal set; }
        public LicenseAttributes ProductFeatures { get; internal set; }
        internal string Signature { get; set; }

        /// <summary>
        /// Reads a licence from its XML text:
        /// &lt;License&gt;&lt;Id/&gt;&lt;Type/&gt;&lt;Expiration/&gt;&lt;Customer&gt;&lt;Name/&gt;&lt;Email/&gt;&lt;/Customer&gt;
        /// &lt;ProductFeatures&gt;&lt;Feature name="..."&gt;value&lt;/Feature&gt;&lt;/ProductFeatures&gt;&lt;Signature/&gt;&lt;/License&gt;.
        /// </summary>
        public static License Load(string xml)
        {
            XElement root = XElement.Parse(xml);
            if (root.Name.LocalName != "License")
                throw new FormatException("The text is not a licence.");

            var license = new License
            {
                Id = Guid.Parse((string)root.Element("Id")),
                Type = (LicenseType)Enum.Parse(typeof(LicenseType), (string)root.Element("Type")),
                Expiration = DateTime.Parse((string)root.Element("Expiration"), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                Signature = (string)root.Element("Signature")
            };
            XElement customer = root.Element("Customer");
            if (customer != null)
                license.Customer = new Customer { Name = (string)customer.Element("Name"), Email = (string)customer.Element("Email") };
            XElement features = root.Element("ProductFeatures");
            if (features != null)
                license.ProductFeatures = new LicenseAttributes(features.Elements("Feature").ToDictionary(f => (string)f.Attribute("name"), f => f.Value));
            return license;
        }

        public static LicenseBuilder New()
        {
            return new LicenseBuilder();
        }

        /// <summary>Starts the chain of checks of this licence; AssertValidLicense runs them.</summary>
        public ValidationChain Validate()
        {
            return new ValidationChain(this);
        }

        /// <summary>The licence as its XML text, as Load reads it.</summary>
        public override string ToString()
        {
            var root = new XElement("License",
                new XElement("Id", Id),
                new XElement("Type", Type),
                new XElement("Expiration", Expiration.ToString("o", CultureInfo.InvariantCulture)));
            if (Customer != null)
                root.Add(new XElement("Customer", new XElement("Name", Customer.Name), new XElement("Email", Customer.Email)));
            if (ProductFeatures != null)
                root.Add(new XElement("ProductFeatures", ProductFeatures.All.Select(f => new XElement("Feature", new XAttribute("name", f.Key), f.Value))));
            if (Signature != null)
                root.Add(new XElement("Signature", Signature));
            return root.ToString();
        }
    }

    public class LicenseBuilder
    {
        private readonly License license = new License();

        public LicenseBuilder WithUniqueIdentifier(Guid id)
        {
            license.Id = id;
            return this;
        }

        public LicenseBuilder As(LicenseType type)
        {
            license.Type = type;
            return this;
        }

        public LicenseBuilder ExpiresAt(DateTime date)
        {
            license.Expiration = date;
            return this;
        }

        public LicenseBuilder LicensedTo(string name, string email)
        {
            license.Customer = new Customer { Name = name, Email = email };
            return this;
        }

        /// <summary>
        /// Would sign the licence with the private key, which is kept encrypted with passPhrase.
        /// This stand-in has no way to read a signing key, so it signs nothing and always throws.
        /// </summary>
        public License CreateAndSignWithPrivateKey(string privateKey, string passPhrase)
        {
            throw new CryptographicException("The private key cannot be read: no licence can be signed.");
        }
    }
}
