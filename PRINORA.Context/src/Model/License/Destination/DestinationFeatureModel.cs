using System.Linq;
using Net.Tortevik.PRINORA.Defs.Attributes;
using Net.Tortevik.PRINORA.Defs.Lic;
using DestinationType = Net.Tortevik.PRINORA.Context.Model.Destination.DestinationType;

namespace Net.Tortevik.PRINORA.Context.Model.License.Destination
{
    /// <summary>
    /// Whether the licence the service reports allows a kind of destination (028's table of the least licence
    /// each kind needs).
    /// </summary>
    public class DestinationFeatureModel
    {
        public DestinationFeatureModel(DestinationType destinationType, global::PRINORA.Channel.Contract.DataContract.License.LicenseType licenseType)
        {
            var current = (Defs.Lic.LicenseType)(sbyte)licenseType;
            var record = new ApplicationFeatures().Destinations.Items.FirstOrDefault(x => (int)x.DestinationType == (int)destinationType);
            MinLicenseType = record?.MinLicenseType ?? Defs.Lic.LicenseType.Professional;
            IsAvailable = record != null && NumberAttribute.GetNumber(current) >= NumberAttribute.GetNumber(MinLicenseType);
            IsSingleLicense = current == Defs.Lic.LicenseType.ProfessionalOneDb;
        }

        public Defs.Lic.LicenseType MinLicenseType { get; }

        public bool IsAvailable { get; }

        /// <summary>The licence is the one-database Professional one.</summary>
        public bool IsSingleLicense { get; }
    }
}
