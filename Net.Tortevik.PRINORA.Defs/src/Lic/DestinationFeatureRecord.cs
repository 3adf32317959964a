/*
 * Records the lowest license needed for one destination type, with optional extra capabilities
 * that each carry their own minimum license.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Net.Tortevik.PRINORA.Defs.Lic
{
	public class DestinationFeatureRecord : IFeatureDescription
	{
		/// <summary>
		/// With this constructor ExtendedFeatures stays null rather than empty, so readers must
		/// check for null.
		/// </summary>
		public DestinationFeatureRecord(DestinationType destinationType, LicenseType minLicenseType)
		{
			DestinationType = destinationType;
			MinLicenseType = minLicenseType;
		}

		public DestinationFeatureRecord(DestinationType destinationType, LicenseType minLicenseType, IList<DestinationExtendedFeature> extendedFeatures) : this(destinationType, minLicenseType)
		{
			// ReadOnlyCollection wraps the given list without copying it.
			ExtendedFeatures = new ReadOnlyCollection<DestinationExtendedFeature>(extendedFeatures);
		}

		public DestinationType DestinationType { get; }

		public LicenseType MinLicenseType { get; }

		public ReadOnlyCollection<DestinationExtendedFeature> ExtendedFeatures { get; }
	}
}
