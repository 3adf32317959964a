/*
 * Integer keys for extra FTP capabilities, as used by DestinationExtendedFeature.
 */
namespace Net.Tortevik.PRINORA.Defs.Lic
{
	public static class DestinationFeatureKeys
	{
		public const int FtpSftp = 1;
		public const int FtpFtps = 2;
	}
}
