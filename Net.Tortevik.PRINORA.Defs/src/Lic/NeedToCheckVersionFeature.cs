/*
 * Lists every license type except Free and Trial, and builds a new array on each read.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
	public class NeedToCheckVersionFeature
	{
		public LicenseType[] LicesneTypes
		{
			get { return new [] {LicenseType.Lite, LicenseType.Standard, LicenseType.Professional, LicenseType.ProfessionalOneDb}; }
		}
	}
}
