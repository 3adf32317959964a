/*
 * Object encryption needs at least a Professional license.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
    public class ObjectEncryptionFeature : IFeatureDescription
	{
		public LicenseType MinLicenseType => LicenseType.Professional;
	}
}
