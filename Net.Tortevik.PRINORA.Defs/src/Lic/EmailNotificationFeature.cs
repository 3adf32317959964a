/*
 * Email notification needs at least a Lite license, and Delta is a fixed 7.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
    public class EmailNotificationFeature : IFeatureDescription
    {
        public LicenseType MinLicenseType => LicenseType.Lite;

        public int Delta => 7;
    }
}
