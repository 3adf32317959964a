/*
 * Pairs an extra destination capability key, such as those in DestinationFeatureKeys, with the
 * lowest license it requires.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
    public struct DestinationExtendedFeature
	{
		public DestinationExtendedFeature(int key, LicenseType minLicenseType)
		{
			Key = key;
			MinLicenseType = minLicenseType;
		}

		public int Key { get; }

		public LicenseType MinLicenseType { get; }
	}
}
