/*
 * Common contract that gives the lowest license a feature requires.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
    public interface IFeatureDescription
    {
        LicenseType MinLicenseType { get; }
    }
}
